/*
 * Shows five device pictures and records which one the user picks, either by clicking a picture or
 * by pressing Ctrl with a digit from 1 to 5 on the top row or the number pad. Each choice writes
 * m_typeDevice and then calls Close. The FormClosing handler refuses to close while the value is
 * still NONE, so the form stays open until a device is chosen. The caller reads the result through
 * TypeDevice.
 */
using System;
using System.Windows.Forms;

using BelleRio.Localization;

namespace BelleRio.DeviceVersion
{
    /// <summary>
    /// Values after ALTIS_V3 are implicit, so ALTIS_V4 is 4, ALTIS_GPS is 5 and ALTIS_MICRO is 6.
    /// Inserting a member among them shifts those numbers, while ALTIS_NANO stays 17.
    /// </summary>
    public enum DEVICE : int {
        NONE = -1,
        ALTIS_V3 = 3,
        ALTIS_V4,
        ALTIS_GPS,
        ALTIS_MICRO,
        ALTIS_NANO = 17
    };

    public partial class VersionAltDeviceForm : Form
    {
        private DEVICE m_typeDevice = DEVICE.NONE;
        
        public VersionAltDeviceForm(ref DEVICE typeDevice, ref Localizator loc)
        {
            InitializeComponent();

            // Runs after InitializeComponent so that the picture boxes and the form text already
            // exist when the localized text is applied.
            loc.UpdateTextInControls(this, true, true);

            // Only the incoming value is copied. Later choices stay in this field and are not
            // written back through the ref argument. A non-NONE value lets the form close at once
            // without a pick.
            m_typeDevice = typeDevice;
        }

        private void VersionAltDeviceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_typeDevice == DEVICE.NONE)
                e.Cancel = true;
        }

        private void pictureBoxAltisV3_Click(object sender, EventArgs e)
        {
            m_typeDevice = DEVICE.ALTIS_V3;
            Close();
        }

        private void pictureBoxAltisV4_Click(object sender, EventArgs e)
        {
            m_typeDevice = DEVICE.ALTIS_V4;
            Close();
        }

        private void pictureBoxAltisMicro_Click(object sender, EventArgs e)
        {
            m_typeDevice = DEVICE.ALTIS_MICRO;
            Close();
        }

        private void pictureBoxAltisNano_Click(object sender, EventArgs e)
        {
            m_typeDevice = DEVICE.ALTIS_NANO;
            Close();
        }

        private void pictureBoxAltisGPS_Click(object sender, EventArgs e)
        {
            m_typeDevice = DEVICE.ALTIS_GPS;
            Close();
        }

        public DEVICE TypeDevice
        {
            get { return m_typeDevice; }
            set { m_typeDevice = value; }
        }

        private void VersionAltDeviceForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Key order differs from enum order: Ctrl+3 selects ALTIS_MICRO (6) and Ctrl+4 selects
            // ALTIS_GPS (5). KeyCode holds one key, so at most one of these independent checks
            // matches per event.
            if (e.KeyCode == Keys.D1 && e.Control)
            {
                m_typeDevice = DEVICE.ALTIS_V3;
                Close();
            }
            if (e.KeyCode == Keys.NumPad1 && e.Control)
            {
                m_typeDevice = DEVICE.ALTIS_V3;
                Close();
            }
            if (e.KeyCode == Keys.D2 && e.Control)
            {
                m_typeDevice = DEVICE.ALTIS_V4;
                Close();
            }
            if (e.KeyCode == Keys.NumPad2 && e.Control)
            {
                m_typeDevice = DEVICE.ALTIS_V4;
                Close();
            }
            if (e.KeyCode == Keys.D3 && e.Control)
            {
                m_typeDevice = DEVICE.ALTIS_MICRO;
                Close();
            }
            if (e.KeyCode == Keys.NumPad3 && e.Control)
            {
                m_typeDevice = DEVICE.ALTIS_MICRO;
                Close();
            }
            if (e.KeyCode == Keys.D4 && e.Control)
            {
                m_typeDevice = DEVICE.ALTIS_GPS;
                Close();
            }
            if (e.KeyCode == Keys.NumPad4 && e.Control)
            {
                m_typeDevice = DEVICE.ALTIS_GPS;
                Close();
            }
            if (e.KeyCode == Keys.D5 && e.Control)
            {
                m_typeDevice = DEVICE.ALTIS_NANO;
                Close();
            }
            if (e.KeyCode == Keys.NumPad5 && e.Control)
            {
                m_typeDevice = DEVICE.ALTIS_NANO;
                Close();
            }
        }
    }
}
