/*
 * A firmware warning box that closes only when the user presses the button showing a randomly
 * chosen number from 1 to 3. The numbers 1 to 3 are shuffled across the three buttons. A wrong
 * button does nothing, and FormClosing cancels every other attempt to close, including the title
 * bar close button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BelleRio.Localization;

namespace BelleRio
{
    public partial class FirmwareMessageBox : Form
    {
        bool m_closeFlag = false;
        private String m_actualButton = String.Empty;

        public FirmwareMessageBox(Localizator loc)
        {
            InitializeComponent();
            SetButtons();
            Random rnd = new Random();
            // The upper bound of Next is exclusive, so the target is 1, 2 or 3.
            m_actualButton = rnd.Next(1, 4).ToString();
            labelMessageText.Text = loc.GetLocalizedText("Please read firmware upgrade instructions carefully during upgrade process!", true) + "\n\r" + loc.GetLocalizedText("For continue press the button", true) + " " + m_actualButton;
        }
        /// <summary>
        /// Each pass picks a position still in the list, labels it j+1 and removes it, so every
        /// button gets a different number. For example, if j=0 picks "Middle", the middle button
        /// shows "1" and only Left and Right remain.
        /// </summary>
        private void SetButtons()
        {
            List<String> strButtons = new List<String>();
            strButtons.Add("Left");
            strButtons.Add("Middle");
            strButtons.Add("Right");
            Random rnd = new Random();
            int i = 0;
            for (int j = 0; j < 3; j++)
            {
                i = rnd.Next(0, strButtons.Count);
                switch (strButtons[i])
                {
                    case "Left":
                        buttonLeft.Text = (j + 1).ToString();
                        break;
                    case "Middle":
                        buttonMiddle.Text = (j + 1).ToString();
                        break;
                    case "Right":
                        buttonRight.Text = (j + 1).ToString();
                        break;
                    default:
                        break;
                }
                strButtons.RemoveAt(i);
            }

        }

        /// <summary>
        /// Text is compared with the target string, so only the button labelled with that number
        /// sets the flag and closes the form.
        /// </summary>
        private void buttonLeft_Click(object sender, EventArgs e)
        {
            if (buttonLeft.Text == m_actualButton)
            {
                m_closeFlag = true;
                this.Close();
            }
        }

        private void buttonMiddle_Click(object sender, EventArgs e)
        {
            if (buttonMiddle.Text == m_actualButton)
            {
                m_closeFlag = true;
                this.Close();
            }
        }

        private void buttonRight_Click(object sender, EventArgs e)
        {
            if (buttonRight.Text == m_actualButton)
            {
                m_closeFlag = true;
                this.Close();
            }
        }

        private void FirmwareMessageBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // m_closeFlag is set only by a correct button click. Any close before that is
            // cancelled.
            if (m_closeFlag) e.Cancel = false; else e.Cancel = true;
        }
    }
}
