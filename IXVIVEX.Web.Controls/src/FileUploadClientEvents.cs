/*
 * Holds seven string settings, each described as the name of a JavaScript callback function, as
 * one expandable designer property. The only logic is the constructor, which sets each property
 * from its DefaultValueAttribute, so every name starts as an empty string rather than null. Each
 * Description asks page authors to enter only a function name. The auto-properties store whatever
 * text is assigned and perform no check on it.
 */
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Reflection;
using System.Security.Cryptography;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// The TypeConverter attribute decides how the designer expands this object and turns it to and
    /// from text.
    /// </summary>
    [TypeConverter(typeof(FileUploadClientEventsConverter))]
    public class FileUploadClientEvents
    {
        /// <summary>
        /// Every property here carries [DefaultValue("")], so after this loop all seven hold ""
        /// instead of null. Code reading them can rely on that unless something later assigns null.
        /// </summary>
        public FileUploadClientEvents()
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                // The cast is safe against absence because the indexer returns null when the
                // attribute is missing, and the check below skips that case.
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (attribute != null)
                {
                    // SetValue assigns through the property setter via the descriptor, the same
                    // path a property-grid edit takes.
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        /// <summary>
        /// OnBeforeUpload 콜백 함수 사용여부
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("OnBeforeUpload 콜백 함수를 가져오거나 저장합니다. 콜백을 전달 받을 javascript 함수명만 입력해 주세요.\r\n(예: OnBeforeUpload=\"beforeupload_callback\". JavaScript 예제: function beforeupload_callback (files) {}. files에는 업로드가 대기중인 파일들의 목록이 전달 됩니다. 대기중인 파일들이 없을 경우에는 files.length가 0이 전달 됩니다.)")]
        public string OnBeforeUpload { get; set; }

        /// <summary>
        /// OnUploadComplete 콜백 함수 사용여부
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("OnUploadComplete 콜백 함수를 가져오거나 저장합니다. 콜백을 전달 받을 javascript 함수명만 입력해 주세요.\r\n(예: OnUploadComplete=\"completed_callback\". JavaScript 예제: function completed_callback (files) {}. files에는 업로드가 성공적으로 완료된 파일들의 목록이 전달 됩니다.)")]
        public string OnUploadComplete { get; set; }

        /// <summary>
        /// OnFileDrop 콜백 함수 사용여부
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("OnFileDrop 콜백 함수를 가져오거나 저장합니다. 콜백을 전달 받을 javascript 함수명만 입력해 주세요.\r\n(예: OnFileDrop=\"dropped_callback\". JavaScript 예제: function dropped_callback (files) {}. files에는 업로드 하기 위해서 추가된 파일들의 목록이 전달 됩니다.)")]
        public string OnFileDrop { get; set; }

        /// <summary>
        /// OnUploadFail 콜백 함수 사용여부
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("OnUploadFail 콜백 함수를 가져오거나 저장합니다. 콜백을 전달 받을 javascript 함수명만 입력해 주세요.\r\n(예: OnUploadFail=\"fail_callback\". JavaScript 예제: function fail_callback (files) {}. files에는 업로드가 실패한 파일들의 목록이 전달 됩니다.)")]
        public string OnUploadFail { get; set; }

        /// <summary>
        /// OnFileRemove 콜백 함수 사용여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("OnFileRemove 콜백 함수 사용여부를 가져오거나 저장합니다. 콜백을 전달 받을 javascript 함수명만 입력해 주세요.\r\n(예: OnFileRemove=\"removed_callback\". JavaScript 예제: function removed_callback (files) {}. files에는 선택제거 혹은 모두제거를 통해서 제거된 파일들의 목록이 전달 됩니다.)")]
        public string OnFileRemove { get; set; }


        /// <summary>
        /// OnBeforeFileClick 콜백 함수 사용여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("OnBeforeFileClick 콜백 함수 사용여부를 가져오거나 저장합니다. 콜백을 전달 받을 javascript 함수명만 입력해 주세요.\r\n(예: OnBeforeFileClick=\"fileClick_callback\". JavaScript 예제: function fileClick_callback (file) {}. file에는 다운로드 받으려고 하는 파일이 전달됩니다.)")]
        public string OnBeforeFileClick { get; set; }


        /// <summary>
        /// OnBeforeDownloadClick 콜백 함수 사용여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("OnBeforeDownloadClick 콜백 함수 사용여부를 가져오거나 저장합니다. 콜백을 전달 받을 javascript 함수명만 입력해 주세요.\r\n(예: OnBeforeDownloadClick=\"downloadClick_callback\". JavaScript 예제: function downloadClick_callback (files) {}. files에는 다운로드 받으려고 하는 파일들의 리스트가 전달됩니다.)")]
        public string OnBeforeDownloadClick { get; set; }
    }
}
