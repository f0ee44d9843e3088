using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IXVIVEX.Web.Controls
{
    /// <summary>레이블에 텍스트를 표시합니다.
    /// </summary>
    [
        ToolboxData("<{0}:Label runat=\"server\" />"),
        ToolboxBitmap(typeof(Label), "Label.Label.bmp")
    ]
    public class Label: System.Web.UI.WebControls.Label
    {
        #region 생성자
        /// <summary>
        /// Each property with a DefaultValueAttribute, base properties included, is set from it.
        /// Compulsory, ShowDot and ShowHelp become false and HelpMessage becomes "". ResourceName
        /// and Tag have no attribute and stay null.
        /// </summary>
        public Label()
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

        /// <summary>라벨 위에 마우스 올렸을 때 표시될 도움말(ToolTip)을 가져오거나 저장합니다.
        /// </summary>
        [
            DefaultValue(typeof(System.String), ""),
            Category("IXVIVEX Framework"),
            Description("Help 메시지를 가져오거나 저장합니다.")
        ]
        public string HelpMessage { get; set; }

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

        /// <summary>HelpMessage 이미지 출력 여부를 가져오거나 저장합니다.
        /// </summary>
        [
            DefaultValue(typeof(System.Boolean), "false"),
            Category("IXVIVEX Framework"),
            Description("Help 이미지 출력 여부를 가져오거나 저장합니다.")
        ]
        public bool ShowHelp { get; set; }

        /// <summary>라벨 태그(비고)를 가져오거나 저장합니다.
        /// </summary>
        [
            Category("IXVIVEX Framework"),
            Description("라벨 태그(비고)를 가져오거나 저장합니다.")
        ]
        public object Tag { get; set; }
        #endregion

        #region 메소드
        /// <summary>자식 컨트롤을 만듭니다.
        /// </summary>
        protected override void CreateChildControls()
        {
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Controls.Label.Label.css", ResourceType.Css, true);

            // On document ready this binds to every element with the bn_LabelHelp class, so one
            // script serves all help icons on the page. jQuery must already be loaded.
            string script = "$(document).ready(function () {" + Environment.NewLine;
            script += "\t$('.bn_LabelHelp').hover(function () {" + Environment.NewLine;
            // The tooltip text comes from the HelpMessage attribute written on the icon in
            // RenderControl.
            script += "\t\tvar title = $(this).attr('HelpMessage');" + Environment.NewLine;
            script += "\t\t$(this).data('tipText', title).removeAttr('title');" + Environment.NewLine;
            script += "\t\t$('<p class=\"bn_LabelTooltip\"></p>').text(title).appendTo('body').fadeIn('slow');" + Environment.NewLine;
            script += "\t}, function () {" + Environment.NewLine;
            script += "\t\t$(this).attr('title', $(this).data('tipText'));" + Environment.NewLine;
            // Leaving the icon removes every bn_LabelTooltip paragraph, not only the one this icon
            // added.
            script += "\t\t$('.bn_LabelTooltip').remove();" + Environment.NewLine;
            script += "\t}).mousemove(function (e) {" + Environment.NewLine;
            // The tooltip follows the pointer 10 px right and 10 px below it. A pointer at (200,
            // 50) puts it at left 210, top 60.
            script += "\t\tvar mousex = e.pageX + 10;" + Environment.NewLine;
            script += "\t\tvar mousey = e.pageY + 10;" + Environment.NewLine;
            script += "\t\t$('.bn_LabelTooltip').css({ top: mousey, left: mousex })" + Environment.NewLine;
            script += "\t});" + Environment.NewLine;
            script += "});";
            // This inline script is registered under the key "bn_LabelHelp", separately from the
            // stylesheet above.
            ResourceHelper.RegisterClientScriptResourceInHead(this, "bn_LabelHelp", script, ResourceType.JavaScript, false);
            base.CreateChildControls();
        }

        /// <summary>서버 컨트롤 콘텐츠를 제공된 <REF>T:System.Web.UI.HtmlTextWriter</REF> 개체에 출력합니다. 서버 컨트롤 콘텐츠를 수신하는 데 사용되는 <REF>T:System.Web.UI.HtmlTextWriter</REF> 개체는 관리되지 않는 리소스에 액세스하며 해제되어야 합니다. Dispose.으로 명시적으로 해제하거나 try 블록 내에서 해당 개체를 만들고 foreach 블록 내에서 사용하는 방식으로 암시적으로 해제할 수 있습니다.
        /// <param name="writer">서버 컨트롤 콘텐츠를 쓰는 데 사용되는 <REF>T:System.Web.UI.HtmlTextWriter</REF> 개체입니다.</param>
        /// </summary>
        public override void RenderControl(HtmlTextWriter writer)
        {
            // A hidden control writes nothing, as base.RenderControl would.
            if (!this.Visible) return;

            writer.Write(String.Format("<span id=\"{0}_Container\">", this.ClientID));
            if (this.ShowDot)
            {
                writer.Write(String.Format("<img src=\"{0}\" class=\"bn_Label\" />&nbsp;", this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.Resources.Images.icon_dot.gif")));
            }

            // Any CssClass from the page is replaced. It is set before base.RenderControl so the
            // label tag carries it.
            this.CssClass = "bn_Label";

            // The current Text is the lookup key. If there is no resource or no matching key, Text
            // is left unchanged.
            if (!String.IsNullOrEmpty(this.ResourceName) && System.Web.HttpContext.GetGlobalResourceObject(this.ResourceName, this.Text) != null)
            {
                this.Text = System.Web.HttpContext.GetGlobalResourceObject(this.ResourceName, this.Text).ToString();
            }

            base.RenderControl(writer);

            if (this.Compulsory)
            {
                writer.Write("<span class=\"bn_Label_com\">&nbsp;</span>");
            }

            // Only ShowHelp decides whether the icon appears. With the default empty HelpMessage
            // the icon is still written and the tooltip is empty.
            if (this.ShowHelp)
            {
                // The bn_LabelHelp class and the HelpMessage attribute must match the selector and
                // attribute name used by the script in CreateChildControls.
                writer.Write(String.Format("&nbsp;<img src=\"{0}\" class=\"bn_LabelHelp\" HelpMessage=\"{1}\" />", this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.Resources.Images.help.png"), this.HelpMessage));
            }

            writer.Write("</span>");
        }
        #endregion
    }
}
