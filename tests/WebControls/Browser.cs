/*
 * Starts a headless chromium with a throwaway profile, finds the DevTools WebSocket of its first
 * page, and drives that page over this one socket. Send is the single channel: each command gets a
 * fresh id, and Send blocks until the reply with that id arrives. Eval, WaitFor, Go, Mouse and
 * Type are all built on Send, so commands are issued one after another. Dispose kills the process
 * and removes the profile folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;

namespace IXVIVEX.Tests.WebControls
{
    /// <summary>Headless Debian chromium driven over its DevTools protocol.</summary>
    public sealed class Browser : IDisposable
    {
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer();
        readonly Process process;
        readonly ClientWebSocket socket = new ClientWebSocket();
        /// <summary>
        /// A fresh temporary folder per instance, so two browsers never share user data; chromium
        /// also writes its DevToolsActivePort file here.
        /// </summary>
        readonly string profile = Path.Combine(Path.GetTempPath(), "ixvivex-chromium-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Id of the last command sent; it is incremented before each send, so the first command
        /// has id 1.
        /// </summary>
        int lastId;

        public Browser()
        {
            Directory.CreateDirectory(profile);
            // Port 0 lets chromium choose a free debugging port and report it in the profile's
            // DevToolsActivePort file; the about:blank page is the one that gets driven.
            process = Process.Start(new ProcessStartInfo("chromium", "--headless --no-sandbox --disable-gpu --disable-background-networking " +
                "--remote-debugging-port=0 --user-data-dir=" + profile + " about:blank") { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is redirected and read asynchronously, and each line is thrown away
            // by this empty handler.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            string portFile = Path.Combine(profile, "DevToolsActivePort");
            // Polls every 100 ms, at most 150 times, giving chromium about 15 s to write the port
            // file.
            for (int i = 0; i < 150 && !File.Exists(portFile); i++) Thread.Sleep(100);
            // The first line of the port file is the port number.
            string port = File.ReadAllLines(portFile)[0];
            string list = new WebClient().DownloadString("http://127.0.0.1:" + port + "/json/list");
            // Takes the first target of type page and captures its webSocketDebuggerUrl; the
            // pattern expects the list's "key": "value" spacing, with type appearing before the
            // URL inside the same object.
            string url = Regex.Match(list, "\"type\": \"page\",[^}]*?\"webSocketDebuggerUrl\": \"([^\"]+)\"").Groups[1].Value;
            socket.ConnectAsync(new Uri(url), CancellationToken.None).Wait();
        }

        public Dictionary<string, object> Send(string method, object parameters = null)
        {
            // Replies are matched on this id, so each call only accepts the answer to its own
            // command.
            int id = ++lastId;
            byte[] message = Encoding.UTF8.GetBytes(Json.Serialize(new { id, method, @params = parameters ?? new { } }));
            socket.SendAsync(new ArraySegment<byte>(message), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            // A 64 KiB buffer is reused for every read; a longer message arrives in several parts,
            // which are appended to the stream until EndOfMessage.
            var buffer = new byte[1 << 16];
            while (true)
            {
                var text = new MemoryStream();
                WebSocketReceiveResult part;
                do
                {
                    part = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                    text.Write(buffer, 0, part.Count);
                } while (!part.EndOfMessage);
                var reply = Json.Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(text.ToArray()));
                // Events carry no id, and replies with another id are not for this call; both are
                // read and dropped, and the loop goes on.
                if (reply.ContainsKey("id") && (int)reply["id"] == id)
                {
                    // A protocol error becomes an InvalidOperationException holding the error as
                    // JSON; WaitFor depends on this exception type.
                    if (reply.ContainsKey("error")) throw new InvalidOperationException(Json.Serialize(reply["error"]));
                    return (Dictionary<string, object>)reply["result"];
                }
            }
        }

        /// <summary>Value of a script expression (promises awaited).</summary>
        public object Eval(string script)
        {
            // returnByValue makes the result a JSON copy of the value rather than a remote object
            // handle; awaitPromise makes the reply wait until a returned promise settles.
            var result = Send("Runtime.evaluate", new { expression = script, returnByValue = true, awaitPromise = true });
            // A script that throws is not a protocol error: it comes back as exceptionDetails and
            // is raised here as the same exception type.
            if (result.ContainsKey("exceptionDetails")) throw new InvalidOperationException(Json.Serialize(result["exceptionDetails"]));
            var value = (Dictionary<string, object>)result["result"];
            // A result without a value field, such as undefined, gives null.
            return value.ContainsKey("value") ? value["value"] : null;
        }

        /// <summary>Waits until the script expression is true (the page may still be loading); returns false after 10 s.</summary>
        public bool WaitFor(string script)
        {
            for (int i = 0; i < 100; i++)
            {
                // Wrapping the script in !!( ) turns any truthy value into true. At most 100 tries
                // 100 ms apart give about 10 s plus the time spent evaluating.
                try { if (Eval("!!(" + script + ")") is bool b && b) return true; }
                catch (InvalidOperationException) { } // the page is between two documents
                Thread.Sleep(100);
            }
            return false;
        }

        public void Go(string url)
        {
            // Waits for the current document to finish loading first, so the marker below is set
            // on that document.
            WaitFor("document.readyState == 'complete'");
            // The marker lives on the current window object only, and a newly loaded document does
            // not have it.
            Eval("window.left = true");
            Send("Page.navigate", new { url });
            // This succeeds only once the marked document has been replaced and the new one is
            // fully loaded.
            WaitFor("!window.left && document.readyState == 'complete'");
        }

        /// <summary>Moves the mouse to the middle of the element, and clicks it unless only hovering.</summary>
        public void Mouse(string selector, bool click = true)
        {
            // Computes the centre of the element's bounding box in viewport coordinates. For
            // example, left 10, width 100, top 20, height 30 gives (60, 35). The selector sits
            // inside a double-quoted script string, and a missing element makes the script throw.
            var box = (Dictionary<string, object>)Eval("(function(r){return {x:r.left+r.width/2,y:r.top+r.height/2};})(document.querySelector(\"" + selector + "\").getBoundingClientRect())");
            double x = Convert.ToDouble(box["x"]), y = Convert.ToDouble(box["y"]);
            // The pointer is moved first even when clicking, so hover handlers run before the
            // press.
            Send("Input.dispatchMouseEvent", new { type = "mouseMoved", x, y });
            if (!click) return;
            // One press and one release, both left button with clickCount 1, make a single click
            // at the same point.
            Send("Input.dispatchMouseEvent", new { type = "mousePressed", x, y, button = "left", clickCount = 1 });
            Send("Input.dispatchMouseEvent", new { type = "mouseReleased", x, y, button = "left", clickCount = 1 });
        }

        /// <summary>Types each character as a key press into the focused element.</summary>
        public void Type(string text)
        {
            foreach (char c in text)
            {
                // The text field makes keyDown insert the character; keyUp needs only the key.
                Send("Input.dispatchKeyEvent", new { type = "keyDown", key = c.ToString(), text = c.ToString() });
                Send("Input.dispatchKeyEvent", new { type = "keyUp", key = c.ToString() });
            }
        }

        public void Dispose()
        {
            // Kills chromium if it is still running and waits up to 5 s for it to exit;
            // InvalidOperationException is swallowed.
            try { if (!process.HasExited) process.Kill(); process.WaitForExit(5000); } catch (InvalidOperationException) { }
            // Deleting the profile can fail with IOException while files are still in use; the
            // folder is then left behind.
            try { Directory.Delete(profile, true); } catch (IOException) { }
        }
    }
}
