/*
 * Holds helper types nested in WizardAltForm: a measurement record, enums for trigger and COM
 * settings, and three parameterless void delegate types named for calls from another thread.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

using BelleRio.Localization;

namespace BelleRio.Wizzard
{
    public partial class WizardAltForm : Form
    {
        private struct MeasureType
        {
            public String shortcut;
            public String name;
            public int value;
            
            public MeasureType(String shortcut, String name, int value)
            {
                this.shortcut = shortcut;
                this.name = name;
                this.value = value;
            }
        }

        /// <summary>
        /// The values 0 to 2 are set explicitly, so reordering the members does not change their
        /// numbers.
        /// </summary>
        private enum TRIGGER_TYPE
        {
            Altitude_Trigger = 0,
            RC_Trigger = 1,
            Always_On = 2,
        }

        /// <summary>
        /// Every member has an explicit value, and the same name can carry a different number in
        /// each COM enum. Live_Output is 3 here but 1 in COM_SETTINGS_B, and Keyboard is 8 here, 1
        /// in COM_SETTINGS_A_COMP and 0 in COM_SETTINGS_A_COMP_ALES, so values cannot be cast from
        /// one of these enums to another.
        /// </summary>
        private enum COM_SETTINGS_A_NORM
        {
            None = 0,
            JETI_Model_Duplex_EX = 1,
            Multiplex_MSB = 2,
            Live_Output = 3,
            Graupner_Hott = 4,
            Futaba_with_TI = 5,
            Frsky_with_TI = 6,
            Tow_Hook = 7,
            Keyboard = 8,
            Spektrum_with_TI = 9,
            Hitec_with_TI = 10,
            Button_Sensor = 11,
        };

        private enum COM_SETTINGS_B
        {
            None = 0,
            Live_Output = 1,
            Futaba_with_TI = 2,
            Frsky_with_TI = 3,
            Tow_Hook = 4,
            Spektrum_with_TI = 5,
            Hitec_with_TI = 6,
            Device_Terminal = 7,
            Power_Sensor = 8,
        };

        private enum COM_SETTINGS_A_COMP
        {
            None = 0,
            Keyboard = 1,
            Button_Sensor = 2,
        };
        
        private enum COM_SETTINGS_A_COMP_ALES
        {
            Keyboard = 0,
        };

        private delegate void ProcessDataFromAnotherThread();
        private delegate void ChangeStatusFromAnotherThread();
        private delegate void CloseFormFromAnotherThread();
    }
}
