/*
 * Builds a throwaway site folder with the test assemblies in bin and a generated web.config, then
 * hosts TestSite in an ASP.NET application domain for that folder. Site returns the proxy, and Run
 * executes a body in the hosted domain with a fake worker request as HttpContext.Current. That
 * request records headers and body bytes into a serializable Response, which is copied back to the
 * caller together with the body's string result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;
using IXVIVEX.Common.Encryption;

namespace IXVIVEX.Tests.Web
{
    /// <summary>
    /// A site of the tests' own: a folder with bin/ (this test's assemblies) and a web.config with
    /// the IXVIVEX section, hosted in its own ASP.NET application domain as a web server hosts a
    /// site. <see cref="Run"/> runs a body there with an HttpContext for one request.
    /// </summary>
    public sealed class TestSite : MarshalByRefObject
    {
        /// <summary>
        /// This 24-character key both encrypts the NamedEncrypted connection string and is written
        /// as the site's TripleDES key, so the site can decrypt it.
        /// </summary>
        public const string TripleDESKey = "IXVIVEX-Web-TripleDES-24";
        /// <summary>
        /// The site is created once per test domain, on first use.
        /// </summary>
        private static readonly Lazy<TestSite> _site = new Lazy<TestSite>(Create);
        public static TestSite Site { get { return _site.Value; } }

        /// <summary>
        /// Read through the proxy, this is evaluated in the hosted domain and gives the site
        /// folder.
        /// </summary>
        public string Root { get { return HttpRuntime.AppDomainAppPath; } }

        private static TestSite Create()
        {
            // A GUID in the folder name keeps parallel or leftover runs apart.
            string root = Path.Combine(Path.GetTempPath(), "ixvivex-web-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            Directory.CreateDirectory(Path.Combine(root, "Upload"));
            // The hosted domain loads assemblies from the site's bin, so every test DLL is copied
            // there.
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(dll, Path.Combine(root, "bin", Path.GetFileName(dll)));
            string db = Path.Combine(root, "tests.db");
            File.WriteAllText(Path.Combine(root, "web.config"),
@"<?xml version=""1.0""?>
<configuration>
  <configSections>
    <section name=""ixvivex"" type=""IXVIVEX.Common.Configuration.Settings, IXVIVEX.Common"" />
  </configSections>
  <ixvivex>
    <connections>
      <add name=""Default"" connectionString=""Data Source=" + db + @""" providerName=""SQLite"" />
      <add name=""Named"" connectionString=""Data Source=" + db + @".named"" providerName=""SQLite"" />
      <add name=""NamedEncrypted"" connectionString=""" + DES.GetEncryptTripleDES("Data Source=" + db + ".named", TripleDESKey) + @""" providerName=""SQLite"" encryption=""true"" />
    </connections>
    <cryptography>
      <add type=""DES"" value=""IXVIVEX8"" />
      <add type=""TripleDES"" value=""" + TripleDESKey + @""" />
    </cryptography>
    <fileUpload uploadDirectory=""~/Upload"" allowedFileTypes=""txt,png"" />
  </ixvivex>
  <appSettings>
    <add key=""DnsServer"" value=""" + IXVIVEX.Tests.Net.LoopbackMail.DnsAddress + @""" />
  </appSettings>
</configuration>");
            // Deletes the folder when the domain unloads or the process exits; an IOException, for
            // example from a file still in use, is ignored.
            EventHandler delete = (s, e) => { try { Directory.Delete(root, true); } catch (IOException) { } };
            AppDomain.CurrentDomain.DomainUnload += delete;
            AppDomain.CurrentDomain.ProcessExit += delete;
            // Creates TestSite inside the new application domain and returns a proxy to it, which
            // is why the class derives from MarshalByRefObject.
            return (TestSite)ApplicationHost.CreateApplicationHost(typeof(TestSite), "/", root);
        }

        /// <summary>
        /// Runs Body in the site with a request for Page (a POST of Body bytes when given) as
        /// HttpContext.Current; gives back what Body returns and the response's headers and bytes.
        /// </summary>
        public Response Run(Func<string> Body, string Page = "Default.aspx", string ContentType = null, byte[] PostBody = null)
        {
            var request = new Request(Page, ContentType, PostBody);
            // The body reads HttpContext.Current, so the context is set for exactly this call.
            HttpContext.Current = new HttpContext(request) { ApplicationInstance = new HttpApplication() };
            try
            {
                request.Result.Value = Body();
                return request.Result;
            }
            catch (Exception ex)
            {
                // Rethrows as InvalidOperationException carrying the original's full text,
                // including its stack trace.
                throw new InvalidOperationException(ex.ToString());
            }
            finally
            {
                // Clearing the context keeps a later Run on the same thread from seeing this
                // request.
                HttpContext.Current = null;
            }
        }

        /// <summary>
        /// A null lease keeps the remoting proxy alive for the whole test run.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }

        /// <summary>
        /// Serializable, so the result is copied by value back to the calling domain.
        /// </summary>
        [Serializable]
        public sealed class Response
        {
            public string Value;
            public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public MemoryStream Output = new MemoryStream();
        }

        private sealed class Request : SimpleWorkerRequest
        {
            private readonly string _contentType;
            private readonly byte[] _body;
            public readonly Response Result = new Response();

            public Request(string Page, string ContentType, byte[] Body) : base(Page, "", TextWriter.Null)
            {
                _contentType = ContentType;
                _body = Body;
            }

            /// <summary>
            /// Any given body makes the request a POST.
            /// </summary>
            public override string GetHttpVerbName() { return _body == null ? "GET" : "POST"; }
            public override string GetKnownRequestHeader(int index)
            {
                // Content-Type and Content-Length are reported only for a POST; other headers use
                // the base request's values.
                if (_body != null && index == HeaderContentType) return _contentType;
                if (_body != null && index == HeaderContentLength) return _body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
            public override byte[] GetPreloadedEntityBody() { return _body; }
            /// <summary>
            /// Reporting the whole body as preloaded means ASP.NET reads it only from
            /// GetPreloadedEntityBody.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
            public override void SendKnownResponseHeader(int index, string value) { Result.Headers[GetKnownResponseHeaderName(index)] = value; }
            public override void SendUnknownResponseHeader(string name, string value) { Result.Headers[name] = value; }
            public override void SendResponseFromMemory(byte[] data, int length) { Result.Output.Write(data, 0, length); }
            public override void SendResponseFromFile(string filename, long offset, long length)
            {
                byte[] bytes = File.ReadAllBytes(filename);
                // A negative length means the rest of the file from offset: an 11-byte file at
                // offset 0 with length -1 writes all 11 bytes.
                Result.Output.Write(bytes, (int)offset, (int)(length < 0 ? bytes.Length - offset : length));
            }
        }
    }
}
