/*
 * Declares the form's private enums for screens, measurements, COM settings and triggers, plus
 * three delegate types; enum values count up from the first member, so each integer code depends
 * on member order.
 */
using System.Windows.Forms;

namespace BelleRio.Wizzard
{
    public partial class WizardNanoAltForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// F5J is 0 and therefore the default value, because this list has no None member.
        /// </summary>
        private enum SCREEN_TYPE
        {
            F5J,
            Measure,
            F5K,
            Energy,
            ERES
        }

        /// <summary>
        /// Members after None count up by one: Altitude is 1, Vario is 2 and Pws_Energy is 20, so
        /// inserting a member renumbers every later one.
        /// </summary>
        private enum MEASURE_TYPE
        {
            None = 0,
            Altitude,
            Vario,
            Temperature,
            Voltage,
            Throttle_In,
            Max_Altitude,
            F5J_Altitude,
            Throttle_Out,
            Global_Timer,
            Pressure,
            Max_Altitude_Per_Flight,
            Free_Memory,
            Max_Voltage,
            Min_Voltage,
            Virtual_Altitude,
            Flight_Number,
            Pws_Voltage,
            Pws_Current,
            Pws_Power,
            Pws_Energy
        }

        /// <summary>
        /// Shared names carry different numbers across the three COM lists: Device_Terminal is 8
        /// here, 1 in COM_SETTINGS_A_COMP and 7 in COM_SETTINGS_B, so an integer cast between them
        /// does not keep the name.
        /// </summary>
        private enum COM_SETTINGS_A_NORM
        {
            None = 0,
            JETI_Model_Duplex_EX,
            Multiplex_MSB,
            Live_Output,
            Graupner_Hott,
            Futaba_with_TI,
            Frsky_with_TI,
            Tow_Hook,
            Device_Terminal,
            Spektrum_with_TI,
            Hitec_with_TI,
            Keyboard,
            Power_Sensor
        }

        private enum COM_SETTINGS_A_COMP
        {
            None = 0,
            Device_Terminal,
            Keyboard
        }

        private enum COM_SETTINGS_B
        {
            None = 0,
            Live_Output,
            Futaba_with_TI,
            Frsky_with_TI,
            Tow_Hook,
            Spektrum_with_TI,
            Hitec_with_TI,
            Device_Terminal
        }

        /// <summary>
        /// Altitude_Trigger is 0, so an unset field of this type reads as Altitude_Trigger.
        /// </summary>
        private enum TRIGGER_TYPE
        {
            Altitude_Trigger,
            RC_Trigger,
            Always_On
        }

        /// <summary>
        /// Each of the three delegate types takes no arguments and returns nothing.
        /// </summary>
        private delegate void ProcessDataFromAnotherThread();

        private delegate void CloseFormFromAnotherThread();

        private delegate void ChangeStatusFromAnotherThread();
    }
}
