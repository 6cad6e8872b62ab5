namespace BelleRio.Helpers
{
    /// <summary>
    /// Positions of the curves in the main graph's curve list, in the order mainForm.UpdateGraph
    /// adds them.
    /// </summary>
    public static class FormHelper
    {
        public enum AltisLogGraphIndex
        {
            FILT_HEIGHT,
            HEIGHT,
            ALTITUDE,
            VARIO,
            VOLTAGE,
            TEMPERATURE,
            THROTTLE_IN,
            THROTTLE_OUT,
            PWS_VOLTAGE,
            PWS_CURRENT,
            PWS_POWER,
            PWS_ENERGY,
            MESSSURE_TRIANGLE,
            MARKER_LINE
        }

        public enum GpsGraphIndex
        {
            FILT_HEIGHT,
            HEIGHT,
            ALTITUDE,
            V_SEPEED,
            SPEED,
            THROTTLE_IN,
            DISTANCE,
            MESSSURE_TRIANGLE,
            MARKER_LINE
        }
    }
}
