/*
 * Lets a property grid or markup parser treat FileUploadClientEvents as an expandable object that
 * also has a string form. Converting from a string ignores the text and returns a new instance.
 * Converting to a string lists, in a fixed order, only the handler properties that are not the
 * empty string.
 */
using System;
using System.ComponentModel;

namespace IXVIVEX.Web.Controls
{
    internal class FileUploadClientEventsConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Accepting string as a source type routes string input to ConvertFrom below; other source
        /// types fall to ExpandableObjectConverter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type t)
        {
            if (t == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, t);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo info, object value)
        {
            // The string content is not parsed: any string, even an empty one, yields a new
            // FileUploadClientEvents with whatever values its constructor sets.
            if (value is string)
            {
                try
                {
                    return new FileUploadClientEvents();
                }
                catch
                {
                }
            }
            // Non-string values, and strings whose instance construction throws, are passed to the
            // base converter.
            return base.ConvertFrom(context, info, value);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                string s = string.Empty;
                // Requires value to be a FileUploadClientEvents; any other type fails this cast.
                FileUploadClientEvents fe = (FileUploadClientEvents)value;

                // A handler is skipped only when it equals the empty string; a null handler passes
                // this test and is written with empty quotes.
                if (fe.OnBeforeUpload != "")
                {
                    // The separator is added only once s already holds an entry, so with
                    // OnBeforeUpload "a" and OnFileDrop "b" set, the result is OnBeforeUpload="a",
                    // OnFileDrop="b".
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("OnBeforeUpload=\"{0}\"", fe.OnBeforeUpload);
                }
                if (fe.OnUploadComplete != "")
                {
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("OnUploadComplete=\"{0}\"", fe.OnUploadComplete);
                }
                if (fe.OnFileDrop != "")
                {
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("OnFileDrop=\"{0}\"", fe.OnFileDrop);
                }
                if (fe.OnUploadFail != "")
                {
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("OnUploadFail=\"{0}\"", fe.OnUploadFail);
                }
                if (fe.OnFileRemove != "")
                {
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("OnFileRemove=\"{0}\"", fe.OnFileRemove);
                }
                if (fe.OnBeforeDownloadClick != "")
                {
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("OnBeforeDownloadClick=\"{0}\"", fe.OnBeforeDownloadClick);
                }
                if (fe.OnBeforeFileClick != "")
                {
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("OnBeforeFileClick=\"{0}\"", fe.OnBeforeFileClick);
                }

                // The result is an empty string when every handler is empty.
                return s;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
