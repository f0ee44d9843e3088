/*
 * Gives FileUploadFields a string form for designers and markup while keeping it expandable in a
 * property grid. Converting from a string ignores the text and returns an instance that holds the
 * default field names. Converting to a string writes only the fields that differ from those
 * defaults, in a fixed order.
 */
using System;
using System.ComponentModel;

namespace IXVIVEX.Web.Controls
{
    internal class FileUploadFieldsConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Accepting string as a source type routes string input to ConvertFrom below.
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
            // Any string, even one that lists fields, yields the defaults from the
            // FileUploadFields constructor; if construction throws, the base converter is tried
            // instead.
            if (value is string)
            {
                try
                {
                    return new FileUploadFields();
                }
                catch
                {

                }
            }
            return base.ConvertFrom(context, info, value);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                string s = string.Empty;
                FileUploadFields fe = (FileUploadFields)value;

                // Each literal must match the DefaultValue on its property; if one changes without
                // the other, an unchanged field will be written out.
                if (fe.FileGuid != "FileGuid")
                {
                    // Example: with FileName "NAME", FileSize "SZ" and the rest at their defaults,
                    // the result is FileName="NAME", FileSize="SZ"; with all defaults, it is an
                    // empty string.
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("FileGuid=\"{0}\"", fe.FileGuid);
                }
                if (fe.FileName != "FileName")
                {
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("FileName=\"{0}\"", fe.FileName);
                }
                if (fe.FileSize != "FileSize")
                {
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("FileSize=\"{0}\"", fe.FileSize);
                }
                if (fe.LogicalFilePath != "LogicalFilePath")
                {
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("LogicalFilePath=\"{0}\"", fe.LogicalFilePath);
                }
                if (fe.PhysicalFilePath != "PhysicalFilePath")
                {
                    s += string.IsNullOrEmpty(s) ? "" : ", ";
                    s += string.Format("PhysicalFilePath=\"{0}\"", fe.PhysicalFilePath);
                }

                return s;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
