// Stand-in for AjaxPro's Utility (written from its callers): RegisterTypeForAjax puts the client
// proxy of a type on the current page, as a script served by AjaxHandlerFactory.
using System;
using System.Web;
using System.Web.UI;

namespace AjaxPro
{
    public static class Utility
    {
        /// <summary>
        /// Adds &lt;script src="~/ajaxpro/Namespace.Type,Assembly.ashx"&gt; to the page: it defines the
        /// object Namespace.Type with one function per [AjaxMethod] method.
        /// </summary>
        public static void RegisterTypeForAjax(Type type)
        {
            var page = HttpContext.Current == null ? null : HttpContext.Current.Handler as Page;
            if (page == null)
            {
                return;
            }
            page.ClientScript.RegisterClientScriptInclude(typeof(Utility), type.FullName, GetUrl(type));
        }

        /// <summary>The handler URL of a type: ~/ajaxpro/Namespace.Type,Assembly.ashx</summary>
        public static string GetUrl(Type type)
        {
            return VirtualPathUtility.ToAbsolute("~/ajaxpro/" + type.FullName + "," + type.Assembly.GetName().Name + ".ashx");
        }
    }
}
