// Stand-in for CefSharp's Cef class and event arguments (see ChromiumWebBrowser.cs).
using System;

namespace CefSharp
{
    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        public static bool Initialize()
        {
            IsInitialized = true;
            return true;
        }

        public static void Shutdown()
        {
            IsInitialized = false;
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
