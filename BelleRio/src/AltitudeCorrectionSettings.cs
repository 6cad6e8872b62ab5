/*
 * A dialog lets the user type an altitude offset in the configured display unit and converts it to
 * meters. It applies the offset to the record selected on the parent main form. After each apply
 * it asks that form to refresh its flight properties and web page. The unit label beside the input
 * follows the configured unit.
 */
using System;
using System.Windows.Forms;
using BelleRio.Localization;

namespace BelleRio
{
    public partial class AltitudeCorrectionSettings : Form
    {
        private Int32 m_altitudeFilterValue;
        private Localizator m_loc = null;
        private Int32 m_actualRecordIndex;
        private Object m_parent = null;
        private Int32 m_numValue;

        /// <summary>
        /// The parent must be the main form, because the handlers cast it to mainForm. A negative
        /// record index means no record is selected, and Apply then does nothing. m_loc is assigned
        /// before UpdateText runs, because UpdateText reads it.
        /// </summary>
        public AltitudeCorrectionSettings(ref Localization.Localizator loc, Int32 actualRecordIndex, Object parent)
        {
            InitializeComponent();
            m_parent = parent;
            m_loc = loc;
            m_numValue = 0;
            m_actualRecordIndex = actualRecordIndex;
            UpdateText();
        }

        /// <summary>
        /// Only meters, feet and yards have a label. Any other configured unit keeps the default
        /// "m".
        /// </summary>
        private void setUnit()
        {
            String strUnit = "m";
            //units 0= m, 1 = ft;
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                strUnit = "m";
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                strUnit = "ft";
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                strUnit = "yd";
            }
            labelAltUnit.Text = strUnit;
        }

        /// <summary>
        /// Method for fill texts by language form resources
        /// </summary>
        private void UpdateText()
        {
            Text = m_loc.GetLocalizedText("Altitude correction value", true);
            setUnit();
        }

        private void trackBarAltitudeFilterValue_ValueChanged(object sender, EventArgs e)
        {
            if (m_actualRecordIndex >= 0)
            {
                if (((mainForm)m_parent).DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    ((GPS_Record)((mainForm)m_parent).CurrentRecords[m_actualRecordIndex]).RecalculateAltitude(m_altitudeFilterValue);
                    ((GPS_Record)((mainForm)m_parent).CurrentRecords[m_actualRecordIndex]).Refresh_KML_HTML();
                    
                }
                ((mainForm)m_parent).UpdateFlightProperties();
                ((mainForm)m_parent).RefreshWebPage();
            }
        }
        private void AltitudeCorrectionSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape) Close();
        }

        /// <summary>
        /// Converts a value in the display unit to meters. For example, 10 ft gives 3.048 and 10 yd
        /// gives 9.144. A unit not listed here is returned unchanged.
        /// </summary>
        private double normValue(double value)
        {
            //units 0= m, 1 = ft;
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                return value;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                return value*0.3048;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                return value * 0.9144;
            }
            return value;
        }
        /// <summary>
        /// Only an ALTIS_GPS record gets its absolute altitude shifted and its KML/HTML rebuilt.
        /// For other device types, only the flight properties and web page are refreshed.
        /// </summary>
        private void buttonApplyCorrection_Click(object sender, EventArgs e)
        {
            if (m_actualRecordIndex >= 0)
            {
                if (((mainForm)m_parent).DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    ((GPS_Record)((mainForm)m_parent).CurrentRecords[m_actualRecordIndex]).RecalculateAbsAltitude(normValue((double)numericUpDownCorrection.Value));
                    ((GPS_Record)((mainForm)m_parent).CurrentRecords[m_actualRecordIndex]).Refresh_KML_HTML();
                    // The input goes back to 0 after each apply. Pressing Apply again therefore
                    // shifts by 0 until a new value is entered.
                    numericUpDownCorrection.Value = 0;
                }
                ((mainForm)m_parent).UpdateFlightProperties();
                ((mainForm)m_parent).RefreshWebPage();
            }
        }

        private void AltitudeCorrectionSettings_Load(object sender, EventArgs e)
        {

        }

        private void numericUpDownCorrection_ValueChanged(object sender, EventArgs e)
        {

        }
    }
    
}
