using System;
using System.Windows.Forms;
using BelleRio.Localization;

namespace BelleRio
{
    /// <summary>
    /// About box: the program name and version, and the newest version with its change log as
    /// the update check found them.
    /// </summary>
    public partial class AboutBox : Form
    {
        private Localizator m_loc = null;

        /// <summary>
        /// Public constructor for AboutBox class
        /// </summary>
        /// <param name="loc">Object of localizator</param>
        /// <param name="swVersion">Newest program version found by the update check, empty when none was found</param>
        /// <param name="swDesc">Change log of that version</param>
        public AboutBox(Localizator loc, string swVersion, string swDesc)
        {
            InitializeComponent();
            m_loc = loc;
            m_loc.UpdateTextInControls(this, true, true);

            // The version is written as major.minor.build, the same form the update check
            // compares.
            string[] version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');

            Text = m_loc.GetLocalizedText("About", true) + " " + Application.ProductName;
            labelProductName.Text = Application.ProductName;
            labelVersion.Text = m_loc.GetLocalizedText("Your version is: ", true) + version[0] + "." + version[1] + "." + version[2];

            // Without an answer from the update server there is no newest version to show.
            if (string.IsNullOrEmpty(swVersion))
            {
                labelNewestVersion.Visible = false;
                labelChangeLog.Visible = false;
                textBoxDescription.Visible = false;
            }
            else
            {
                labelNewestVersion.Text = m_loc.GetLocalizedText("Current version is: ", true) + swVersion;
                // The change log comes from XML with bare "\n" line ends, which a text box does
                // not break on.
                textBoxDescription.Text = swDesc.Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
        }
    }
}
