using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IXVIVEX.Web.Controls
{
    /// <summary>클라이언트 문서를 다른 대상 문서로 이동하도록 하는 컨트롤입니다.
    /// </summary>
    [
        ToolboxData("<{0}:HyperLink runat=\"server\" />"),
        ToolboxBitmap(typeof(HyperLink), "HyperLink.HyperLink.bmp")
    ]
    public class HyperLink : System.Web.UI.WebControls.HyperLink
    {
        #region 생성자

        /// <summary>
        /// Every property carrying a DefaultValueAttribute, inherited ones included, is set to that
        /// value here, so Compulsory and ShowDot start as false through their attributes.
        /// ResourceName has no such attribute and starts as null.
        /// </summary>
        public HyperLink()
         {
             PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);

             foreach (PropertyDescriptor property in properties)
             {
                 DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                 if (attribute != null) property.SetValue(this, attribute.Value);
             }
        }

        #endregion

        #region 속성
        /// <summary>필수입력 아이콘 출력 여부를 가져오거나 저장합니다.
        /// </summary>
        [
            DefaultValue(typeof(System.Boolean), "false"),
            Category("IXVIVEX Framework"),
            Description("필수입력 아이콘 출력 여부를 가져오거나 저장합니다.")
        ]
        public bool Compulsory { get; set; }

        /// <summary>컨트롤과 컨트롤에 종속적인 각종 오브젝트를 포함한 전체 SPAN 태그의 ID를 가져옵니다.
        /// </summary>
        [
             Category("IXVIVEX Framework"),
             Description("컨트롤과 컨트롤에 종속적인 각종 오브젝트를 포함한 전체 SPAN 태그의 ID를 가져옵니다.")
         ]
        public string ContainerID { get { return this.ClientID + "_Container"; } }

        /// <summary>App_GlobalResources에서 찾아볼 리소스명을 가져오거나 저장합니다. ResourceName이 지정되면, 사용자가 지정한 Text 속성의 값을 기준으로 리소스에서 찾아서 대체합니다. 리소스가 존재하지 않거나, 해당 리소스 키가 존재하지 않을 경우에는 사용자가 입력한 Text가 출력됩니다.
        /// </summary>
        [
            Category("IXVIVEX Framework"),
            Description("App_GlobalResources에서 찾아볼 리소스명을 가져오거나 저장합니다. ResourceName이 지정되면, 사용자가 지정한 Text 속성의 값을 기준으로 리소스에서 찾아서 대체합니다. 리소스가 존재하지 않거나, 해당 리소스 키가 존재하지 않을 경우에는 사용자가 입력한 Text가 출력됩니다.")
         ]
        public string ResourceName { get; set; }

        /// <summary>DOT 이미지 출력 여부를 가져오거나 저장합니다.
        /// </summary>
        [
            DefaultValue(typeof(System.Boolean), "false"),
            Category("IXVIVEX Framework"),
            Description("DOT 이미지 출력 여부를 가져오거나 저장합니다.")
        ]
        public bool ShowDot { get; set; }
        #endregion

        #region 메소드
        /// <summary>자식 컨트롤을 만듭니다.
        /// </summary>
        protected override void CreateChildControls()
        {
            // This reuses the Label stylesheet because the markup written below uses the bn_Label
            // classes.
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Controls.Label.Label.css", ResourceType.Css, true);
            base.CreateChildControls();
        }

        /// <summary>서버 컨트롤 콘텐츠를 제공된 <REF>T:System.Web.UI.HtmlTextWriter</REF> 개체에 출력합니다. 서버 컨트롤 콘텐츠를 수신하는 데 사용되는 <REF>T:System.Web.UI.HtmlTextWriter</REF> 개체는 관리되지 않는 리소스에 액세스하며 해제되어야 합니다. Dispose.으로 명시적으로 해제하거나 try 블록 내에서 해당 개체를 만들고 foreach 블록 내에서 사용하는 방식으로 암시적으로 해제할 수 있습니다.
        /// <param name="writer">서버 컨트롤 콘텐츠를 쓰는 데 사용되는 <REF>T:System.Web.UI.HtmlTextWriter</REF> 개체입니다.</param>
        /// </summary>
        public override void RenderControl(HtmlTextWriter writer)
        {
            // A hidden control writes nothing, as base.RenderControl would.
            if (!this.Visible) return;

            // The id must keep the ClientID + "_Container" form so that it matches ContainerID.
            // The span is closed at the end on every path.
            writer.Write(String.Format("<span id=\"{0}_Container\">", this.ClientID));
            if (this.ShowDot)
            {
                writer.Write(String.Format("<img src=\"{0}\" class=\"bn_Label\" />&nbsp;", this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.Resources.Images.icon_dot.gif")));
            }

            // This replaces any CssClass set by the page on every render. It has to happen before
            // base.RenderControl, which writes the class onto the anchor.
            this.CssClass = "bn_Label";

            // Text is used as the resource key. For example, ResourceName "Common" and Text "Save"
            // make the link show the "Save" entry of Common. If the resource or the key is
            // missing, the typed Text is shown.
            if (!String.IsNullOrEmpty(this.ResourceName) && System.Web.HttpContext.GetGlobalResourceObject(this.ResourceName, this.Text) != null)
            {
                this.Text = System.Web.HttpContext.GetGlobalResourceObject(this.ResourceName, this.Text).ToString();
            }

            // The dot comes before this call and the required mark after it, so both sit inside
            // the container but outside the anchor.
            base.RenderControl(writer);

            if (this.Compulsory)
            {
                writer.Write("<span class=\"bn_Label_com\">&nbsp;</span>");
            }

            writer.Write("</span>");
        }
        #endregion
    }
}
