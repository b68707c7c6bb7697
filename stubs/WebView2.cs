// Stand-in for the WebView2 browser runtime (the Edge engine, Windows only) and its WinForms control,
// used where the program is not built on Windows. It keeps the real names and only the members that
// the form uses. It reads documents with WebClient but renders nothing and runs no JavaScript: script
// and zoom are written to standard output instead. Like the real runtime it starts a browser process
// named msedgewebview2 (here a copy of /bin/cat waiting on its input) for the audio stand-in to find.
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        double zoomFactor = 1;
        Process browser;

        public bool AllowExternalDrop { get; set; }

        public object CreationProperties { get; set; }

        public Color DefaultBackgroundColor
        {
            get => BackColor;
            set => BackColor = value;
        }

        public CoreWebView2 CoreWebView2 { get; private set; }

        public double ZoomFactor
        {
            get => zoomFactor;
            set
            {
                zoomFactor = value;
                Console.WriteLine("WebView2 stand-in: ZoomFactor " + value);
            }
        }

        public Task EnsureCoreWebView2Async(object environment = null, object controllerOptions = null)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2(this);
                var program = Path.Combine(Path.GetTempPath(), "msedgewebview2");
                if (!File.Exists(program))
                {
                    File.Copy("/bin/cat", program);
                }
                browser = Process.Start(new ProcessStartInfo(program) { UseShellExecute = false, RedirectStandardInput = true });
            }
            return Task.CompletedTask;
        }

        public Task<string> ExecuteScriptAsync(string script)
        {
            Console.WriteLine("WebView2 stand-in: ExecuteScriptAsync " + script.Replace("\r", "").Replace("\n", " ").Trim());
            return Task.FromResult("null");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && browser != null)
            {
                browser.Kill();
                browser.WaitForExit();
                browser.Dispose();
                browser = null;
            }
            base.Dispose(disposing);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        readonly Control owner;

        internal CoreWebView2(Control owner)
        {
            this.owner = owner;
        }

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public string Source { get; private set; } = "about:blank";

        public string DocumentTitle { get; private set; } = "";

        public void Navigate(string uri)
        {
            // Like the real one, an address that is not an absolute URI is refused here.
            var address = new Uri(uri, UriKind.Absolute);
            Source = address.AbsoluteUri;
            Task.Run(() =>
            {
                string title = address.AbsoluteUri;
                bool success = false;
                try
                {
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    {
                        var match = Regex.Match(client.DownloadString(address), @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        if (match.Success)
                        {
                            title = WebUtility.HtmlDecode(match.Groups[1].Value).Trim();
                        }
                        success = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("WebView2 stand-in: " + address + " could not be read: " + ex.Message);
                }
                owner.BeginInvoke(new Action(() =>
                {
                    DocumentTitle = title;
                    NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(success));
                }));
            });
        }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2NavigationCompletedEventArgs(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
    }
}
