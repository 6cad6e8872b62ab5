// Stand-in for CefSharp.WinForms.ChromiumWebBrowser (the Chromium embedded browser control).
// CefSharp is not served by any package registry here and an embedded browser is a whole
// renderer, so this control only keeps what it is asked to load and reports the load as ended;
// it draws the page's address and nothing of the page itself.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        // Raised by a page's console.log; the stand-in runs no page script.
#pragma warning disable 67
        public event EventHandler<ConsoleMessageEventArgs> ConsoleMessage;
#pragma warning restore 67
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public ChromiumWebBrowser() : this("about:blank") { }

        public ChromiumWebBrowser(string address)
        {
            Address = address;
            Dock = DockStyle.Fill;
        }

        /// <summary>The address of the page last loaded.</summary>
        public string Address { get; private set; }

        /// <summary>The HTML handed to the last LoadHtml call.</summary>
        public string Html { get; private set; }

        /// <summary>Serves html under url and loads it, as CefSharp does.</summary>
        public void LoadHtml(string html, string url)
        {
            Html = html;
            Load(url);
        }

        private void Load(string url)
        {
            Address = url;
            Invalidate();
            if (FrameLoadEnd != null)
            {
                FrameLoadEnd(this, new FrameLoadEndEventArgs(url));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(Address ?? "", Font, Brushes.Gray, 4, 4);
        }
    }
}
