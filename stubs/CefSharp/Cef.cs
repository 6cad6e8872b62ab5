// Stand-in for CefSharp's Cef class and event arguments (see ChromiumWebBrowser.cs).
using System;

namespace CefSharp
{
    public static class Cef
    {
        /// <summary>Ends the browser process; the stand-in has none.</summary>
        public static void Shutdown()
        {
        }
    }

    public class ConsoleMessageEventArgs : EventArgs
    {
        public ConsoleMessageEventArgs(string message) { Message = message; }
        public string Message { get; private set; }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(string url) { Url = url; }
        public string Url { get; private set; }
    }
}
