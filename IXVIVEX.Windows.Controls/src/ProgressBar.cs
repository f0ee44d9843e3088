/*
 * Combines a CustomProgressBar that fills this control with a status label that reads
 * "value/maximum(percent%)". Most numeric properties pass their value to the inner bar and read it
 * back from there, while Value also rewrites the label from a separately kept maximum. Each paint
 * sends the current width and label setting to the inner bar and adds or removes the label. Each
 * resize sizes the inner bar to match this control. PerformStep steps the inner bar and then runs
 * the result through Value so the label follows.
 */
using IXVIVEX.Windows.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    public class ProgressBar : Control
    {
        /// <summary>
        /// Gets the StatusLabel reference in the constructor and is sized to this control on every
        /// resize.
        /// </summary>
        private CustomProgressBar _progressBar = new CustomProgressBar();
        private Label _statusLabel = new Label();
        /// <summary>
        /// Owned by this control and shared with the status label; Dispose releases it after the
        /// label.
        /// </summary>
        private Font _font = new Font("돋움", 7F);

        public ProgressBar()
        {
            this.SuspendLayout();

            // Reads the field initializer's value, true, because no setter can have run yet;
            // OnPaint sends the current flag again on every paint.
            _progressBar.ShowStatusLabel = this.ShowStatusLabel;
            _progressBar.Location = new Point(0, 0);
            _progressBar.Height = this.Height;
            _progressBar.Width = this.Width;

            this.Controls.Add(_progressBar);
            _progressBar.ResumeLayout(false);

            _statusLabel.DelegateProperty = true;
            _statusLabel.Text = "0/0(0%)";
            _statusLabel.Font = _font;
            _statusLabel.Height = 12;
            // Starts at x = Width, which is the right edge of the inner bar as it was just sized.
            _statusLabel.Location = new Point(this.Width, 0);
            _statusLabel.BackColor = Color.Transparent;

            // The inner bar gets a reference to the label, and the label is also added to this
            // control's Controls so that it is shown.
            _progressBar.StatusLabel = _statusLabel;
            this.Controls.Add(_statusLabel);

            _statusLabel.ResumeLayout(false);

            this.ResumeLayout(false);
        }

        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.")]
        public bool DelegateProperty
        {
            set
            {
                _progressBar.DelegateProperty = value;
            }
            get
            {
                return _progressBar.DelegateProperty;
            }
        }

        /// <summary>
        /// Kept apart from the inner bar's Maximum because Value's label text divides by this copy
        /// and not by what the getter returns.
        /// </summary>
        private int _maximum = 100;
        [DefaultValue(typeof(int), "100")]
        [Category("IXVIVEX Framework")]
        [Description("최대값을 가져오거나 저장합니다.")]
        public int Maximum
        {
            set
            {
                // Storing the copy here keeps the label's percent in step with the bar; setting
                // only the inner bar would leave the old divisor in use.
                _maximum = value;
                _progressBar.Maximum = value;
            }
            get
            {
                return _progressBar.Maximum;
            }
        }

        private int _minimum;
        [DefaultValue(typeof(int), "0")]
        [Category("IXVIVEX Framework")]
        [Description("최소값을 가져오거나 저장합니다.")]
        public int Minimum
        {
            set
            {
                _minimum = value;
                _progressBar.Minimum = value;
            }
            get
            {
                return _progressBar.Minimum;
            }
        }

        private bool _showStatusLabel = true;
        [DefaultValue(typeof(bool), "true")]
        [Category("IXVIVEX Framework")]
        [Description("상태 라벨 출력여부를 가져오거나 저장합니다.")]
        public bool ShowStatusLabel
        {
            set
            {
                // Only the flag changes here; the inner bar and the Controls collection pick it up
                // on the next OnPaint.
                _showStatusLabel = value;
            }
            get
            {
                return _showStatusLabel;
            }
        }

        private int _step = 10;
        [DefaultValue(typeof(int), "10")]
        [Category("IXVIVEX Framework")]
        [Description("단계값을 가져오거나 저장합니다.")]
        public int Step
        {
            set
            {
                _step = value;
                _progressBar.Step = value;
            }
            get
            {
                return _progressBar.Step;
            }
        }

        private int _value;
        [DefaultValue(typeof(int), "0")]
        [Category("IXVIVEX Framework")]
        [Description("프로그레스 값을 가져오거나 저장합니다.")]
        public int Value
        {
            set
            {
                _value = value;
                _progressBar.Value = value;

                // The label text changes here, so it follows assignments to Value and PerformStep.
                if (_showStatusLabel)
                {
                    // Example: value 37 and maximum 120 give 0.30833, which ToHalfAdjust turns
                    // into 31, so the label reads "37/120(31%)". With a maximum of 0 the double
                    // division gives infinity or NaN instead of throwing.
                    double percent = Convert.ToDouble(value) / _maximum;
                    _statusLabel.Text = string.Format("{0:N0}/{1:N0}({2}%)", value, _maximum, ToHalfAdjust(percent, 2));
                }
            }
            get
            {
                return _progressBar.Value;
            }
        }

        /// <summary>
        /// Rounds dValue to iDigits decimal places, with halves going away from zero, and then
        /// multiplies by 100, so with iDigits 2 a fraction becomes a whole percent. Negative values
        /// take the Ceiling branch, so -0.125 gives -13 and not -12.
        /// </summary>
        private double ToHalfAdjust(double dValue, int iDigits)
        {
            double dScale = Math.Pow(10, iDigits);
            return (((dValue > 0) ? Math.Floor((dValue * dScale) + 0.5) :
                    Math.Ceiling((dValue * dScale) - 0.5)) / dScale) * 100;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _progressBar.ParentControlWidth = this.Width;
            _progressBar.ShowStatusLabel = _showStatusLabel;

            // Adding the label to Controls or removing it is what shows or hides it; the
            // ShowStatusLabel setter only stores the flag.
            if (!_showStatusLabel)
            {
                this.Controls.Remove(_statusLabel);
            }
            else
            {
                this.Controls.Add(_statusLabel);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Forwards to the inner bar, then passes its new value through Value for the label. The bare
        /// rethrow keeps the original stack trace.
        /// </summary>
        public void PerformStep()
        {
            try
            {
                this._progressBar.PerformStep();
                // Reads the inner bar's value back after the step and assigns it through Value, so
                // the label text is rewritten from the bar's own result.
                this.Value = this._progressBar.Value;
            }
            catch
            {
                throw;
            }
        }

        #region Override member functions
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // After base.Dispose, which disposes the label that uses the font.
            if (disposing)
                _font.Dispose();
        }

        private void ResizeInnerControl()
        {
            // The inner bar sizes itself from ParentControlWidth when it paints, which may come
            // before this control's own OnPaint.
            _progressBar.ParentControlWidth = this.Width;
            _progressBar.Width = this.Width;
            _progressBar.Height = this.Height;
        }

        protected override void OnResize(EventArgs e)
        {
            ResizeInnerControl();

            _progressBar.Width = this.Width;
            _progressBar.Height = this.Height;

            // Runs last, so Resize handlers see the inner bar already sized.
            base.OnResize(e);
        }
        #endregion
    }
}
