/*
 * Wraps a custom-format date picker inside a plain Control so that it can carry a small
 * required-field marker image and thread-marshaled properties. The outer control forwards most
 * properties to the inner picker. On each layout it sets the inner width to its own and takes its
 * height from the picker. It repositions the marker on resize and whenever the checkbox state
 * changes. Compulsory shows both the picker's checkbox, unchecked, and the marker. When
 * DelegateProperty is set, Checked, Enabled, ShowCheckBox and Visible go through SafeInvoke, while
 * the other properties act on the calling thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    /// <summary>
    /// Inner picker whose Size setter keeps a copy in _size; its constructor applies the
    /// DefaultValue attributes, which gives 121 by 21, and then clears Margin.
    /// </summary>
    internal class CustomDateTimePicker : System.Windows.Forms.DateTimePicker
    {
        /// <summary>
        /// Control Size
        /// </summary>
        private Size _size = new Size(121, 21);

        public CustomDateTimePicker()
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                //Attribute가 없을 경우 예외 발생.(DefaultValueAttribute 존재 검사)
                DefaultValueAttribute attribute = ((property.Attributes[typeof(DefaultValueAttribute)]) as DefaultValueAttribute);

                if (attribute != null)
                {
                    property.SetValue(this, attribute.Value);
                }
            }

            Margin = new Padding(0);
        }

        /// <summary>
        /// 컨트롤의 크기를 설정하거나 가져옵니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("날짜선택 컨트롤의 크기를 설정하거나 가져옵니다.")]
        [DefaultValue(typeof(Size), "121, 21")]
        public new Size Size
        {
            // The getter returns the stored copy, not the live base size, so the width the wrapper
            // assigns in ResizeInnerControl does not show here.
            get { return _size; }
            set { _size = value; base.Size = _size; }
        }
    }

    public class DateTimePicker : Control
    {
        /// <summary>
        /// DateTimePicker 인스턴스
        /// </summary>
        private CustomDateTimePicker _dtp = new CustomDateTimePicker();

        /// <summary>
        /// PictureBox 인스턴스
        /// </summary>
        private PictureBox _pcb = new PictureBox();

        /// <summary>
        /// 필수입력항목 체크 여부
        /// </summary>
        private bool _compulsory = false;

        /// <summary>
        /// Control Size
        /// </summary>
        private Size _size = new Size(121, 21);

        private IContainer components;

        public DateTimePicker()
        {
            // The order matters. Defaults are applied after InitializeComponent, and their
            // setters, such as Compulsory and ShowCheckBox, already use _dtp and _pcb from the
            // field initializers. Format is then forced to Custom, overriding the Long default the
            // loop applied.
            this.InitializeComponent();

            // Compulsory's setter also clears Checked, so whether Checked ends up true or false
            // here depends on which of the two the loop applies last.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                //Attribute가 없을 경우 예외 발생.(DefaultValueAttribute 존재 검사)
                DefaultValueAttribute attribute = ((property.Attributes[typeof(DefaultValueAttribute)]) as DefaultValueAttribute);

                if (attribute != null)
                {
                    property.SetValue(this, attribute.Value);
                }
            }

            _dtp.Format = DateTimePickerFormat.Custom;

            this.Controls.Add(_dtp);

            Assembly assembly = Assembly.GetExecutingAssembly();
            // The stream is left open because a GDI+ bitmap needs its source stream for the
            // bitmap's lifetime; the bitmap is disposed in Dispose.
            Stream resImg = assembly.GetManifestResourceStream("IXVIVEX.Windows.Controls.Resources.Images.required01.gif");
            Bitmap bitmapImg = new Bitmap(resImg);

            _pcb.Image = bitmapImg;
            // The marker is 5 by 5 pixels and stays hidden until Compulsory turns it on.
            _pcb.Size = new Size(5, 5);
            _pcb.Visible = false;

            RelocateStar();

            // Parenting the marker to the inner picker makes its Location relative to the picker
            // and draws it on top of the picker.
            _dtp.Controls.Add(_pcb);
        }

        /// <summary>
        /// 달력의 선택 처리 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("달력의 선택 처리 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "true")]
        public bool Checked
        {
            get
            {
                bool _retValue = false;

                // SafeInvoke with forceSynchronous, because the getter must wait for the value; before
                // the handle exists it reads at once.
                if (DelegateProperty)
                {
                    _dtp.SafeInvoke(delegate
                    {
                        _retValue = _dtp.Checked;
                    }, true);
                }
                else
                {
                        _retValue = _dtp.Checked;   
                }

                return _retValue;
            }
            set
            {
                // Off the UI thread the set is only queued, so a read from another thread right
                // afterwards may still return the previous state.
                if (DelegateProperty)
                {
                    _dtp.SafeInvoke(delegate
                    {
                        _dtp.Checked = value;
                    });
                }
                else
                {
                    _dtp.Checked = value;
                }
            }
        }

        /// <summary>
        /// 필수 입력 아이콘 출력 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("필수 입력 아이콘 출력 여부를 가져오거나 저장합니다.")]
        [DefaultValue(false)]
        public bool Compulsory
        {
            get { return _compulsory; }
            // Acts directly on the inner controls whatever DelegateProperty says. Turning it on
            // shows the checkbox unchecked; turning it off hides both the checkbox and the marker
            // and still clears Checked.
            set 
            {
                _dtp.ShowCheckBox = value;
                _dtp.Checked = false;

                _pcb.Visible = value;
                _compulsory = value; 

                RelocateStar();
            }
        }

        /// <summary>
        /// 사용자 정의 날짜 포맷을 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("사용자 정의 날짜 포맷을 가져오거나 저장합니다.")]
        [DefaultValue(typeof(string), "")]
        public string CustomFormat
        {
            // The inner picker uses this pattern only while Format is Custom, which the
            // constructor sets.
            get { return _dtp.CustomFormat; }
            set { _dtp.CustomFormat = value; }
        }

        /// <summary>
        /// Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "false")]
        public bool DelegateProperty { get; set; }

        /// <summary>
        /// 컨트롤의 활성화 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("컨트롤의 활성화 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "true")]
        public new bool Enabled
        {
            get { return base.Enabled; }
            set 
            {
                // Off the UI thread the change is queued through SafeInvoke, so the setter returns
                // before it is applied.
                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        base.Enabled = value;
                    });
                }
                else
                {
                    base.Enabled = value;
                }
            }
        }

        /// <summary>
        /// 날짜 포맷을 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("날짜 포맷을 가져오거나 저장합니다.")]
        [DefaultValue(typeof(DateTimePickerFormat), "Long")]
        public DateTimePickerFormat Format
        {
            get { return _dtp.Format; }
            set { _dtp.Format = value; }
        }

        /// <summary>
        /// 최대 날짜를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("최대 날짜를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(DateTime), "9998-12-31")]
        public DateTime MaxDate
        {
            get { return _dtp.MaxDate; }
            set { _dtp.MaxDate = value; }
        }

        /// <summary>
        /// 최소 날짜를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("최소 날짜를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(DateTime), "1753-01-01")]
        public DateTime MinDate
        {
            get { return _dtp.MinDate;}
            set { _dtp.MinDate = value; }
        }

        /// <summary>
        /// 달력의 체크박스 보여주기 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("달력의 체크박스 보여주기 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "false")]
        public bool ShowCheckBox
        {
            get
            {
                return _dtp.ShowCheckBox;
            }
            set
            {
                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        _dtp.ShowCheckBox = value;
                    });
                }
                else
                {
                    _dtp.ShowCheckBox = value;
                }

                // Recomputes the marker position from the checkbox state after the set.
                RelocateStar();
            }
        }

        /// <summary>
        /// 컨트롤의 크기를 설정하거나 가져옵니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("날짜선택 컨트롤의 크기를 설정하거나 가져옵니다.")]
        [DefaultValue(typeof(Size), "121, 21")]
        public new Size Size
        {
            get { return _size; }
            // Setting it resizes the wrapper and raises OnResize; later layouts change the base
            // height without updating _size.
            set { _size = value; base.Size = _size; }
        }

        /// <summary> 
        /// Ignore Text
        /// </summary>
        [Browsable(false)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Button에서 체크할 유효성 검사그룹을 가져오거나 지정합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("Button에서 체크할 유효성 검사그룹을 가져오거나 지정합니다.")]
        public string ValidationGroup{ get; set; }

        /// <summary>
        /// 선택된 날짜를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("선택된 날짜를 가져오거나 저장합니다.")]
        [Bindable(true)]
        [RefreshProperties(RefreshProperties.All)]
        public DateTime Value
        {
            // The inner picker throws when the value lies outside MinDate to MaxDate; this
            // property is not marshaled even when DelegateProperty is set.
            get { return _dtp.Value; }
            set { _dtp.Value = value; }
        }

        /// <summary>
        /// 컨트롤의 보이기 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("컨트롤의 보이기 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "true")]
        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        base.Visible = value;
                    });
                }
                else
                {
                    base.Visible = value;
                }
            }
        }

        /// <summary>
        /// Star 의 위치 조정
        /// </summary>
        private void RelocateStar()
        {
            // Places the marker's left edge a set number of pixels in from the inner picker's
            // right edge, at y 5. The offset is 34 normally and 20 when the checkbox shows and the
            // outer width is under 108. A 121-wide picker without a checkbox gives x 87; width 100
            // with the checkbox gives x 80.
            int offset = 0;

            //체크박스가 보여지게 될 경우에 그에 맞는 라벨의 위치를 재조정
            if (_dtp.ShowCheckBox)
            {
                // This tests the outer Width, but the position uses _dtp.Width, which
                // ResizeInnerControl sets to the same value on each layout.
                if (Width < 108)
                {
                    offset = 20;
                }
                else
                {
                    offset = 34;
                }
            }
            else
            {
                offset = 34;
            }

            _pcb.Location = new Point(_dtp.Width - offset, 5);
        }

        private void ResizeInnerControl()
        {
            // The inner width follows the wrapper, while the wrapper's height is reset to the
            // picker's own height on every layout.
            _dtp.Width = this.Width;
            this.Height = _dtp.Height;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Runs before base layout, so the inner picker already has its new width when layout
            // proceeds.
            ResizeInnerControl();
            base.OnLayout(levent);
        }

        protected override void OnResize(EventArgs e)
        {
            // Repositions the marker on every resize of the wrapper.
            RelocateStar();
            base.OnResize(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The PictureBox does not dispose its image, the marker bitmap made in the constructor.
            if (disposing && _pcb.Image != null)
                _pcb.Image.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases; nothing is added to it here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
