using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IXVIVEX.Web.Controls
{
    /// <summary>포스트백이 일어나는 하이퍼링크(aspLinkButton)를 생성하는 컨트롤입니다.
    /// </summary>
    [
        ToolboxData("<{0}:LinkButton runat=\"server\" />"),
        ToolboxBitmap(typeof(LinkButton), "LinkButton.LinkButton.bmp")
    ]
    public class LinkButton : System.Web.UI.WebControls.LinkButton
    {
        #region 생성자

        /// <summary>
        /// Properties marked with DefaultValueAttribute, including inherited ones, are assigned
        /// that value. This leaves Compulsory and ShowDot false, and ResourceName is still null.
        /// </summary>
        public LinkButton() {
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
            // This is the same Label stylesheet the other text controls register, since the
            // rendered markup uses bn_Label and bn_Label_com.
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

            // The id follows the ClientID + "_Container" form that ContainerID returns. The
            // closing tag is written last whatever the flags are.
            writer.Write(String.Format("<span id=\"{0}_Container\">", this.ClientID));
            if (this.ShowDot)
            {
                writer.Write(String.Format("<img src=\"{0}\" class=\"bn_Label\" />&nbsp;", this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.Resources.Images.icon_dot.gif")));
            }

            // This is assigned on each render, so a CssClass given in markup never reaches the
            // output. It must come before base.RenderControl writes the anchor.
            this.CssClass = "bn_Label";

            // Text serves as the key into the named global resource. For example, Text "Delete"
            // takes the "Delete" entry. If nothing is found, the typed Text stays.
            if (!String.IsNullOrEmpty(this.ResourceName) && System.Web.HttpContext.GetGlobalResourceObject(this.ResourceName, this.Text) != null)
            {
                this.Text = System.Web.HttpContext.GetGlobalResourceObject(this.ResourceName, this.Text).ToString();
            }

            // The dot image is written before the link and the required mark after it, both within
            // the container span.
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
