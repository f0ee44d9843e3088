// Stand-in for AjaxPro's handler (written from its callers). Registered in web.config for
// ajaxpro/*.ashx. GET answers the client proxy of the type named by the file name; POST calls the
// [AjaxMethod] named by the X-AjaxPro-Method header (or ?method=) and answers its result as JSON.
// Arguments come by parameter name from a JSON object body, or else from the posted form fields;
// the method may also read the request itself (form fields, files). A method that returns null
// writes its own answer (e.g. a file).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;

namespace AjaxPro
{
    public class AjaxHandlerFactory : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            string name = VirtualPathUtility.GetFileName(context.Request.FilePath);
            name = HttpUtility.UrlDecode(name.Substring(0, name.Length - ".ashx".Length));
            Type type = Type.GetType(name, false);
            if (type == null)
            {
                throw new HttpException(404, "Ajax type not found: " + name);
            }
            string methodName = context.Request.Headers["X-AjaxPro-Method"] ?? context.Request.QueryString["method"];
            if (methodName == null)
            {
                return new AjaxProxyHandler(type);
            }
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            var attribute = method == null ? null : (AjaxMethodAttribute)Attribute.GetCustomAttribute(method, typeof(AjaxMethodAttribute));
            if (attribute == null)
            {
                throw new HttpException(404, "Ajax method not found: " + methodName);
            }
            // A method that asks for read-only session state gets no session in this stub, unlike
            // AjaxPro, which gives it read-only session state.
            if (attribute.RequireSessionState == HttpSessionStateRequirement.ReadWrite)
            {
                return new AjaxSessionHandler(type, method);
            }
            return new AjaxMethodHandler(type, method);
        }

        public void ReleaseHandler(IHttpHandler handler)
        {
        }
    }

    /// <summary>Answers the client proxy script of a type.</summary>
    internal class AjaxProxyHandler : IHttpHandler
    {
        readonly Type type;

        public AjaxProxyHandler(Type type)
        {
            this.type = type;
        }

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            var js = new JavaScriptSerializer();
            var script = new StringBuilder();
            script.Append("if(!window.AjaxPro)window.AjaxPro={invoke:function(url,method,args,callback){");
            script.Append("var x=new XMLHttpRequest(),form=args.length==1&&args[0] instanceof FormData;");
            script.Append("x.open('POST',url,!!callback);x.setRequestHeader('X-AjaxPro-Method',method);");
            script.Append("if(!form)x.setRequestHeader('Content-Type','application/json; charset=utf-8');");
            script.Append("var done=function(){var r={request:x,value:null,error:null};");
            script.Append("try{var o=JSON.parse(x.responseText);if(x.status==200)r.value=o;else r.error=o;}catch(e){r.error={Message:x.statusText||'no answer'};}");
            script.Append("if(callback)callback(r);return r;};");
            script.Append("if(callback){x.onloadend=done;}");
            script.Append("x.send(form?args[0]:JSON.stringify(args.names?args.values:args));return callback?x:done();}};\n");
            string[] parts = type.FullName.Split('.');
            script.Append("(function(){var o=window;");
            foreach (string part in parts)
            {
                script.AppendFormat("o=o[{0}]=o[{0}]||{{}};", js.Serialize(part));
            }
            script.AppendFormat("var url={0};o.url=url;", js.Serialize(Utility.GetUrl(type)));
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => Attribute.IsDefined(m, typeof(AjaxMethodAttribute))))
            {
                // Name(arg1, ..., [callback]) or Name(formData, [callback])
                string names = js.Serialize(method.GetParameters().Select(p => p.Name).ToArray());
                script.AppendFormat("o[{0}]=function(){{var a=[].slice.call(arguments),n={1},cb=typeof a[a.length-1]=='function'?a.pop():null;", js.Serialize(method.Name), names);
                script.Append("if(a.length==1&&a[0] instanceof FormData)return AjaxPro.invoke(url,");
                script.AppendFormat("{0},a,cb);var v={{}};for(var i=0;i<n.length;i++)v[n[i]]=a[i];return AjaxPro.invoke(url,{0},{{names:true,values:v}},cb);}};", js.Serialize(method.Name));
            }
            script.Append("})();\n");
            context.Response.ContentType = "text/javascript";
            context.Response.Write(script.ToString());
        }
    }

    /// <summary>Calls one [AjaxMethod] method.</summary>
    internal class AjaxMethodHandler : IHttpHandler
    {
        readonly Type type;
        readonly MethodInfo method;

        public AjaxMethodHandler(Type type, MethodInfo method)
        {
            this.type = type;
            this.method = method;
        }

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            var js = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            var request = context.Request;
            Dictionary<string, object> values = null;
            if ((request.ContentType ?? "").StartsWith("application/json", StringComparison.OrdinalIgnoreCase))
            {
                string body = new System.IO.StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                values = string.IsNullOrWhiteSpace(body) ? null : js.Deserialize<Dictionary<string, object>>(body);
            }
            object result;
            try
            {
                object[] arguments = method.GetParameters().Select(p =>
                {
                    object value = null;
                    if (values != null)
                    {
                        values.TryGetValue(p.Name, out value);
                    }
                    else
                    {
                        value = request[p.Name];
                    }
                    return value == null ? null : js.ConvertToType(value, p.ParameterType);
                }).ToArray();
                object target = method.IsStatic ? null : Activator.CreateInstance(type);
                result = method.Invoke(target, arguments);
            }
            catch (Exception err)
            {
                Exception inner = err is TargetInvocationException && err.InnerException != null ? err.InnerException : err;
                context.Response.Clear();
                context.Response.StatusCode = 500;
                context.Response.ContentType = "application/json";
                context.Response.Write(js.Serialize(new { Message = inner.Message, Type = inner.GetType().FullName }));
                return;
            }
            if (result != null)
            {
                context.Response.ContentType = "application/json";
                context.Response.Write(js.Serialize(result));
            }
        }
    }

    /// <summary>A method that needs read-write session state.</summary>
    internal class AjaxSessionHandler : AjaxMethodHandler, IRequiresSessionState
    {
        public AjaxSessionHandler(Type type, MethodInfo method) : base(type, method)
        {
        }
    }
}
