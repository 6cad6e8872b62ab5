using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace BelleRio.Localization
{
    /// <summary>
    /// Translates the program's texts. Each language is a UTF-8 text file in the localization
    /// folder, named after the language in lower case (english.mb, slovak.mb, ...), with one
    /// "key=translation" a line. A key is the English text itself or the name of a control; a key
    /// with no translation comes back as it is.
    /// </summary>
    public class Localizator
    {
        private readonly string m_folder;
        private Dictionary<string, string> m_texts = new Dictionary<string, string>();
        private string m_actualLanguage = "English";

        /// <summary>
        /// The text a control had before it was first translated, and the text it was given last,
        /// so that a later language can translate it again.
        /// </summary>
        private readonly ConditionalWeakTable<object, string[]> m_originalTexts = new ConditionalWeakTable<object, string[]>();

        public Localizator(string folder)
        {
            m_folder = folder;
            SetLanguage(m_actualLanguage);
        }

        /// <summary>
        /// The language name as SetLanguage got it, e.g. "Slovak".
        /// </summary>
        public string ActualLanguage
        {
            get { return m_actualLanguage; }
        }

        /// <summary>
        /// Loads &lt;folder&gt;/&lt;language in lower case&gt;.mb over english.mb, which gives the
        /// English text of the keys that are control names. A missing file adds nothing.
        /// </summary>
        public void SetLanguage(string language)
        {
            m_actualLanguage = language;
            m_texts = new Dictionary<string, string>();
            ReadLanguageFile("english");
            ReadLanguageFile(language.ToLowerInvariant());
        }

        private void ReadLanguageFile(string name)
        {
            string file = Path.Combine(m_folder, name + ".mb");
            if (!File.Exists(file))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                {
                    m_texts[line.Substring(0, separator)] = line.Substring(separator + 1);
                }
            }
        }

        public string GetLocalizedText(string key)
        {
            return GetLocalizedText(key, true);
        }

        /// <summary>
        /// The second argument is kept from the callers' form; the translation is the same either
        /// way.
        /// </summary>
        public string GetLocalizedText(string key, bool useDefault)
        {
            string text;
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }
            return m_texts.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// Translates the texts of the control's children, and with withSelf its own text (a
        /// form's title) too; with recursive, the children's children as well, their menus and
        /// tool strips included. Boxes that hold the user's input, and web pages, keep their text.
        /// </summary>
        public void UpdateTextInControls(Control control, bool recursive, bool withSelf)
        {
            if (withSelf)
            {
                control.Text = Translate(control, control.Name, control.Text);
            }
            foreach (Control child in control.Controls)
            {
                if (!(child is TextBoxBase || child is UpDownBase || child is ComboBox || child is DateTimePicker || child is WebBrowserBase))
                {
                    child.Text = Translate(child, child.Name, child.Text);
                }
                if (child is ToolStrip)
                {
                    UpdateTextInMenu(((ToolStrip)child).Items, true);
                }
                if (child.ContextMenuStrip != null)
                {
                    UpdateTextInMenu(child.ContextMenuStrip.Items, true);
                }
                if (recursive)
                {
                    UpdateTextInControls(child, true, false);
                }
            }
        }

        /// <summary>
        /// Translates the items' texts and tool tips, and with recursive their drop-down items.
        /// </summary>
        public void UpdateTextInMenu(ToolStripItemCollection items, bool recursive)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = Translate(item, item.Name, item.Text);
                if (!string.IsNullOrEmpty(item.ToolTipText) && item.ToolTipText != item.Text)
                {
                    item.ToolTipText = GetLocalizedText(item.ToolTipText, true);
                }
                if (recursive && item is ToolStripDropDownItem)
                {
                    UpdateTextInMenu(((ToolStripDropDownItem)item).DropDownItems, true);
                }
            }
        }

        /// <summary>
        /// The translation of a control's text: by its name when the language names it, else by
        /// the text it had before any translation, unless the program has set a text of its own
        /// since.
        /// </summary>
        private string Translate(object owner, string name, string text)
        {
            string[] texts;
            if (!m_originalTexts.TryGetValue(owner, out texts) || texts[1] != text)
            {
                m_originalTexts.Remove(owner);
                texts = new[] { text, null };
                m_originalTexts.Add(owner, texts);
            }
            string translated;
            if (string.IsNullOrEmpty(name) || !m_texts.TryGetValue(name, out translated))
            {
                translated = GetLocalizedText(texts[0], true);
            }
            texts[1] = translated;
            return translated;
        }
    }
}
