/*
 * Serializable record of one track point's logged and derived values; name and note start as empty
 * strings rather than null.
 */
using System;

namespace BelleRio
{
    [Serializable]
    internal class GPS_Sample
    {

        public DateTime time;
        public double vario;
        public UInt32 pressure;
        public double height;
        public double absAltitude;
        public double filterHeight;
        public double longitude;
        public double latitude;
        public double speed;
        public Int32 speedColor; // RGB as number
        public bool mark;
        public Int32 throttleIn;
        public Double distance;
        public bool hide;
        public String name = string.Empty;
        public String note = string.Empty;

        /// <summary>
        /// Shallow copy: each field is copied as is, so both objects share the same name and note
        /// strings.
        /// </summary>
        public GPS_Sample Copy()
        {
            return (GPS_Sample)MemberwiseClone();
        }
    }
}
