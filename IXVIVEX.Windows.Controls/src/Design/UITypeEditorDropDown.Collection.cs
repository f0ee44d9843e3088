namespace IXVIVEX.Windows.Controls.Design {
    /// <summary>
    /// Base class used to show DropDownBox WinForms with a DropDown selection of a Collection of items..
    /// </summary>
    public class UITypeEditorDropDownCollection : UITypeEditorDropDown {
        /// <summary>
        /// Initializes a new instance of the <see cref="UITypeEditorDropDownCollection"/> class.
        /// </summary>
        public UITypeEditorDropDownCollection () : base () {
            // Collection drop-downs get a fixed 200 pixel width for their check control.
            this.CheckControlWidth = 200;
        }
    }
}
