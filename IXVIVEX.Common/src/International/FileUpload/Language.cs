/*
 * Returns the FileUpload message for a key in the current UI culture, or the key itself when no
 * entry exists.
 */
using System.Globalization;

namespace IXVIVEX.International.FileUpload
{
    /// <summary>
    /// FileUpload 컨트롤 메시지 (Resource.resx)
    /// </summary>
    public static class Language
    {
        public static string GetString(string key)
        {
            return Resource.ResourceManager.GetString(key, CultureInfo.CurrentUICulture) ?? key;
        }
    }
}
