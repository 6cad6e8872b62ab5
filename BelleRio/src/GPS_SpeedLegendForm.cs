using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelleRio
{
    /// <summary>
    /// Legend of the speed colours on the GPS map: one colour swatch and speed range for each
    /// colour band of the flight.
    /// </summary>
    public partial class GPS_SpeedLegendForm : Form
    {
        /// <summary>
        /// The colours of the speed points on the map, as KML_FileGenerator writes them: KML
        /// order aabbggrr, entry c for colour band c. Band 0 is never given to a sample.
        /// </summary>
        private static readonly int[] c_speedColors = new int[]{
            0x7fffffff, 0x7fc0c0c0, 0x7f808080, 0x7f000000, 0x7f600000,
            0x7fff0000, 0x7fa77b00, 0x7fff9d00, 0x7fffff00, 0x7f00ff00,
            0x7f00ffbf, 0x7f008080, 0x7f00ffff, 0x7f00d7ff, 0x7f00a5ff,
            0x7f145fff, 0x7f0000ff, 0x7f004b96, 0x7f000080, 0x7f8b008b,
            0x7f7f00ff
        };

        private mainForm m_parent = null;

        /// <summary>
        /// Public constructor for GPS_SpeedLegendForm class
        /// </summary>
        /// <param name="parent">Object of main form</param>
        /// <param name="speedLimits">The 21 speed limits of the record in the shown unit; band c
        /// runs from limit c-1 to limit c</param>
        /// <param name="unitText">Speed unit written after each limit</param>
        public GPS_SpeedLegendForm(mainForm parent, double[] speedLimits, string unitText)
        {
            InitializeComponent();
            m_parent = parent;
            // Owned by the main form, so the legend stays in front of the map.
            Owner = parent;

            tableLayoutPanelLegend.RowCount = speedLimits.Length - 1;
            for (int c = 1; c < speedLimits.Length && c < c_speedColors.Length; c++)
            {
                Panel swatch = new Panel();
                swatch.Size = new Size(24, 14);
                swatch.Margin = new Padding(3, 2, 3, 2);
                swatch.BorderStyle = BorderStyle.FixedSingle;
                swatch.BackColor = Color.FromArgb(c_speedColors[c] & 0xff, (c_speedColors[c] >> 8) & 0xff, (c_speedColors[c] >> 16) & 0xff);

                Label range = new Label();
                range.AutoSize = true;
                range.Margin = new Padding(3, 2, 3, 2);
                range.Text = Math.Round(speedLimits[c - 1], 2) + " - " + Math.Round(speedLimits[c], 2) + " " + unitText;

                tableLayoutPanelLegend.Controls.Add(swatch, 0, c - 1);
                tableLayoutPanelLegend.Controls.Add(range, 1, c - 1);
            }
        }

        /// <summary>
        /// The main form forgets a closed legend, so tab changes no longer show or hide it.
        /// </summary>
        private void GPS_SpeedLegendForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_parent.ResetLegend();
        }
    }
}
