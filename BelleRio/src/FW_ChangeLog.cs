/*
 * Shows the given change-log text in a small, topmost, icon-less window without minimize or
 * maximize buttons.
 */
using System;
using System.Windows.Forms;

namespace BelleRio
{
    public partial class FW_ChangeLog : Form
    {
        public FW_ChangeLog(String changeLogText)
        {
            InitializeComponent();
            label_changeLog_FW.Text = changeLogText;
        }
    }
}
