/*
 * Writes lists of flight records and GPS records to a line-based text log and reads such a log
 * back into record objects. Each record is a block opened by RecordStart or GpsRecordStart, then
 * Key=value header lines, a column-name line, the line "Samples", and one space-separated row per
 * sample. A marked sample is followed by MarkerName and MarkerNote lines, and the block closes
 * with RecordEnd or GpsRecordEnd. The save methods and loadRecords must agree on this layout: each
 * row's column order depends on the device type and the ParametersToLog bits, and the loader works
 * out column indices from the same bits. loadRecords keeps the current block's header values in
 * locals and builds the record object only when the block's end marker arrives.
 */
using System;
using System.Collections;
using System.IO;

namespace BelleRio
{
    /// <summary>
    /// Holds no per-call state; the only fields are the shared date pattern and a number format,
    /// and each method opens and closes its own stream.
    /// </summary>
    class FlightSaveLoad
    {
        /// <summary>
        /// Thrown by loadRecords when the first line lacks the log header prefix. It is rethrown
        /// as-is, so callers can tell a wrong file type from bad content.
        /// </summary>
        class WrongInputFileTypeException : Exception
        {
            public WrongInputFileTypeException(string s)
                : base(s) { }
        }

        /// <summary>
        /// Any failure while parsing content is wrapped in this type with the failing line number
        /// appended. Being a private nested class, it can only be caught outside this class as a
        /// plain Exception.
        /// </summary>
        class WrongDataFormatException : Exception
        {
            public WrongDataFormatException(string s)
                : base(s) { }
        }

        /// <summary>
        /// Shared by both savers and by loadRecords. Year comes first and the clock runs 0–23, and
        /// it is always applied with the invariant culture, so the written text does not change
        /// with the machine's locale.
        /// </summary>
        private String DATE_TIME_FORMAT = "yyyy MM dd HH:mm:ss";
        /// <summary>
        /// Public so callers can compare a caught exception's message against it; loadRecords uses
        /// it only for the wrong-header case.
        /// </summary>
        public const string WRONG_INPUT_FORMAT = "Wrong input file format";

        /// <summary>
        /// The installed UI culture's number format, used only when writing ParametersToLog in
        /// saveFlightRecords; every other number is written with the invariant culture.
        /// </summary>
        System.Globalization.NumberFormatInfo nfi = System.Globalization.CultureInfo.InstalledUICulture.NumberFormat;


        /// <summary>
        /// Overwrites or creates the file at path and writes one block per record. Every element of
        /// records must be a GarroVio.FlightRecord, or the cast throws. The list must not be null,
        /// because Count is read directly. An empty list gives a file holding only the header line.
        /// </summary>
        public void saveFlightRecords(string path, System.Collections.ArrayList records)
        {
            try
            {

                StreamWriter s = new StreamWriter(path);
                // The loader accepts any first line starting with "TalroRo Flight Manager Log
                // file". The version suffix is not checked.
                s.WriteLine("TalroRo Flight Manager Log file 1.1");

                for (int i = 0; i < records.Count; i++)
                {
                    // Blocks are written in list order, and loadRecords appends them in the same
                    // order, so a save/load round trip keeps the order.
                    GarroVio.FlightRecord record = (GarroVio.FlightRecord)records[i];
                    s.WriteLine("RecordStart");
                    // The loader splits Name on the first '=' only, so a name may contain '='.
                    s.WriteLine("Name=" + record.Name);
                    // A line break (CRLF, or LF from Mono's text box) is written as "\\--" so a
                    // note stays on one line. The loader turns it back into the system's line break.
                    s.WriteLine("Note=" + record.Note.Replace("\r\n", "\\--").Replace("\n", "\\--"));
                    // The loader splits this line on every '=' and keeps only the second piece, so
                    // firmware text after a further '=' does not survive a reload.
                    s.WriteLine("Firmware=" + record.FirmwareVersion);
                    // DeviceVersion is the numeric code. The loader maps it to a device type, and
                    // the DeviceType line written below then overrides that mapping, because it
                    // comes later in the block.
                    s.WriteLine("DeviceVersion=" + record.DeviceVersion.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("SampleTimeInSec=" + record.SampleTimeInSec.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("TotalTimeInSec=" + record.TotalTimeInSec.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("TotalSamples=" + record.TotalSamples.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("LogVersion=" + record.LogVersion.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    // Written as the enum member name, which the loader reads back with
                    // Enum.Parse. Renaming a DEVICE member therefore makes older files fail to
                    // load for that record.
                    s.WriteLine("DeviceType=" + record.DeviceType.ToString());
                    s.WriteLine("ZeroAltitude=" + record.GetZeroAltitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("PilotName=" + record.PilotName);
                    s.WriteLine("AirportName=" + record.AirportName);
                    // Uses the shared pattern with the invariant culture, the same pattern the
                    // loader puts into its date format.
                    s.WriteLine("RecordDateTime=" + (record.RecordDateTime.ToString(DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture)));
                    // The index fields are cast to int and written with the invariant culture, so
                    // each is a plain integer line.
                    s.WriteLine("MaxAltIndex=" + ((int)(record.MaxAltIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("MinAltIndex=" + ((int)(record.MinAltIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("MaxTempIndex=" + ((int)(record.MaxTempIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("MinTempIndex=" + ((int)(record.MinTempIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("MaxDiffIndex=" + ((int)(record.MaxDiffIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("MinDiffIndex=" + ((int)(record.MinDiffIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    s.WriteLine("F5J_Altitude=" + ((double)(record.F5J_Altitude)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    // This comment line matches no key in the loader and is passed over, just as
                    // the column-name line is.
                    if (record.DeviceType == DeviceVersion.DEVICE.ALTIS_V3)
                        s.WriteLine("//note: Device Settings are the settings of Altis when the data was read from it, not the setting of the flight");

                    // The loader splits DeviceSettings on every '=' and keeps only the second
                    // piece.
                    s.WriteLine("DeviceSettings=" + record.DeviceSettings);

                    // The same bit field decides which optional columns each sample row carries.
                    // The loader repeats exactly this decoding to find the column indices, so both
                    // sides must change together.
                    int param = record.ParametersToLog;
                    s.WriteLine("ParametersToLog=" + record.ParametersToLog.ToString(nfi));
                    bool temperature, voltage, throttle, throttle_out, pwsV, pwsC, pwsP, pwsE;
                    // V4-family layout (ALTIS_V4, ALTIS_MICRO, ALTIS_NANO). Example: param 0x106
                    // sets temperature (0x02), throttle (0x04) and pwsE (0x100). The rows then end
                    // with temperature, throttle and pws_energy, in that order.
                    if (record.DeviceType == DeviceVersion.DEVICE.ALTIS_V4 || record.DeviceType == DeviceVersion.DEVICE.ALTIS_MICRO || record.DeviceType == DeviceVersion.DEVICE.ALTIS_NANO)
                    {
                        temperature = (param & 0x02) != 0;
                        voltage = (param & 0x08) != 0;
                        throttle = (param & 0x04) != 0;
                        throttle_out = (param & 0x10) != 0;

                        pwsV = (param & 0x20) != 0;
                        pwsC = (param & 0x40) != 0;
                        pwsP = (param & 0x80) != 0;
                        pwsE = (param & 0x100) != 0;
                    }
                    else
                    {
                        // Every other device type uses the older bits: 0x01 temperature, 0x02
                        // voltage, 0x04 throttle. The output throttle and pws columns are never
                        // written for these.
                        temperature = (param & 0x01) != 0;
                        voltage = (param & 0x02) != 0;
                        throttle = (param & 0x04) != 0;
                        throttle_out = pwsV = pwsC = pwsP = pwsE = false;
                    }


                    // A human-readable column list. It comes before "Samples", so the loader
                    // reaches it outside row mode, matches no key and skips it. The trailing comma
                    // is harmless for the same reason.
                    if (record.DeviceType == DeviceVersion.DEVICE.ALTIS_V4 || record.DeviceType == DeviceVersion.DEVICE.ALTIS_MICRO || record.DeviceType == DeviceVersion.DEVICE.ALTIS_NANO)
                        s.Write("altitude,pressure,diff,time,mark,");
                    else s.Write("altitude,pressure,diff,mark,");
                    // Optional column names go in the same fixed order as the values below. Column
                    // order follows this sequence, not bit order: voltage is bit 0x08 but comes
                    // right after temperature.
                    if (temperature)
                        s.Write("temperature,");
                    if (voltage)
                        s.Write("voltage,");
                    if (throttle)
                        s.Write("throttle,");
                    if (throttle_out)
                        s.Write("throttle_out,");
                    if (pwsV)
                        s.Write("pws_voltage,");
                    if (pwsC)
                        s.Write("pws_current,");
                    if (pwsP)
                        s.Write("pws_power,");
                    if (pwsE)
                        s.Write("pws_energy,");
                    s.WriteLine();
                    // After this line the loader treats every line as a sample row until a marker
                    // or the end line.
                    s.WriteLine("Samples");
                    foreach (GarroVio.Sample sample in record.Samples)
                    {
                        // Values are separated by single spaces and each is followed by one. The
                        // loader splits on ' ', so the trailing space gives an empty last token
                        // that is never indexed.
                        s.Write(sample.altitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        s.Write(sample.pressure.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        s.Write(sample.diff.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        // Only V4-family rows carry a time column, which puts mark at index 4 for
                        // them and index 3 for the others. The loader reads mark from those same
                        // positions.
                        if (record.DeviceType == DeviceVersion.DEVICE.ALTIS_V4 || record.DeviceType == DeviceVersion.DEVICE.ALTIS_MICRO || record.DeviceType == DeviceVersion.DEVICE.ALTIS_NANO)
                        {
                            decimal res = (decimal)sample.time * 100;
                            Math.Round(res, 1, MidpointRounding.AwayFromZero);
                            float val = ((float)(float)res) / 100;
                            s.Write(val.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        }
                        // Mark is written as "1" or "0". The loader treats exactly "1" as marked.
                        s.Write((sample.mark ? "1" : "0") + " ");
                        // Optional values are appended in the same order as the column names
                        // above, so a value's position equals the index the loader computes for
                        // it.
                        if (temperature)
                            s.Write(sample.temperature.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        if (voltage)
                            s.Write(sample.voltage.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        if (throttle)
                            s.Write(sample.throttleIn.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        if (throttle_out)
                            s.Write(sample.throttleOut.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        if (pwsV)
                            s.Write(sample.pwsVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        if (pwsC)
                            s.Write(sample.pwsCurrent.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        if (pwsP)
                            s.Write(sample.pwsPower.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                        if (pwsE)
                            s.Write(sample.pwsEnergy.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");

                        s.WriteLine();
                        // MarkerName must come before MarkerNote. The loader adds the held sample
                        // and leaves marker mode only on MarkerNote, so a MarkerName after it
                        // would be read as a sample row and fail.
                        if (sample.mark)
                        {
                            s.WriteLine("MarkerName=" + sample.name);
                            // The marker note uses the same line-break escape as the record note.
                            s.WriteLine("MarkerNote=" + sample.note.Replace("\r\n", "\\--").Replace("\n", "\\--"));
                        }
                    }


                    // The loader builds the FlightRecord only when it reaches this line, from the
                    // values collected since the block started.
                    s.WriteLine("RecordEnd");

                }
                // Closing flushes the buffered writer. Until then, part of the file may not be on
                // disk.
                s.Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes GPS records in the same block style, but under GpsRecordStart/GpsRecordEnd and
        /// with a fixed GPS column set. A null list is accepted and gives a file holding only the
        /// header line. Every element must be a GPS_Record.
        /// </summary>
        public void saveGpsRecords(string path, System.Collections.ArrayList records)
        {
            try
            {

                StreamWriter s = new StreamWriter(path);
                // The header ends in a different suffix from the flight log, but the loader checks
                // only the common prefix, so both files load through loadRecords.
                s.WriteLine("TalroRo Flight Manager Log file 1.2");

                if (records != null)
                    for (int i = 0; i < records.Count; i++)
                    {
                        GPS_Record record = (GPS_Record)records[i];
                        s.WriteLine("GpsRecordStart");
                        s.WriteLine("Name=" + record.Name);
                        s.WriteLine("Note=" + record.Note.Replace("\r\n", "\\--").Replace("\n", "\\--"));
                        s.WriteLine("Firmware=" + record.FirmwareVersion);
                        s.WriteLine("DeviceVersion=" + record.DeviceVersion.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("SampleTimeInSec=" + record.SampleTimeInSec.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("TotalTimeInSec=" + record.TotalTimeInSec.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("TotalSamples=" + record.TotalSamples.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("ZeroAltitude=" + record.ZeroAltitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("AltitudeDifference=" + record.AbsAltDifference.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("LogVersion=" + record.LogVersion.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("DeviceType=" + record.DeviceType.ToString());
                        s.WriteLine("PilotName=" + record.PilotName);
                        s.WriteLine("AirportName=" + record.AirportName);
                        s.WriteLine("RecordDateTime=" + (record.RecordDateTime).ToString(DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("MaxAltIndex=" + ((int)(record.MaxAltIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("MinAltIndex=" + ((int)(record.MinAltIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        // The vario indices are stored under the same MaxDiffIndex/MinDiffIndex
                        // keys as flight records. The loader reads both keys into its vario
                        // variables.
                        s.WriteLine("MaxDiffIndex=" + ((int)(record.MaxVarioIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("MinDiffIndex=" + ((int)(record.MinVarioIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("MaxSpeedIndex=" + ((int)(record.MaxSpeedIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        s.WriteLine("MinSpeedIndex=" + ((int)(record.MinSpeedIndex)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        // Camera values are written without a culture argument. The loader keeps
                        // them as raw text and passes that text to the GPS_Record constructor.
                        s.WriteLine("CamLongitude=" + record.CameraLongitude);
                        s.WriteLine("CamLatitude=" + record.CameraLatitude);
                        s.WriteLine("CamAltitude=" + record.CameraAltitude);
                        // Limits are joined with commas and the last one carries none, so
                        // SpeedLimits must hold at least one value. The loader reads them into a
                        // 21-slot array, so a file with more than 21 values fails to load.
                        s.Write("SpeedLimits=");
                        for (int j = 0; j < record.SpeedLimits.Length - 1; j++)
                            s.Write(record.SpeedLimits[j].ToString(System.Globalization.CultureInfo.InvariantCulture) + ",");
                        s.WriteLine(record.SpeedLimits[record.SpeedLimits.Length - 1].ToString(System.Globalization.CultureInfo.InvariantCulture));
                        // Written only when the list is non-empty, so an empty list leaves no key
                        // line at all.
                        if (record.FialChecksum.Count > 0)
                        {
                            s.Write("FailChecksumRowsInOriginFile=");
                            for (int j = 0; j < record.FialChecksum.Count - 1; j++)
                                s.Write(record.FialChecksum[j].ToString(System.Globalization.CultureInfo.InvariantCulture) + ",");
                            s.WriteLine(record.FialChecksum[record.FialChecksum.Count - 1].ToString());
                        }
                        s.WriteLine("DeviceSettings=" + record.DeviceSettings);
                        s.WriteLine("HiddenSamples=true"); //for transparence do not allow True/False, just the bool-string ("true"/"false")
                        // For GPS records only bit 0x01 is read, and it marks a throttle column.
                        // The loader decodes the same bit under ALTIS_GPS.
                        s.WriteLine("ParametersToLog=" + record.LogParametres.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        bool throttle = (record.LogParametres & 0x01) != 0;

                        // Passed over by the loader in the same way as the flight column-name
                        // line.
                        s.Write("height,pressure,vario,clock,longitude,latitude,speed,distance,altitude,speedColor,hide");
                        if (throttle)
                            s.Write("throttle,");
                        s.WriteLine();
                        s.WriteLine("Samples");
                        foreach (GPS_Sample sample in record.Samples)
                        {
                            // Fixed GPS row: height, pressure, vario, time, longitude, latitude,
                            // speed, distance, absolute altitude, speed colour, mark (indices
                            // 0–10). Throttle follows if bit 0x01 is set, then hide. The loader
                            // numbers the optional columns from 11 to match.
                            s.Write(sample.height.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            s.Write(sample.pressure.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            s.Write(sample.vario.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            // Time is stored as an OLE Automation date number, and the loader
                            // turns it back with DateTime.FromOADate.
                            s.Write(sample.time.ToOADate().ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            s.Write(sample.longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            s.Write(sample.latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            s.Write(sample.speed.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            s.Write(sample.distance.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            s.Write(sample.absAltitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            s.Write(sample.speedColor.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            s.Write((sample.mark ? "1" : "0") + " ");
                            if (throttle)
                                s.Write(sample.throttleIn.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            // Hide comes last, after the optional throttle. The loader gives it
                            // the next index after throttle: 12 with throttle, 11 without.
                            s.Write(sample.hide.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                            s.WriteLine();
                            if (sample.mark)
                            {
                                s.WriteLine("MarkerName=" + sample.name);
                                s.WriteLine("MarkerNote=" + sample.note.Replace("\r\n", "\\--").Replace("\n", "\\--"));
                            }
                        }

                        // The loader builds the GPS_Record only on this line, using the map size
                        // from parent when one is given.
                        s.WriteLine("GpsRecordEnd");

                    }
                s.Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parses a log written by either saver into records and returns the device type last set
        /// while reading. An empty file returns NONE with an empty list. records is replaced at
        /// once, so after a failure the caller's list holds the blocks completed before the bad
        /// line. parent may be null.
        /// </summary>
        public BelleRio.DeviceVersion.DEVICE loadRecords(string path, ref System.Collections.ArrayList records, mainForm parent)
        {
            records = new System.Collections.ArrayList();
            BelleRio.DeviceVersion.DEVICE deviceType = DeviceVersion.DEVICE.NONE;
            // Counts the lines read so far. A content error reports this count, which is the
            // number of the line that failed.
            long lineNumber = 0;
            try
            {
                StreamReader s = new StreamReader(path);
                // DateTimeFormatInfo.InvariantInfo is read-only, so a writable clone is needed
                // before its full pattern can be set to the save format.
                System.Globalization.DateTimeFormatInfo format = (System.Globalization.DateTimeFormatInfo)System.Globalization.DateTimeFormatInfo.InvariantInfo.Clone();
                format.FullDateTimePattern = DATE_TIME_FORMAT;

                String line;
                // These locals carry each block's header values until the block's end line. Apart
                // from device type, gps flag, speed limits and samples, none is reset at a block
                // start, so a block missing a key inherits the value from the previous block.
                bool inRecord = false;
                // Defaults used when a block has no SampleTimeInSec or TotalTimeInSec line.
                float sampleTime = 1;
                float recordTotalTime = 0;
                String name = "";
                String note = "";
                String deviceSettings = "";
                String firmware = "";
                String pilot = "";
                String airport = "";
                // Used as-is if the first block has no RecordDateTime line.
                DateTime recordDateTime = DateTime.Now;
                int type = 0;
                bool temperature = false, voltage = false, throttle = false, throttle_out = false,
                    pwsV = false, pwsC = false, pwsP = false, pwsE = false;
                // Column positions inside a split sample row, set when ParametersToLog is handled
                // and read for every later row.
                short tempIndex = 0, voltageIndex = 0, throttleIndex = 0, throttleOutIndex = 0,
                    pwsVindex = 0, pwsCindex = 0, pwsPindex = 0, pwsEindex = 0, hideIndex = 0;
                int param = 0;
                int maxAlt = 0, minAlt = 0, maxVario = 0, minVario = 0, maxSpeed = 0, minSpeed = 0;
                double F5J_altitude = 0;
                Double zeroAltitude = 0;
                bool gps = false;
                ArrayList samples = new ArrayList();
                GarroVio.FlightRecord r;
                GPS_Record GPSrecord;
                String cameraLong = string.Empty, cameraLat = string.Empty, cameraAlt = string.Empty;
                // Holds up to 21 limits. Slots not filled by a SpeedLimits line stay 0.
                double[] SpeedLimits = new double[21];

                GarroVio.Sample temSample = new GarroVio.Sample();
                GPS_Sample gpsTemSample = new GPS_Sample();

                //is mark value
                bool isMReadNow = false;
                // Set from the HiddenSamples line. When true, the ParametersToLog handler reserves
                // a hide column and each row's hide value is parsed.
                bool readFailChecksumInOriginFile = false;

                while (!s.EndOfStream)
                {
                    line = s.ReadLine();
                    lineNumber++;

                    // Only the first line is checked, and only by prefix, so header text after the
                    // prefix can be anything.
                    if (lineNumber == 1 && !line.StartsWith("TalroRo Flight Manager Log file"))
                        throw new WrongInputFileTypeException(WRONG_INPUT_FORMAT);
                    // In row mode, any line other than an end marker is a sample row, unless a
                    // marked sample is waiting for its MarkerName/MarkerNote lines.
                    if (inRecord && !isMReadNow && !(line == "RecordEnd" || line == "GpsRecordEnd"))
                    {
                        // A fresh sample is made for each row before parsing, so the previous
                        // row's sample, already in the list or held for its marker, is not
                        // overwritten.
                        temSample = new GarroVio.Sample();
                        gpsTemSample = new GPS_Sample();
                        // Blank or single-space lines inside the samples are skipped, not parsed.
                        if (line == "" || line == " ") continue;
                        String[] values = line.Split(' ');




                        // The first three columns fill GPS fields or flight fields, depending on
                        // the kind of block being read. GPS pressure must be an unsigned integer,
                        // while flight pressure is a double.
                        if (gps) gpsTemSample.height = double.Parse(values[0], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        else temSample.altitude = double.Parse(values[0], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (gps) gpsTemSample.pressure = UInt32.Parse(values[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        else temSample.pressure = double.Parse(values[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (gps) gpsTemSample.vario = double.Parse(values[2], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        else temSample.diff = double.Parse(values[2], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (gps)
                        {
                            gpsTemSample.time = DateTime.FromOADate(double.Parse(values[3], System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
                            gpsTemSample.longitude = double.Parse(values[4], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            gpsTemSample.latitude = double.Parse(values[5], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            gpsTemSample.speed = double.Parse(values[6], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            gpsTemSample.distance = double.Parse(values[7], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            gpsTemSample.absAltitude = double.Parse(values[8], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            gpsTemSample.speedColor = int.Parse(values[9], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            isMReadNow = (values[10] == "1");
                            gpsTemSample.mark = isMReadNow;
                        }
                        else
                        {
                            // The time column exists only for V4-family devices. This relies on
                            // the block's DeviceType line having been read before "Samples".
                            if (deviceType == DeviceVersion.DEVICE.ALTIS_V4 || deviceType == DeviceVersion.DEVICE.ALTIS_MICRO || deviceType == DeviceVersion.DEVICE.ALTIS_NANO)
                            {
                                temSample.time = double.Parse(values[3], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                isMReadNow = (values[4] == "1");
                            }
                            else
                                isMReadNow = (values[3] == "1");
                            temSample.mark = isMReadNow;
                        }


                        // These indices come from the ParametersToLog handler, which the save
                        // order places before "Samples". A row with fewer columns than an index
                        // throws, and that becomes a WrongDataFormatException.
                        if (temperature)
                            temSample.temperature = double.Parse(values[tempIndex], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (voltage)
                            temSample.voltage = double.Parse(values[voltageIndex], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        // Throttle is the only optional value shared by both kinds. The other
                        // optional values are only stored on flight samples.
                        if (throttle)
                            if (gps) gpsTemSample.throttleIn = ushort.Parse(values[throttleIndex], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            else temSample.throttleIn = ushort.Parse(values[throttleIndex], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (throttle_out) temSample.throttleOut = ushort.Parse(values[throttleOutIndex], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (pwsV) temSample.pwsVoltage = double.Parse(values[pwsVindex], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (pwsC) temSample.pwsCurrent = double.Parse(values[pwsCindex], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (pwsP) temSample.pwsPower = double.Parse(values[pwsPindex], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        if (pwsE) temSample.pwsEnergy = double.Parse(values[pwsEindex], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);


                        // Set for GPS blocks because saveGpsRecords always writes
                        // HiddenSamples=true, which places hide at index 11 or 12.
                        if (readFailChecksumInOriginFile)
                            gpsTemSample.hide = bool.Parse(values[hideIndex]);

                        // A marked sample is not added yet; it waits in the temp variable until
                        // its MarkerNote line.
                        if (isMReadNow) continue;
                        if (gps) samples.Add(gpsTemSample);
                        else samples.Add(temSample);
                        continue;
                    }
                    // Fills the held sample's name and note, then adds it to samples on
                    // MarkerNote. Control then falls through to the key checks below, where
                    // neither marker line matches any key.
                    if (isMReadNow)
                    {

                        // Only the first '=' separates the key, so a marker name or note may
                        // itself contain '='.
                        String[] marker = line.Split(new char[] { '=' }, 2);
                        if (gps)
                        {
                            // A MarkerName line only stores the name. A line that is not a marker
                            // key leaves the sample waiting.
                            if (marker[0] == "MarkerName") gpsTemSample.name = marker[1];
                            if (marker[0] == "MarkerNote") { gpsTemSample.note = marker[1].Replace("\\--", Environment.NewLine);
                                samples.Add(gpsTemSample);
                                isMReadNow = false;
                            }
                        }
                        else
                        {
                            if (marker[0] == "MarkerName") temSample.name = marker[1];
                            if (marker[0] == "MarkerNote") { temSample.note = marker[1].Replace("\\--", Environment.NewLine);
                                samples.Add(temSample);
                                isMReadNow = false;
                            }
                        }


                    }




                    // A new block starts with V4 as its device type, which the block's
                    // DeviceVersion and DeviceType lines then replace.
                    if (line == "RecordStart")
                    {
                        r = new GarroVio.FlightRecord();
                        gps = false;
                        deviceType = DeviceVersion.DEVICE.ALTIS_V4; //now the devices base family is V4.
                    }
                    else if (line == "GpsRecordStart")
                    {
                        // The speed-limit array is renewed for each GPS block, so limits from an
                        // earlier block do not leak in.
                        GPSrecord = new GPS_Record();
                        gps = true;
                        deviceType = DeviceVersion.DEVICE.ALTIS_GPS;
                        SpeedLimits = new double[21];
                    }
                    else if (line.StartsWith("DeviceVersion="))
                    {
                        // Maps the numeric code to a device type: 17 gives ALTIS_NANO, and any
                        // code not listed gives ALTIS_V3. type keeps the raw number for the record
                        // constructors.
                        String[] parsedLine = line.Split('=');
                        type = Int32.Parse(parsedLine[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        switch (type)
                        {
                            case 0: deviceType = DeviceVersion.DEVICE.NONE; break;//this is here in order to load all log files without unknown error.
                            case 3: deviceType = DeviceVersion.DEVICE.ALTIS_V3; break;
                            case 4: deviceType = DeviceVersion.DEVICE.ALTIS_V4; break;
                            case 5: deviceType = DeviceVersion.DEVICE.ALTIS_GPS; break;
                            case 6: deviceType = DeviceVersion.DEVICE.ALTIS_MICRO; break;
                            case 17: deviceType = DeviceVersion.DEVICE.ALTIS_NANO; break;
                            default: deviceType = DeviceVersion.DEVICE.ALTIS_V3; break;
                        }
                    }
                    else if(line.StartsWith("SpeedLimits="))
                    {
                        // Fills slots from 0 in order. Example: "SpeedLimits=5,10.5" sets slots 0
                        // and 1 and leaves the rest as they were.
                        String[] parsedLine = line.Split('=');
                        String[] tokens;
                        tokens = parsedLine[1].Split(',');
                        for (int i = 0; i < tokens.Length; i++)
                            SpeedLimits[i] = double.Parse(tokens[i], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        
                    }
                    else if (line.StartsWith("Firmware="))
                    {
                        // The value is cut at any further '='.
                        String[] parsedLine = line.Split('=');
                        firmware = parsedLine[1];
                    }
                    else if (line.StartsWith("Name="))
                    {
                        // These text keys split on the first '=' only, so their values may contain
                        // '='.
                        String[] parsedLine = line.Split(new char[] { '=' }, 2);
                        name = parsedLine[1];
                    }
                    else if (line.StartsWith("Note="))
                    {
                        String[] parsedLine = line.Split(new char[] { '=' }, 2);
                        // This reverses the "\\--" escape used when saving, so notes that span
                        // several lines come back with the system's line breaks.
                        note = parsedLine[1].Replace("\\--", Environment.NewLine); ;
                    }
                    else if (line.StartsWith("PilotName="))
                    {
                        String[] parsedLine = line.Split(new char[] { '=' }, 2);
                        pilot = parsedLine[1];
                    }
                    else if (line.StartsWith("AirportName="))
                    {
                        String[] parsedLine = line.Split(new char[] { '=' }, 2);
                        airport = parsedLine[1];
                    }
                    else if (line.StartsWith("TotalTimeInSec="))
                    {
                        // Float values are parsed with the invariant culture, matching the saver's
                        // format.
                        String[] parsedLine = line.Split('=');
                        recordTotalTime = float.Parse(parsedLine[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    else if (line.StartsWith("SampleTimeInSec="))
                    {
                        String[] parsedLine = line.Split('=');
                        sampleTime = float.Parse(parsedLine[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    else if (line.StartsWith("LogVersion="))
                    {
                        String[] parsedLine = line.Split('=');
                        Int32.Parse(parsedLine[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    else if (line.StartsWith("DeviceType="))
                    {
                        String[] parsedLine = line.Split('=');
                        // Enum.Parse matches member names case-sensitively by default. An unknown
                        // name throws, and the outer handler reports that as a data-format error
                        // with the line number.
                        deviceType = (DeviceVersion.DEVICE)Enum.Parse(typeof(DeviceVersion.DEVICE), parsedLine[1]);
                    }
                    else if (line.StartsWith("RecordDateTime="))
                    {
                        String[] parsedLine = line.Split('=');
                        // Reads the text written with the shared pattern, using the clone prepared
                        // above.
                        recordDateTime = DateTime.Parse(parsedLine[1], format);
                    }
                    else if (line.StartsWith("F5J_Altitude="))
                    {
                        String[] parsedLine = line.Split('=');
                        F5J_altitude = double.Parse(parsedLine[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    // Handle camera position data
                    else if (line.StartsWith("CamLongitude="))
                    {
                        // Camera values are kept as text and passed on unparsed.
                        String[] parsedLine = line.Split('=');
                        cameraLong = parsedLine[1];
                    }
                    else if (line.StartsWith("CamLatitude="))
                    {
                        String[] parsedLine = line.Split('=');
                        cameraLat = parsedLine[1];
                    }
                    else if (line.StartsWith("CamAltitude="))
                    {
                        String[] parsedLine = line.Split('=');
                        cameraAlt = parsedLine[1];
                    }
                    else if (line.StartsWith("MinDiffIndex="))
                    {
                        // The min/max indices are read into ints and passed to the GPS_Record
                        // constructor.
                        String[] parsedLine = line.Split('=');
                        minVario = Int32.Parse(parsedLine[1]);
                    }
                    else if (line.StartsWith("MaxDiffIndex="))
                    {
                        String[] parsedLine = line.Split('=');
                        maxVario = Int32.Parse(parsedLine[1]);
                    }
                    else if (line.StartsWith("MinSpeedIndex="))
                    {
                        String[] parsedLine = line.Split('=');
                        minSpeed = Int32.Parse(parsedLine[1]);
                    }
                    else if (line.StartsWith("MaxSpeedIndex="))
                    {
                        String[] parsedLine = line.Split('=');
                        maxSpeed = Int32.Parse(parsedLine[1]);
                    }
                    else if (line.StartsWith("MinAltIndex="))
                    {
                        String[] parsedLine = line.Split('=');
                        minAlt = Int32.Parse(parsedLine[1]);
                    }
                    else if (line.StartsWith("MaxAltIndex="))
                    {
                        String[] parsedLine = line.Split('=');
                        maxAlt = Int32.Parse(parsedLine[1]);
                    }
                    else if (line.StartsWith("DeviceSettings="))
                    {
                        // Everything after a second '=' in the settings is lost here.
                        String[] parsedLine = line.Split('=');
                        deviceSettings = parsedLine[1];
                    }
                    else if (line.StartsWith("HiddenSamples="))
                    {
                        String[] parsedLine = line.Split('=');
                        readFailChecksumInOriginFile = Boolean.Parse(parsedLine[1]);
                    }
                    else if (line.StartsWith("ParametersToLog"))
                    {
                        // A value that does not parse as an int leaves param at 0, so the block
                        // gets no optional columns.
                        String[] parsedLine = line.Split('=');
                        Int32.TryParse(parsedLine[1], out param);
                        // V4-family bits, the same as in saveFlightRecords.
                        if (deviceType == DeviceVersion.DEVICE.ALTIS_V4 || deviceType == DeviceVersion.DEVICE.ALTIS_MICRO || deviceType == DeviceVersion.DEVICE.ALTIS_NANO)
                        {
                            temperature = (param & 0x02) != 0;
                            voltage = (param & 0x08) != 0;
                            throttle = (param & 0x04) != 0;
                            throttle_out = (param & 0x10) != 0;
                            pwsV = ((param & 0x20) != 0);
                            pwsC = ((param & 0x40) != 0);
                            pwsP = ((param & 0x80) != 0);
                            pwsE = ((param & 0x100) != 0);
                        }
                        else
                        {
                            temperature = voltage = throttle_out = pwsV = pwsC = pwsP = pwsE = false;
                            // GPS blocks use only bit 0x01, for throttle. Older flight devices use
                            // 0x01, 0x02 and 0x04 for temperature, voltage and throttle.
                            if (deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                                throttle = (param & 0x01) != 0;
                            else
                            {
                                temperature = (param & 0x01) != 0;
                                voltage = (param & 0x02) != 0;
                                throttle = (param & 0x04) != 0;
                            }
                        }
                        short index;
                        // The first optional column follows the fixed ones: 5 after V4's altitude,
                        // pressure, diff, time and mark; 11 after the GPS fixed set; 4 otherwise.
                        // Example: V4 with temperature and voltage gives tempIndex 5 and
                        // voltageIndex 6.
                        if (deviceType == DeviceVersion.DEVICE.ALTIS_V4 || deviceType == DeviceVersion.DEVICE.ALTIS_MICRO || deviceType == DeviceVersion.DEVICE.ALTIS_NANO)
                            index = 5;
                        else if (deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                            index = 11;
                        else
                            index = 4;
                        // Every flag is set again by this parse, so fields of the previous record
                        // in the same file do not carry over.
                        if (temperature)
                            tempIndex = index++;
                        if (voltage)
                            voltageIndex = index++;
                        if (throttle)
                            throttleIndex = index++;
                        if (throttle_out)
                            throttleOutIndex = index++;
                        if (pwsV)
                            pwsVindex = index++;
                        if (pwsC)
                            pwsCindex = index++;
                        if (pwsP)
                            pwsPindex = index++;
                        if (pwsE)
                            pwsEindex = index++;

                        // Hide takes the index after every other optional column, matching its
                        // place at the end of a GPS row.
                        if (readFailChecksumInOriginFile)
                            hideIndex = index++;

                    }
                    else if (line == "Samples")
                    {
                        // Enters row mode and starts an empty sample list for this block.
                        inRecord = true;
                        samples = new ArrayList();
                    }
                    else if (line.StartsWith("ZeroAltitude="))
                    {
                        String[] parsedLine = line.Split('=');
                        zeroAltitude = double.Parse(parsedLine[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    else if (line == "RecordEnd")
                    {

                        // Builds the flight record from the collected header values and samples,
                        // using the raw DeviceVersion code and the parsed device type. Leaving row
                        // mode lets the next block's header lines be read as keys.
                        r = new GarroVio.FlightRecord(samples, sampleTime, recordTotalTime, name, note, pilot, airport,
                                            recordDateTime, F5J_altitude, param, deviceSettings, type, firmware, zeroAltitude, deviceType);
                        records.Add(r);
                        inRecord = false; gps = false;
                    }
                    else if (line == "GpsRecordEnd")
                    {
                        int mapheight, mapWidth;
                        // Without a parent form, the map size passed on is 0 by 0.
                        if (parent == null) mapheight = mapWidth = 0;
                        else
                        {
                            mapheight = parent.Web_H;
                            mapWidth = parent.Web_W;
                        }


                        //if GE enable pass mapheight and width - no deference
                        if (ConfigFile.SettingsContainer.GE)
                            GPSrecord = new GPS_Record(samples, sampleTime, recordTotalTime, name, type, firmware, mapheight, mapWidth,
                                zeroAltitude, note, pilot, airport, recordDateTime, DeviceVersion.DEVICE.ALTIS_GPS, cameraLong, cameraLat, cameraAlt,
                                minVario, maxVario, minAlt, maxAlt, minSpeed, maxSpeed, SpeedLimits, deviceSettings);
                        else
                            GPSrecord = new GPS_Record(samples, sampleTime, recordTotalTime, name, type, firmware, zeroAltitude, note, pilot, airport,
                                recordDateTime, DeviceVersion.DEVICE.ALTIS_GPS, cameraLong, cameraLat, cameraAlt, minVario, maxVario, minAlt, maxAlt,
                                minSpeed, maxSpeed, SpeedLimits, deviceSettings);

                        records.Add(GPSrecord);
                        inRecord = false; gps = false;
                    }
                }

                // Reached only when every line parsed, since any exception jumps to the handlers
                // below.
                s.Close();
            }
            catch (WrongInputFileTypeException ex1)
            {
                // A wrong header or an IO error reaches the caller as its original exception type.
                throw ex1;
            }
            catch (IOException ex2)
            {
                throw ex2;
            }
            catch (Exception ex)
            {
                // Any other failure, such as a bad number, a missing column or an unknown enum
                // name, becomes a WrongDataFormatException. Its message ends with " line " and the
                // failing line's number.
                throw new WrongDataFormatException(ex.Message + " line " + lineNumber.ToString());
            }
            lineNumber++;
            // When a file holds several blocks, the returned value is the device type of the last
            // one read.
            return deviceType;


        }
    }
}
