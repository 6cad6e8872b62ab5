/*
 * Declares shared parts of the partial mainForm class. These are enumerations for a twenty-step
 * color scale, graph curves, visibility checkboxes, the states of a flight import parser and the
 * interface languages. It also holds static settings fields and parameterless delegate types.
 */
namespace BelleRio
{
    using CefSharp;
    using CefSharp.WinForms;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO.Ports;
    using System.Management;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Windows.Forms;
    using ZedGraph;

    public partial class mainForm : Form
    {
        /// <summary>
        /// Members run from blue through green and yellow to red, so their numbers 0 to 19 form an
        /// ordered scale.
        /// </summary>
        private enum C_COLOR_SPEED
        {
            BLUE,
            BLUE_RYB,
            BRANDEIS_BLUE,
            AZURE,
            AQUA,
            BRIGHT_TURQUOISE,
            MEDIUM_SPRING_GREEN,
            GUPPIC_GREEN,
            MALACHITE,
            ELECTRIC_GREEN,
            HARLEQUIN,
            BRIGHT_GREEN,
            SPRING_BUD,
            ELECTRIC_LIME,
            LEMON,
            TANGERINE_YELLOW,
            ORANGE_RYB,
            SAFETY_ORANGE,
            COQUELICOT,
            RED
        }

        private enum C_GRAPH_LINES
        {
            FILTERED_HEIGHT,
            HEIGHT,
            ALTITUDE,
            VARIO,
            VOLT__SPEED,
            TEMP__THROTT_IN,
            THROTTLE_IN__DIST,
            THROTTLE_OUT__MEAS,
            PWS_VOLT__MARK,
            PWS_CURRENT,
            PWS_POWER,
            PWS_ENERGY,
            MEAS_TRIANGLE,
            MARKERS
        }

        /// <summary>
        /// The order differs from C_GRAPH_LINES: HEIGHT is 0 here but 1 there, and FILTERED_HEIGHT
        /// is the reverse. MARKERS is 12 here but 13 there because this enum has no MEAS_TRIANGLE,
        /// so converting between the two by integer value does not keep the name.
        /// </summary>
        private enum C_SHOW_CHECKBOXES
        {
            HEIGHT,
            FILTERED_HEIGHT,
            ALTITUDE,
            VARIO,
            VOLT__SPEED,
            TEMP__THROTT_IN,
            THROTTLE_IN__DIST,
            THROTTLE_OUT__MARK,
            PWS_VOLTAGE,
            PWS_CURRENT,
            PWS_POWER,
            PWS_ENERGY,
            MARKERS
        }

        private delegate void CloseAppFromAnotherThread();

        /// <summary>
        /// Numbering starts at 0 with IMPORT_START and follows member order, so inserting a member
        /// renumbers every state after it.
        /// </summary>
        private enum FLT_IMPORT_STATES
        {
            IMPORT_START,
            FLIGHT_DESCRIPTIONS_LENGTH,
            FLIGHT_DESCRIPTIONS,
            FLIGHT_COUNT,
            FLIGHT_NAME,
            FLIGHT_LENGTH,
            FLIGHT_DATA,
            ADD_INFO,
            FLIGHT_PROPERTIES_LENGTH,
            FLIGHT_SETTINGS,
            FLIGHT_PROPERTIES,
            UNKNOWN_DATA,
            UNKNOWN_DATA_LENGTH
        }

        /// <summary>
        /// Names are lowercase and in alphabetical order, so ToString yields lowercase text and the
        /// values 0 to 8 follow that order.
        /// </summary>
        private enum LANGUAGE
        {
            czech,
            english,
            french,
            hungarian,
            polish,
            portuguese,
            russian,
            slovak,
            spanish
        }

        /// <summary>
        /// These fields are static, so every mainForm instance shares them; they start empty and
        /// false until assigned.
        /// </summary>
        private static string m_cesiumPath = string.Empty;
        private static string m_geoidType = string.Empty;
        private static bool m_timeFormat = false;

        private delegate void RefreshItemsFromAnotherThread();

        private delegate void RefreshWebPageFromAnotherThread();

        private delegate void StartBrowserFromAnotherThread();

        private delegate void VisibleItemsFromAnotherThread();
    }
}
