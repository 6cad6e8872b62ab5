using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BelleRio;
using Xunit;

// Windows Forms under Mono is not thread safe, and the program keeps its settings in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelleRio.Tests
{
    /// <summary>
    /// The pieces the tests share: the shipped localization folder, a scratch folder that is the
    /// current directory (where the program keeps config.alc), the main window built as
    /// Program.Main builds it, and calls to its private handlers.
    /// </summary>
    static class Support
    {
        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "BelleRio.slnx"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public static string LocalizationFolder
        {
            get { return Path.Combine(Root, "BelleRio", "Localization"); }
        }

        public static string ScratchFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bellerio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            return dir;
        }

        public static mainForm MainWindow(string file = "")
        {
            ScratchFolder();
            return new mainForm(file, LocalizationFolder);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
}
