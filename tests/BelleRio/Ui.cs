using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BelleRio.Tests
{
    /// <summary>
    /// Answers the program's modal dialogs while an action runs: message boxes with Answer (their
    /// texts are kept in Messages), file dialogs with the next path of Files, and the program's
    /// own forms, by type name, with the actions in Forms (each form once).
    /// </summary>
    sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<string> Files = new Queue<string>();
        public DialogResult Answer = DialogResult.OK;
        public readonly Dictionary<string, Action<Form>> Forms = new Dictionary<string, Action<Form>>();
        readonly Timer m_timer = new Timer { Interval = 50 };
        readonly Dictionary<Form, DateTime> m_seen = new Dictionary<Form, DateTime>();

        public Ui(params string[] files)
        {
            foreach (string f in files) Files.Enqueue(f);
            m_timer.Tick += Tick;
            m_timer.Start();
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f) as string);
                    f.DialogResult = Answer;
                }
                else if (f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" && Files.Count > 0 && Settled(f))
                {
                    Find<ComboBox>(f).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Files.Dequeue();
                    Find<Button>(f).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                }
                else if (Forms.ContainsKey(f.GetType().Name) && f.Visible)
                {
                    Action<Form> handle = Forms[f.GetType().Name];
                    Forms.Remove(f.GetType().Name);
                    handle(f);
                }
            }
        }

        /// <summary>
        /// Mono's file dialog makes thumbnails of the pictures in its folder on a thread of its
        /// own, and closing it before that thread is done hangs; a second's wait lets it finish.
        /// </summary>
        bool Settled(Form f)
        {
            if (!m_seen.ContainsKey(f)) m_seen[f] = DateTime.Now;
            return DateTime.Now - m_seen[f] > TimeSpan.FromSeconds(1);
        }

        static IEnumerable<T> Find<T>(Control c) where T : Control
        {
            foreach (Control child in c.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (T t in Find<T>(child)) yield return t;
            }
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }
}
