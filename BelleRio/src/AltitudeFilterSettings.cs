using System;
using System.Windows.Forms;
using BelleRio.Localization;

namespace BelleRio
{
    /// <summary>
    /// Class for creation and control of setting altitude filter value form
    /// </summary>
    public partial class AltitudeFilterSettings : Form
    {
        private Int32 m_altitudeFilterValue;
        private Localizator m_loc = null;
        private Int32 m_actualRecordIndex;
        private Object m_parent = null;
        /// <summary>
        /// Public constructor for AltitudeFilterSettings class
        /// </summary>
        /// <param name="loc">(pointer reference) Object of localizator</param>
        /// <param name="altitudeFilterValue">Default Altitude Filter Value</param>
        /// <param name="actualRecordIndex">Index of actual record in record container</param>
        /// <param name="parent">Object of main form</param>
        public AltitudeFilterSettings(ref Localization.Localizator loc,Int32 altitudeFilterValue,Int32 actualRecordIndex,Object parent)
        {
            InitializeComponent();
            m_parent=parent;
            m_loc=loc;
            m_actualRecordIndex = actualRecordIndex;
            
            //set altitude filter value
            m_altitudeFilterValue=altitudeFilterValue;
            // Clamp to the track bar's range before handing the value to the track bar.
            if(m_altitudeFilterValue<trackBarAltitudeFilterValue.Minimum) m_altitudeFilterValue=trackBarAltitudeFilterValue.Minimum;
            if(m_altitudeFilterValue>trackBarAltitudeFilterValue.Maximum) m_altitudeFilterValue=trackBarAltitudeFilterValue.Maximum;
            // If this differs from the track bar's current value, ValueChanged fires here, so
            // opening the form already applies the filter and saves it to the settings.
            trackBarAltitudeFilterValue.Value=m_altitudeFilterValue;

            //update text according to actual language
            UpdateText();
        }

        /// <summary>
        /// Method for fill texts by language form resources
        /// </summary>
        private void UpdateText()
        {
            // The title is set after the controls are localized so that it ends with the current
            // value.
            m_loc.UpdateTextInControls(this,true,false);
            Text=m_loc.GetLocalizedText("Altitude filter value : ",true)+m_altitudeFilterValue.ToString();
        }

        /// <summary>
        /// Event for filter value change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackBarAltitudeFilterValue_ValueChanged(object sender, EventArgs e)
        {
            m_altitudeFilterValue = trackBarAltitudeFilterValue.Value;
            // Every tick is saved to the shared settings at once, and closing the form does not
            // undo it.
            ConfigFile.SettingsContainer.altitudeFilterValue = m_altitudeFilterValue;
            Text = m_loc.GetLocalizedText("Altitude filter value : ", true) + m_altitudeFilterValue.ToString();
            // With no selected record, only the setting changes. GPS devices use GPS_Record, and
            // any other device uses GarroVio.FlightRecord.
            if (m_actualRecordIndex >= 0)
            {
                if (((mainForm)m_parent).DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    ((GPS_Record)((mainForm)m_parent).CurrentRecords[m_actualRecordIndex]).RecalculateAltitude(m_altitudeFilterValue);
                }
                else
                {
                    ((GarroVio.FlightRecord)((mainForm)m_parent).CurrentRecords[m_actualRecordIndex]).RecalculateAltitude(m_altitudeFilterValue);
                }
                ((mainForm)m_parent).UpdateGraph();
                ((mainForm)m_parent).UpdateFlightProperties();
            }
        }
        /// <summary>
        /// Event forr KeyDown if Escape was pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AltitudeFilterSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape) Close();
        }
        /// <summary>
        /// Altitude filter value getter
        /// </summary>
        public Int32 AltitudeFilterValue
        {
            // Holds the last value chosen on the track bar, or the clamped start value if it never
            // moved.
            get
            {
                return m_altitudeFilterValue;
            }
        }
    }
}
