/*
 * Extends the framework TextBox so that, ahead of the box's own markup, it writes a hidden word
 * list and two hidden popup panels, one for a question and one for an answer. RenderControl fills
 * in style defaults, writes the word list with one "word&^&description" line per WordItem inside a
 * hidden textarea, writes the two panels, and then hands off to the base TextBox render. Every
 * element id ends in ClientID, so several instances on one page stay separate. CreateChildControls
 * registers this control's script and stylesheet, then lets the base TextBox register its own
 * resources.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// 금액을 입력할 때 커서가 위치한 질의(Query)문에 대한 질의(Question) 과 답변(Answer)을 하는 컨트롤
    /// (위치한 질의문에 특정 단어가 있을 때만.)
    /// </summary>
    [AspNetHostingPermission(SecurityAction.Demand, Level = AspNetHostingPermissionLevel.Minimal),
     AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal),
     DefaultProperty("WordList"), ToolboxData("<{0}:AutoDescription runat=server></{0}:AutoDescription>")]
    public class AutoDescription : TextBox
    {
        /// <summary>
        /// 답변창의 CSS를 설정합니다.
        /// </summary>
        /// <value>The answer CSS.</value>
        [Category("IXVIVEX Framework")]
        [Description("답변창의 CSS를 설정합니다.")]
        public string AnswerCSS { get; set; }

        /// <summary>
        /// 답변창의 투명도를 설정합니다.
        /// </summary>
        /// <value>The answer opacity.</value>
        [Category("IXVIVEX Framework")]
        [Description("답변창의 투명도를 설정합니다.")]
        public string AnswerOpacity { get; set; }

        /// <summary>
        /// 질문창의 CSS를 설정합니다.
        /// </summary>
        /// <value>The question CSS.</value>
        [Category("IXVIVEX Framework")]
        [Description("질문창의 CSS를 설정합니다.")]
        public string QuestionCSS { get; set; }

        /// <summary>
        /// 질문창의 투명도를 설정합니다.
        /// </summary>
        /// <value>The question opacity.</value>
        [Category("IXVIVEX Framework")]
        [Description("질문창의 투명도를 설정합니다.")]
        public string QuestionOpacity { get; set; }

        /// <summary>
        /// 질문창 화살표 표시 여부를 설정합니다.
        /// </summary>
        /// <value><c>true</c> if [show arrow]; otherwise, <c>false</c>.</value>
        [Category("IXVIVEX Framework")]
        [Description("질문창 화살표 표시 여부를 설정합니다.")]
        public bool ShowArrow { get; set; }

        /// <summary>
        /// 컨트롤 실행여부를 설정합니다.
        /// </summary>
        /// <value><c>true</c> if [use switch]; otherwise, <c>false</c>.</value>
        [Category("IXVIVEX Framework")]
        [Description("컨트롤 실행여부를 설정합니다.")]
        public bool UseSwitch { get; set; }

        /// <summary>
        /// 단어 목록 컬렉션을 가져오거나 저장합니다.
        /// </summary>
        /// <value>The word list.</value>
        [Editor(typeof(WordListEditor), typeof(UITypeEditor))]
        [Category("IXVIVEX Framework")]
        [Description("단어 목록 컬렉션을 가져오거나 저장합니다.")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<WordItem> WordList { get; set; }

        /// <summary>
        /// 컨트롤의 HTML 코드를 구현하는 메소드
        /// </summary>
        /// <param name="writer">HtmlTextWriter에 출력하여 HTML 코드</param> 
        public override void RenderControl(HtmlTextWriter writer)
        {
            // A hidden control writes nothing, as base.RenderControl would.
            if (!this.Visible) return;

            // Null style properties get their defaults here, on render, and keep them afterwards
            // because the properties themselves are assigned; an empty string is not null and is
            // left as given.
            if (QuestionCSS == null) { QuestionCSS = "ixvivex_autodescription"; }
            if (AnswerCSS == null) { AnswerCSS = "ixvivex_autodescription_inner"; }
            if (QuestionOpacity == null) { QuestionOpacity = "0.8"; }
            if (AnswerOpacity == null) { AnswerOpacity = "0.8"; }

            // The class value is written without quotes, so it stays a single class name only
            // while QuestionCSS and AnswerCSS contain no spaces; with defaults the question panel
            // gets class bn_desc_question_bak_ixvivex_autodescription.
            string question_css = " class=bn_desc_question_bak_" + QuestionCSS;
            string answer_css = " class=bn_desc_answer_bak_" + AnswerCSS;

            if (ShowArrow)
            {
                // With ShowArrow the question class gains an _arrow suffix, e.g.
                // bn_desc_question_bak_ixvivex_autodescription_arrow, and an arrow div is written
                // further down.
                question_css = " class=bn_desc_question_bak_" + QuestionCSS + "_arrow";
            }

            writer.WriteLine("<!-- Word List Collection -->");
            // The word list is carried in a hidden textarea whose id includes ClientID, one entry
            // per line; a null WordList still renders the textarea, just empty.
            writer.WriteLine("<textarea style=\"display: none\" " +
                "id=\"IXVIVEX_AutoDescription_WordList_" + ClientID + "\">");

            if (WordList != null)
            {
                foreach (WordItem word in WordList)
                {
                    // Each entry joins Word and Description with the separator "&^&", e.g. Word
                    // "total" and Description "Sum of all rows" become the line total&^&Sum of all
                    // rows.
                    writer.WriteLine(word.Word + "&^&" + word.Description);
                }
            }

            writer.WriteLine("</textarea>\r\n");
            writer.WriteLine("<!-- Word List Collection -->\r\n");
            writer.WriteLine("<!-- 금액입력 도움말 -->");
            // Both panels sit in a position:absolute wrapper and start with display:none, so
            // neither shows until its style is changed.
            writer.WriteLine("<div style=\"position:absolute\">");
            // The question panel blocks text selection and dragging through onselectstart,
            // unselectable and draggable, and carries name="AutoDescription".
            writer.WriteLine("\t<div id=\"IXVIVEX_AutoDescription_Question_" + ClientID + "\" " +
                "onselectstart=\"return false\" unselectable=\"on\" draggable=\"false\" name=\"AutoDescription\"" +
                question_css + " style=\"display: none ;cursor: auto; width: auto;height: auto; background-color: #FFFFFF;\">");

            writer.WriteLine("\t\t<div class=bn_desc_head></div>");

            if (ShowArrow)
            {
                // The arrow layout adds a 3px spacer body and an arrow div between the head and
                // the question text.
                writer.WriteLine("\t<div class=\"bn_desc_body\" style=\"height: 3px;\"></div>");
                writer.WriteLine("\t<div class=bn_desc_arrow></div>");
            }

            // The inner div, id suffixed _Inner, holds the question content with 질문 as placeholder
            // text; the answer panel below follows the same pattern with 답변, so each panel's
            // content can be reached by its own id.
            writer.WriteLine("\t<div class=\"bn_desc_body\" id=\"IXVIVEX_AutoDescription_Question_" + ClientID + "_Inner\">" +
                "질문</div>");

            writer.WriteLine("\t</div>");
            writer.WriteLine("\t<div id=\"IXVIVEX_AutoDescription_Answer_" + ClientID + "\" " +
                "onselectstart=\"return false\" unselectable=\"on\" draggable=\"false\"" + answer_css + " " +
                "style=\"display: none ;cursor: auto; width: auto;height: auto; background-color: #FFFFFF; padding:7px\">");

            writer.WriteLine("\t\t<div id=\"IXVIVEX_AutoDescription_Answer_" + ClientID + "_Inner\">답변</div>");
            writer.WriteLine("\t</div>");
            writer.WriteLine("</div>");
            writer.WriteLine("<!-- 금액입력 도움말 -->\r\n");

            // The base TextBox render comes last, so the word list and panels come before the
            // input's container span in the output.
            base.RenderControl(writer);
        }

        /// <summary>
        /// 런타임 작동시 웹 서버 컨트롤을 내보내는 HTML을 만듭니다.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Registers the shared Common script first, then this control's script and stylesheet,
            // all as embedded resources in the page head.
            ResourceHelper.RegisterClientScriptResourceInHead(this,
                "IXVIVEX.Web.Controls.Resources.Scripts.Common.min.js",
                ResourceType.JavaScript, false);

            ResourceHelper.RegisterClientScriptResourceInHead(this,
                "IXVIVEX.Web.Controls.AutoDescription.AutoDescription.min.js",
                ResourceType.JavaScript, false);

            ResourceHelper.RegisterClientScriptResourceInHead(this,
                "IXVIVEX.Web.Controls.AutoDescription.AutoDescription.css",
                ResourceType.Css, false);

            // The base call runs the framework TextBox's registrations as well, so the page also
            // gets TextBox.min.js, TextBox.css and the TextBoxMessage block.
            base.CreateChildControls();
        }
    }
}
