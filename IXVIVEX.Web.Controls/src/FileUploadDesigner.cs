/*
 * Supplies the Web Forms design-surface preview for the upload control: a fixed sample file table
 * styled with the control's embedded stylesheet. GetDesignTimeHtml calls GetEmptyDesignTimeHtml
 * inside a try block. Any failure while loading the stylesheet or building image URLs therefore
 * becomes a placeholder showing the exception message, produced by GetErrorDesignTimeHtml. The
 * sample markup is static and does not read the control's property values.
 */
using System;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.IO;
using System.Reflection;

namespace IXVIVEX.Web.Controls
{
    internal class FileUploadDesigner : ControlDesigner
    {
        /// <summary>
        /// Normal rendering is routed through the empty-HTML path, so the design surface shows the
        /// sample table rather than the live control. Any exception from building it is caught
        /// here.
        /// </summary>
        public override string GetDesignTimeHtml()
        {
            try
            {
                return this.GetEmptyDesignTimeHtml();
            }
            catch (Exception ex)
            {
                return GetErrorDesignTimeHtml(ex);
            }
        }

        protected override string GetEmptyDesignTimeHtml()
        {
            // Manifest resource names are case-sensitive and must match the embedded file's
            // namespace-qualified name exactly.
            string stylesFileName       = "IXVIVEX.Web.Controls.FileUpload.FileUpload.css";
            string strStyles;

            // If the resource is not found, GetManifestResourceStream returns null and the
            // StreamReader constructor throws ArgumentNullException. GetDesignTimeHtml then
            // reports it through the error placeholder.
            using (Stream stylesResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(stylesFileName))
            using (StreamReader streamReader   = new StreamReader(stylesResourceStream))
            {
                strStyles = streamReader.ReadToEnd();
            }

            string html = string.Empty;

            // Generate Table
            html += "<table class=\"bnn-UploadTable\" id=\"_bnnFileUpload\" style=\"width: 600px;\">";
            // The header row mirrors the five-column layout used by every body row; the progress
            // header spans two columns to cover the cancel column.
            html += "	<thead><tr><th class=\"file_icon\"><input class=\"checkbox\" type=\"checkbox\"></th><th class=\"file_name\">파일명</th><th class=\"file_size\">크기</th><th class=\"file_progress\" colspan=\"2\">전송상태</th></tr></thead>";
            html += "	<tbody>";
            // Casting ParentComponent to Page assumes the designer's parent component is the page.
            // Any other type throws InvalidCastException here, which GetDesignTimeHtml catches.
            // GetWebResourceUrl resolves each icon from embedded resources keyed by this
            // designer's type.
            html += "		<tr><td class=\"file_icon\"><img src=\"" + ((Page)this.ParentComponent).ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.ppt.png") + "\"><input class=\"checkbox\" type=\"checkbox\"></td><td class=\"file_name\">MessagingHub 프로토콜 정의서.pptx</td><td class=\"file_size\">36.95 KB</td><td class=\"file_progress\"><div class=\"progress-container\"><div class=\"progress-bar\">0%</div></div></td><td class=\"cancel\"><button disabled=\"disabled\" class=\"button disabled\">취소</button></td></tr>";
            html += "		<tr><td class=\"file_icon\"><img style=\"display: inline;\" src=\"" + ((Page)this.ParentComponent).ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.jpg.png") + "\"></td><td class=\"file_name\">법인인감도장.png</td><td class=\"file_size\">66.07 KB</td><td class=\"file_progress\"><div class=\"progress-container\"><div class=\"progress-bar\">0%</div></div></td><td class=\"cancel\"><button disabled=\"disabled\" class=\"button disabled\">취소</button></td></tr>";
            html += "		<tr><td class=\"file_icon\"><img style=\"display: inline;\" src=\"" + ((Page)this.ParentComponent).ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.txt.png") + "\"></td><td class=\"file_name\">대리점 제안서 목차.txt</td><td class=\"file_size\">219 B</td><td class=\"file_progress\"><div class=\"progress-container\"><div class=\"progress-bar\">0%</div></div></td><td class=\"cancel\"><button disabled=\"disabled\" class=\"button disabled\">취소</button></td></tr>";
            // Rows marked with the deny class show a message in place of the progress bar,
            // previewing how refused files look.
            html += "		<tr><td class=\"file_icon\"><img style=\"display: inline;\" src=\"" + ((Page)this.ParentComponent).ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.pdf.png") + "\"></td><td class=\"file_name deny\">Syno_UsersGuide_NAServer_krn.pdf</td><td class=\"file_size deny\">3.16 MB</td><td class=\"file_progress deny\"><span class=\"message\">업로드 가능한 파일 수 초과</span></td><td class=\"cancel\"><button disabled=\"disabled\" class=\"button disabled\">취소</button></td></tr>";
            html += "		<tr><td class=\"file_icon\"><img style=\"display: inline;\" src=\"" + ((Page)this.ParentComponent).ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.exe.png") + "\"></td><td class=\"file_name deny\">KakaoTalk_Setup.exe</td><td class=\"file_size deny\">26.95 MB</td><td class=\"file_progress deny\"><span class=\"message\">업로드 제한 파일 형식</span></td><td class=\"cancel\"><button disabled=\"disabled\" class=\"button disabled\">취소</button></td></tr>";
            html += "		<tr><td class=\"file_icon\"><img style=\"display: inline;\" src=\"" + ((Page)this.ParentComponent).ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.avi.png") + "\"></td><td class=\"file_name deny\">The Good Dinosaur.E01.150922.HDTV.XviD-WITH.avi</td><td class=\"file_size deny\">468.53 MB</td><td class=\"file_progress deny\"><span class=\"message\">업로드 가능한 파일 수 초과</span></td><td class=\"cancel\"><button disabled=\"disabled\" class=\"button disabled\">취소</button></td></tr>";
            html += "	</tbody>";
            html += "	<tfoot>";
            // The counts and sizes in the footer are fixed text, not computed from the rows above.
            html += "		<tr><td class=\"info\" colspan=\"5\"><div class=\"notice\">총 5개, 개별 제한: 1 GB, 전체 제한: 1 GB</div><div class=\"fileinfo\">총 5개, 총 264.99 KB</div></td></tr>";
            // The button ids follow the table id plus a double underscore and the button name. The
            // stylesheet may rely on them to match the live control's look.
            html += "		<tr><td class=\"command\" colspan=\"5\"><div style=\"float: left;\"><button class=\"button\" id=\"_bnnFileUpload__btnStartUpload\">업로드 시작</button></div>";
            html += "				<div style=\"float: right;\"><button class=\"button\" id=\"_bnnFileUpload__btnAddFiles\">추가</button>&nbsp;<button disabled=\"disabled\" class=\"button disabled\" id=\"_bnnFileUpload__btnRemoveSelectedFiles\">선택제거</button>&nbsp;<button class=\"button\" id=\"_bnnFileUpload__btnRemoveAllFiles\">모두제거</button></div>";
            html += "			</td>";
            html += "		</tr>";
            html += "	</tfoot>";
            html += "</table>";

            // Apply Styles
            html = "<style>" + strStyles + "</style>" + html;

            // Add a placeholder
            return CreatePlaceHolderDesignTimeHtml(html);
        }

        /// <summary>
        /// Builds a plain-text message from the exception's Message and wraps it in the same
        /// placeholder used for the normal preview.
        /// </summary>
        protected override string GetErrorDesignTimeHtml(Exception ex)
        {
            string errorHtml = "An error occurred. The control cannot be displayed. <br />";
            errorHtml += "Exception: " + ex.Message;

            return this.CreatePlaceHolderDesignTimeHtml(errorHtml);
        }
    }
}
