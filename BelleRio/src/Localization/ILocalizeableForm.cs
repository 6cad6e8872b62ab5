/*
 * Lets a form refresh its displayed text, either as a whole or one control at a time.
 */
using System.Windows.Forms;

namespace BelleRio.Localization
{
    interface ILocalizeableForm
    {
        void UpdateText();
        void UpdateTextInControl(Control c);
    }
}
