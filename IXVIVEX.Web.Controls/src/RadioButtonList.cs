/*
 * Extends the standard radio button list. It gives the list a default CSS class and, when child
 * controls are created, registers its script and stylesheet resources in the page head.
 */
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IXVIVEX.Web.Controls
{
    /// <summary>라디오버튼 세트 컨트롤
    /// </summary>
    [
        ToolboxData("<{0}:RadioButtonList runat=\"server\" />"),
        ToolboxBitmap(typeof(RadioButtonList), "RadioButton.RadioButtonList.bmp")
    ]
    public class RadioButtonList : System.Web.UI.WebControls.RadioButtonList
    {
        #region 생성자
        /// <summary>System.Web.UI.WebControls.RadioButtonList 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public RadioButtonList()
        {
            // This is set in the constructor, so a CssClass given in markup is applied later and
            // replaces it.
            this.CssClass = "RadioButton";
        }
        #endregion

        #region 메소드
        /// <summary>자식 컨트롤을 만듭니다.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Both resources are registered before the base creates its children.
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Controls.RadioButton.RadioButton.min.js", ResourceType.JavaScript, false);
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Controls.RadioButton.RadioButton.css", ResourceType.Css, false);
            base.CreateChildControls();
        }
        #endregion
    }
}
