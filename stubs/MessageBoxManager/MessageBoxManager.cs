// Stand-in for MessageBoxManager, the snippet that relabels MessageBox buttons through a Windows
// hook. Mono has no such hooks, so the labels are kept but message boxes show their own.
namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        public static string Yes = "&Yes";
        public static string No = "&No";

        public static void Register() { }

        public static void Unregister() { }
    }
}
