// Stand-in for AjaxPro's [AjaxMethod] (written from its callers): marks a public method that the
// client proxy of its type may call through AjaxHandlerFactory.
using System;

namespace AjaxPro
{
    /// <summary>The session state an Ajax method needs.</summary>
    public enum HttpSessionStateRequirement
    {
        None,
        ReadWrite
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public AjaxMethodAttribute() : this(HttpSessionStateRequirement.None)
        {
        }

        public AjaxMethodAttribute(HttpSessionStateRequirement requireSessionState)
        {
            RequireSessionState = requireSessionState;
        }

        public HttpSessionStateRequirement RequireSessionState { get; private set; }
    }
}
