using System;

namespace GarroVio
{
    /// <summary>
    /// One altimeter sample; the class is serializable, so renaming or retyping a field changes its
    /// stored form.
    /// </summary>
    [Serializable]
    public class Sample
    {
        public double time;
        public double altitude;
        public double absAltitude;
        public double filter_alt;
        public double diff;
        public double pressure;
        public double zeroPressure;
        public double temperature;
        public double voltage;
        public ushort throttleIn;
        public ushort throttleOut;
        public double pwsVoltage;
        public double pwsCurrent;
        public double pwsPower;
        public double pwsEnergy;
        public double filt_pwsVoltage;
        public double filt_pwsCurrent;
        public double filt_pwsPower;
        public bool mark;
        public string name = string.Empty;
        public string note = string.Empty;
    }
}
