using System;
using System.Drawing;
using System.Windows.Forms;
using BelleRio.Localization;

namespace BelleRio
{
    /// <summary>
    /// Shows the downloaded advertisement page in a browser of the size the advertisement XML
    /// gives. The check box lets the user hide this advertisement version for good.
    /// </summary>
    public partial class AdForm : Form
    {
        private Localizator m_loc = null;
        private mainForm m_parent = null;

        /// <summary>
        /// Public constructor for AdForm class
        /// </summary>
        /// <param name="loc">(pointer reference) Object of localizator</param>
        /// <param name="parent">Object of main form</param>
        /// <param name="index">Address of the advertisement page: its URL when the check was online,
        /// else the local file in the Ad folder</param>
        /// <param name="width">Width of the page in pixels</param>
        /// <param name="height">Height of the page in pixels</param>
        public AdForm(ref Localization.Localizator loc, mainForm parent, string index, int width, int height)
        {
            InitializeComponent();
            m_loc = loc;
            m_parent = parent;
            m_loc.UpdateTextInControls(this, true, true);

            // The check box sits under the page; the form sizes itself around both.
            webBrowserAd.Size = new Size(width, height);
            checkBoxNotShowAgain.Location = new Point(checkBoxNotShowAgain.Location.X, height + 6);
            webBrowserAd.Navigate(index);
        }

        /// <summary>
        /// Tells the main form whether this advertisement version is to be shown again.
        /// </summary>
        private void AdForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_parent.changeAdShowOptions(checkBoxNotShowAgain.Checked);
        }
    }
}
