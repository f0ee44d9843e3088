using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace IXVIVEX.Web
{
    /// <summary>
    /// Kind of a client resource registered in the page head.
    /// </summary>
    public enum ResourceType
    {
        JavaScript,
        Css
    }

    /// <summary>
    /// Registers embedded scripts and styles, or script text, in the head of a control's page.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// Links the embedded resource <paramref name="ResourceName"/> of the calling control's own
        /// assembly (the first type of its hierarchy whose assembly holds it) in the page head, once.
        /// </summary>
        public static void RegisterClientScriptResourceInHead(Control Control, string ResourceName, ResourceType Type, bool InsertFirst)
        {
            Type owner = Control.GetType();
            while (owner.BaseType != null && !owner.Assembly.GetManifestResourceNames().Contains(ResourceName))
            {
                owner = owner.BaseType;
            }
            string url = Control.Page.ClientScript.GetWebResourceUrl(owner, ResourceName);
            HtmlGenericControl element;
            if (Type == ResourceType.Css)
            {
                element = new HtmlGenericControl("link");
                element.Attributes["rel"] = "stylesheet";
                element.Attributes["type"] = "text/css";
                element.Attributes["href"] = url;
            }
            else
            {
                element = new HtmlGenericControl("script");
                element.Attributes["type"] = "text/javascript";
                element.Attributes["src"] = url;
            }
            AddToHead(Control, ResourceName, element, InsertFirst);
        }

        /// <summary>
        /// Puts the script text <paramref name="Script"/> in the page head under <paramref name="Key"/>, once.
        /// </summary>
        public static void RegisterClientScriptResourceInHead(Control Control, string Key, string Script, ResourceType Type, bool InsertFirst)
        {
            var element = new HtmlGenericControl(Type == ResourceType.Css ? "style" : "script");
            element.Attributes["type"] = Type == ResourceType.Css ? "text/css" : "text/javascript";
            element.InnerHtml = Script;
            AddToHead(Control, Key, element, InsertFirst);
        }

        private static void AddToHead(Control Control, string Key, HtmlGenericControl Element, bool InsertFirst)
        {
            Page page = Control.Page;
            string itemKey = "IXVIVEX.ResourceHelper:" + Key;
            if (page.Items.Contains(itemKey))
            {
                return;
            }
            page.Items[itemKey] = true;
            if (InsertFirst)
            {
                page.Header.Controls.AddAt(0, Element);
            }
            else
            {
                page.Header.Controls.Add(Element);
            }
        }
    }
}
