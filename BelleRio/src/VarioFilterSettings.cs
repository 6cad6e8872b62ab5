using System;
using System.Windows.Forms;
using BelleRio.Localization;

namespace BelleRio
{
    /// <summary>
    /// Class for creation and control of setting vario filter value form
    /// </summary>
    public partial class VarioFilterSettings : Form
    {
        private Int32 m_varioFilterValue;
        private Localizator m_loc = null;
        private Int32 m_actualRecordIndex;
        private Object m_parent = null;
        /// <summary>
        /// Public constructor for VarioFilterSettings class
        /// </summary>
        /// <param name="loc">(pointer reference) Object of localizator</param>
        /// <param name="varioFilterValue">Default Vario Filter Value</param>
        /// <param name="actualRecordIndex">Index of actual record in record container</param>
        /// <param name="parent">Object of main form</param>
        public VarioFilterSettings(ref Localization.Localizator loc,Int32 varioFilterValue,Int32 actualRecordIndex,Object parent)
        {
            InitializeComponent();
            m_parent=parent;
            m_loc=loc;
            m_actualRecordIndex = actualRecordIndex;

            //set vario filter value
            m_varioFilterValue=varioFilterValue;
            // Clamped to the track bar's range, which would throw on a value outside it.
            if(m_varioFilterValue<trackBarVarioFilterValue.Minimum) m_varioFilterValue=trackBarVarioFilterValue.Minimum;
            if(m_varioFilterValue>trackBarVarioFilterValue.Maximum) m_varioFilterValue=trackBarVarioFilterValue.Maximum;
            // If this differs from the track bar's current value, ValueChanged fires here, so
            // opening the form already applies the filter and saves it to the settings.
            trackBarVarioFilterValue.Value=m_varioFilterValue;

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
            Text=m_loc.GetLocalizedText("Vario filter value : ",true)+m_varioFilterValue.ToString();
        }

        /// <summary>
        /// Event for filter value change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackBarVarioFilterValue_ValueChanged(object sender, EventArgs e)
        {
            m_varioFilterValue = trackBarVarioFilterValue.Value;
            // Every tick is saved to the shared settings at once, and closing the form does not
            // undo it.
            ConfigFile.SettingsContainer.varioFilterValue = m_varioFilterValue;
            Text = m_loc.GetLocalizedText("Vario filter value : ", true) + m_varioFilterValue.ToString();
            // With no selected record, only the setting changes. GPS devices use GPS_Record, and
            // any other device uses GarroVio.FlightRecord.
            if (m_actualRecordIndex >= 0)
            {
                if (((mainForm)m_parent).DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    ((GPS_Record)((mainForm)m_parent).CurrentRecords[m_actualRecordIndex]).RecalculateVario(m_varioFilterValue);
                }
                else
                {
                    ((GarroVio.FlightRecord)((mainForm)m_parent).CurrentRecords[m_actualRecordIndex]).RecalculateVario(m_varioFilterValue);
                }
                ((mainForm)m_parent).UpdateGraph();
                ((mainForm)m_parent).UpdateFlightProperties();
            }
        }
        /// <summary>
        /// Event for KeyDown if Escape was pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VarioFilterSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape) Close();
        }
    }
}
