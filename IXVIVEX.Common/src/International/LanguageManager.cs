using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Web.Script.Serialization;

namespace IXVIVEX.International
{
    /// <summary>
    /// 다국어 메시지 (LanguageManager.resx, 현재 UI culture)
    /// </summary>
    public static class LanguageManager
    {
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(LanguageManager));

        /// <summary>
        /// 키에 해당하는 메시지, 없으면 키 그대로
        /// </summary>
        public static string GetString(string key)
        {
            return resourceManager.GetString(key, CultureInfo.CurrentUICulture) ?? key;
        }

        /// <summary>
        /// 현재 culture name (예: ko-KR)
        /// </summary>
        public static string GetCurrentCultureName
        {
            get { return CultureInfo.CurrentUICulture.Name; }
        }

        /// <summary>
        /// 리소스의 모든 키/값을 JavaScript 객체 문자열로 만듭니다. 예: {"KEY":"값"}
        /// </summary>
        public static string GetResourceJsonKeyValue(ResourceManager ResourceManager)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (DictionaryEntry entry in ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true))
            {
                values[(string)entry.Key] = entry.Value as string;
            }
            return new JavaScriptSerializer().Serialize(values);
        }
    }
}
