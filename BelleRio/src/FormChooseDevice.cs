using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BelleRio
{
    public partial class FormChooseDevice : Form
    {
        /// <summary>
        /// The caller reads the choice from this field. The ref argument is only read, never
        /// written back.
        /// </summary>
        public int m_deviceIndex = -1;
        public FormChooseDevice(List<string> driveList, ref int deviceIndex, string formName)
        {
            InitializeComponent();

            foreach (string sDrive in driveList)
            {
                listBox1.Items.Add(sDrive);
            }
            m_deviceIndex = deviceIndex;
            this.Text = formName;
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            m_deviceIndex = listBox1.SelectedIndex;
            this.Close();
        }

        private void FormChooseDevice_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user is cancelled while entries exist and nothing is selected, so the
            // dialog only closes once an entry is chosen.
            if (listBox1.SelectedIndex != -1)
                m_deviceIndex = listBox1.SelectedIndex;
            else if (e.CloseReason == CloseReason.UserClosing && listBox1.Items.Count > 0)
                e.Cancel = true;
        }

    }
}
