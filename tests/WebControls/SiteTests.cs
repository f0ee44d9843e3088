/*
 * Sets up the sample site on a free loopback port with one browser, and tests its controls two
 * ways. Site runs run.sh, shared by the test classes that use it as a fixture, and Dispose closes
 * the browser and stops the site. TextControlTests renders controls on a bare Page and calls
 * protected view-state methods by reflection. SiteTests loads Default.aspx in the shared browser
 * before each test and drives the controls with real mouse and key events.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Web.UI;
using IXVIVEX.Web.Controls;
using Xunit;

namespace IXVIVEX.Tests.WebControls
{
    /// <summary>The sample site (examples/WebSite/run.sh, nginx + fastcgi-mono-server4) on a free loopback port, and a browser.</summary>
    public sealed class Site : IDisposable
    {
        public readonly string Url;
        public readonly Browser Browser;
        readonly string port;

        public Site()
        {
            // Binding to port 0 makes the system pick a free port; the listener is stopped right
            // away, so the site can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            // Starts the site; run.sh reads the port from SITE_PORT.
            Run("");
            Browser = new Browser();
        }

        void Run(string argument)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "IXVIVEX.sln"))) dir = Path.GetDirectoryName(dir);
            var start = new ProcessStartInfo("bash", Path.Combine(dir, "examples/WebSite/run.sh") + " " + argument) { UseShellExecute = false };
            start.EnvironmentVariables["SITE_PORT"] = port;
            using (var process = Process.Start(start))
            {
                process.WaitForExit();
                // A non-zero exit from run.sh fails the fixture, so no test runs against a site
                // that did not start.
                if (process.ExitCode != 0) throw new InvalidOperationException("run.sh " + argument + " failed");
            }
        }

        public void Dispose()
        {
            // The browser is closed before the site is stopped.
            Browser.Dispose();
            Run("stop");
        }
    }

    /// <summary>The sample site's text controls rendered on a bare page, without the site.</summary>
    public class TextControlTests
    {
        static string Render(Control control)
        {
            // The control is given a parent Page before it renders; event validation is turned off
            // for that page.
            new Page { EnableEventValidation = false }.Controls.Add(control);
            var text = new StringWriter();
            control.RenderControl(new HtmlTextWriter(text));
            return text.ToString();
        }

        static object Call(Control control, string method, params object[] arguments) =>
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, arguments);

        [Fact]
        public void HiddenTextControlsWriteNothing()
        {
            var controls = new System.Web.UI.WebControls.WebControl[] { new Label { Compulsory = true }, new HyperLink { Compulsory = true },
                new LinkButton { Compulsory = true }, new TextBox { Compulsory = true }, new AutoDescription() };
            foreach (var control in controls)
            {
                // Each control is hidden, including the ones marked Compulsory, and must then
                // render no markup at all.
                control.Visible = false;
                Assert.Equal("", Render(control));
            }
        }

        [Fact]
        public void ImeModeSetInCodeOutlastsThePostBack()
        {
            // the first request sets the mode in code; the postback builds the box anew from the markup and the view state
            var first = new TextBox();
            // View state is tracked before ImeMode is set, so the change is part of what
            // SaveViewState returns.
            Call(first, "TrackViewState");
            first.ImeMode = ImeMode.Integer;
            var posted = new TextBox();
            // The second box gets only the saved view state, as a postback would.
            Call(posted, "LoadViewState", Call(first, "SaveViewState"));
            posted.Text = "1,234,567";
            // With the integer mode restored, the commas are dropped from the text.
            Assert.Equal("1234567", posted.Text);
            Assert.Contains("class=\"bn_TextBox r ime-disabled\"", Render(posted));
        }
    }

    public class SiteTests : IClassFixture<Site>
    {
        readonly Browser browser;

        public SiteTests(Site site)
        {
            browser = site.Browser;
            // Each test gets a new instance, so every test starts on a freshly loaded
            // Default.aspx.
            browser.Go(site.Url + "Default.aspx");
        }

        string Text(string selector) => (string)browser.Eval("$(\"" + selector + "\").text()");

        [Fact]
        public void TextBoxIntegerAddsCommasRefusesLettersAndPostsThePlainNumber()
        {
            browser.Mouse("#Amount");
            // The letters are refused, and 1234567 is shown with commas as 1,234,567.
            browser.Type("12ab34567");
            Assert.Equal("1,234,567", browser.Eval("$('#Amount').val()"));
            browser.Mouse("#TestButton");
            // A real click on TestButton posts the page; the wait ends once the server writes the
            // value into #Posted.
            Assert.True(browser.WaitFor("$('#Posted').text() != ''"));
            Assert.Equal("1234567", Text("#Posted"));
            // The field still shows the formatted value after the postback.
            Assert.Equal("1,234,567", browser.Eval("$('#Amount').val()"));
        }

        [Fact]
        public void TreeViewMenuShowsNodesExpandsParentsAndLinks()
        {
            Assert.True(browser.WaitFor("$('#Tree a').length == 4"));
            Assert.Equal("Pages,Home", browser.Eval("$('#Tree > ul > li > div > a').map(function(){return $(this).text();}).get().join()"));
            // The child node Messages stays hidden until its parent's toggle is clicked.
            Assert.False((bool)browser.Eval("$('#Tree a:contains(Messages)').is(':visible')"));
            browser.Mouse("#Tree .bn-tvm-toggle");
            Assert.True((bool)browser.Eval("$('#Tree a:contains(Messages)').is(':visible')"));
            browser.Mouse("#Tree a[title='message box and notification bar']");
            // Clicking the Messages link goes to /Messages.aspx.
            Assert.True(browser.WaitFor("location.pathname == '/Messages.aspx'"));
        }

        [Fact]
        public void TextControlsShowTheirImagesAndTheHelpMessage()
        {
            // All four images of the three containers must be served with status 200.
            Assert.Equal("200,200,200,200", browser.Eval("Promise.all($('#AmountLabel_Container img, #Link_Container img, #Post_Container img').map(function(){return fetch(this.src).then(function(r){return r.status;});}).get()).then(function(s){return s.join();})"));
            // naturalWidth above zero means each image was actually decoded.
            Assert.True((bool)browser.Eval("$('#AmountLabel_Container img').get().every(function(i){return i.naturalWidth > 0;})"));
            // Hovers over the help mark without clicking; the tooltip should show the help
            // message.
            browser.Mouse("#AmountLabel_Container .bn_LabelHelp", click: false);
            Assert.True(browser.WaitFor("$('.bn_LabelTooltip:visible').text() == 'Whole numbers only'"));
        }

        [Fact]
        public void RadioButtonListAndAutoDescriptionReact()
        {
            Assert.Equal("Card", Text("#Choice label.checked"));
            // Clicking the second item's label moves the checked class from Card to Cash.
            browser.Mouse("label[for=Choice_1]");
            Assert.Equal("Cash", Text("#Choice label.checked"));

            Assert.False((bool)browser.Eval("$('#IXVIVEX_AutoDescription_Question_Words').is(':visible')"));
            browser.Mouse("#Words");
            // Input.insertText puts the whole text in at once, as committed text, instead of
            // sending it key by key as Type does.
            browser.Send("Input.insertText", new { text = "3억" });
            Assert.True(browser.WaitFor("$('#IXVIVEX_AutoDescription_Answer_Words').is(':visible')"));
            // The question shows the unit character and the answer shows 100,000,000.
            Assert.Equal("억", Text("#IXVIVEX_AutoDescription_Question_Words_Inner"));
            Assert.Equal("100,000,000", Text("#IXVIVEX_AutoDescription_Answer_Words_Inner"));
        }
    }
}
