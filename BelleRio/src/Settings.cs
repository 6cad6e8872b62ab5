using System;
using System.IO.Ports;
using System.Windows.Forms;
using BelleRio.Localization;

namespace BelleRio
{
    /// <summary>
    /// Dialog for the settings that no other screen sets: language, altitude and speed units, COM
    /// port of the serial device and map engine. OK stores them into ConfigFile's static settings,
    /// which are written to the config file when the program closes; Cancel changes nothing.
    /// </summary>
    public partial class Settings : Form
    {
        private Localizator m_loc = null;

        /// <summary>
        /// Public constructor for Settings class
        /// </summary>
        /// <param name="loc">(pointer reference) Object of localizator</param>
        public Settings(ref Localization.Localizator loc)
        {
            InitializeComponent();
            m_loc = loc;
            m_loc.UpdateTextInControls(this, true, true);

            // The language names are the ones SetLanguage and the Language line of the config
            // file take; the match ignores case, so "slovak" selects "Slovak".
            foreach (string language in comboBoxLanguage.Items)
            {
                if (string.Equals(language, m_loc.ActualLanguage, StringComparison.OrdinalIgnoreCase))
                    comboBoxLanguage.SelectedItem = language;
            }

            // The items follow the order of the enums, so an item's index is its enum value.
            comboBoxUnits.Items.Add(m_loc.GetLocalizedText("Meters", true));
            comboBoxUnits.Items.Add(m_loc.GetLocalizedText("Feet", true));
            comboBoxUnits.Items.Add(m_loc.GetLocalizedText("Yards", true));
            comboBoxUnits.SelectedIndex = (int)ConfigFile.SettingsContainer.units;

            comboBoxSpeedUnits.Items.Add("km/h");
            comboBoxSpeedUnits.Items.Add("mph");
            comboBoxSpeedUnits.SelectedIndex = (int)ConfigFile.SettingsContainer.speedUnits;

            // The stored port is shown even when it is not connected now.
            comboBoxComPort.Items.AddRange(SerialPort.GetPortNames());
            comboBoxComPort.Text = ConfigFile.SettingsContainer.comunicationPort;

            radioButtonGoogleEarth.Checked = ConfigFile.SettingsContainer.GE;
            radioButtonCesium.Checked = !ConfigFile.SettingsContainer.GE;
        }

        /// <summary>
        /// Stores the chosen values. The button's DialogResult closes the form with OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxLanguage.SelectedItem != null)
                m_loc.SetLanguage((string)comboBoxLanguage.SelectedItem);

            ConfigFile.SettingsContainer.units = (ConfigFile.Units)comboBoxUnits.SelectedIndex;
            ConfigFile.SettingsContainer.speedUnits = (ConfigFile.Speed_Units)comboBoxSpeedUnits.SelectedIndex;
            ConfigFile.SettingsContainer.comunicationPort = comboBoxComPort.Text;

            // The map browser is chosen when the program starts, so a new map engine is used only
            // after a restart.
            if (ConfigFile.SettingsContainer.GE != radioButtonGoogleEarth.Checked)
            {
                ConfigFile.SettingsContainer.GE = radioButtonGoogleEarth.Checked;
                MessageBox.Show(m_loc.GetLocalizedText("The map change takes effect after the application is restarted.", true),
                    m_loc.GetLocalizedText("Settings", true), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
