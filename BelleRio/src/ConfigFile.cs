/*
 * Loads and saves the program's settings as a plain text file of key=value lines. Reading applies
 * each line as it goes: it fills the recent-workspace list and the open and save directories,
 * passes the language to the localizator, and writes everything else into the process-wide static
 * fields of SettingsContainer and ProgramSettings. SaveConfigFile rewrites the whole file from
 * that same in-memory state. The constructors read the file straight away. If it does not exist,
 * they write a defaults file and then rethrow the FileNotFoundException, so that instance is never
 * built and only a later construction reads the new file.
 */
using System;
using System.Linq;
using System.IO;
using BelleRio.Localization;
using System.Globalization;

namespace BelleRio
{
    /// <summary>
    /// Only the file name, the recent files, the two directories and the localizator belong to each
    /// instance. Every other setting lives in static nested classes, so all instances share it and
    /// the last file read wins.
    /// </summary>
    public class ConfigFile
    {
        #region Fields

        /// <summary>
        /// Capacity handed to RecentFiles in both constructors. SaveConfigFile loops over
        /// RecentWorkSpaceCount rather than this constant.
        /// </summary>
        private const int recentFilesCount = 5;

        /// <summary>
        /// Std input stream reader
        /// </summary>
        StreamReader m_streamReaderConfigFile;

        /// <summary>
        /// Std out stream writer
        /// </summary>
        StreamWriter m_streamWriterConfigFile;

        /// <summary>
        /// Config file name
        /// </summary>
        string m_fileName = "config.alc";

        /// <summary>
        /// Recent files container
        /// </summary>
        RecentFiles m_recentFiles;

        /// <summary>
        /// Directory for opening workspaces and charts
        /// </summary>
        string m_openDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));

        /// <summary>
        /// Directory for saving workspaces and charts
        /// </summary>
        string m_saveDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));

        /// <summary>
        /// Localizator
        /// </summary>
        Localization.Localizator m_loc;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor from default file
        /// </summary>
        public ConfigFile(ref Localizator loc)
        {
            // Must be assigned before OpenConfigFile, because a Language line calls
            // m_loc.SetLanguage while the file is being read. The ref parameter is only read here,
            // so the caller's variable is never replaced.
            m_loc = loc;
            // Created before reading because each WorkspaceFile line calls AddAt on this
            // container.
            m_recentFiles = new RecentFiles(recentFilesCount);

            // Only FileNotFoundException is caught. Malformed lines, bool.Parse format errors and
            // the generic reading exception propagate without any defaults file being written.
            try
            {
                OpenConfigFile();
            }
            catch (FileNotFoundException e)
            {
                // The defaults file is written under the current m_fileName, which here is the
                // initializer value config.alc.
                CreateConfigFile();
                // Rethrown after the defaults are on disk, so the caller still sees the failure
                // and must construct again to load the new file.
                throw e;
            }
        }

        /// <summary>
        /// Constructor from file
        /// </summary>
        public ConfigFile(ref Localizator loc, string fileName)
        {
            // Assigned first for the same reason as in the default constructor: Language lines
            // call into the localizator during reading.
            m_loc = loc;
            m_recentFiles = new RecentFiles(recentFilesCount);

            // Same recovery as the default constructor: only a missing file is handled, and the
            // exception still escapes.
            try
            {
                // Set before OpenConfigFile so that both reading and, on a missing file,
                // CreateConfigFile use the given name instead of config.alc.
                m_fileName = fileName;
                OpenConfigFile();
            }
            catch (FileNotFoundException e)
            {
                // Writes defaults to fileName, because m_fileName was already replaced before the
                // open attempt.
                CreateConfigFile();
                throw e;
            }
        }
        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Open config file
        /// </summary>
        public void OpenConfigFile()
        {
            // A relative name such as config.alc resolves against the process's current working
            // directory.
            m_streamReaderConfigFile = new StreamReader(m_fileName);

            // Position given to each WorkspaceFile entry in file order: the first becomes index 0,
            // the next index 1, and so on.
            int recentWorkSpaceIndex = 0;
            while (!m_streamReaderConfigFile.EndOfStream)
            {
                // Splitting on every '=' means "ComPort=COM15" gives two parts, while "A=b=c"
                // gives three and a blank line gives one. Both of those fall to the exception
                // below, so a stored value can never contain '='.
                string[] keyAndValue = m_streamReaderConfigFile.ReadLine().Split('=');

                // Keys are compared exactly and case-sensitively, with no trimming. A two-part
                // line whose key matches nothing, such as "ShowAlt =true", is skipped silently.
                if (keyAndValue.Length == 2)
                {
                    // Each line takes effect as soon as it is read, so a repeated key overwrites
                    // the earlier value. Repeated WorkspaceFile lines do not overwrite; each fills
                    // the next index.
                    if (keyAndValue[0] == "WorkspaceFile")
                    {
                        // Adds the recent file at the position given by the counter, which the
                        // next line then advances.
                        m_recentFiles.AddAt(keyAndValue[1], recentWorkSpaceIndex);
                        recentWorkSpaceIndex++;
                    }
                    else if (keyAndValue[0] == "OpenDirectory")
                        m_openDirectory = keyAndValue[1];
                    else if (keyAndValue[0] == "SaveDirectory")
                        m_saveDirectory = keyAndValue[1];
                    else if (keyAndValue[0] == "Language")
                        m_loc.SetLanguage(keyAndValue[1]);

                    #region ProgramSettings
                    else if (keyAndValue[0] == "ShowAlt")
                        ProgramSettings.showHeight = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowFilterAlt")
                        ProgramSettings.showFiltHeight = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowAbsAlt")
                        ProgramSettings.showAltitude = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowTemperature")
                        ProgramSettings.showTemperature = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowRate" || keyAndValue[0] == "ShowVario")
                        ProgramSettings.showVario = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowSpeed")
                        ProgramSettings.showSpeed = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowMark")
                        ProgramSettings.showMark = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowVoltage")
                        ProgramSettings.showVoltage = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowThrottleInPWM")
                        ProgramSettings.showThrottleIn = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowThrottleOutPWM")
                        ProgramSettings.showThrottleOut = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowPwsVoltage")
                        ProgramSettings.showPwsVoltage = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowPwsCurrent")
                        ProgramSettings.showPwsCurrent = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowPwsPower")
                        ProgramSettings.showPwsPower = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowPwsEnergy")
                        ProgramSettings.showPwsEnergy = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowDistance")
                        ProgramSettings.showDistance = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowTrajectWall")
                        ProgramSettings.showTrajectWall = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowAeroplaneMark")
                        ProgramSettings.showAeroplaneMark = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowPedestrianMode")
                        ProgramSettings.showPedestrianMode = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowSpeedPoint")
                        ProgramSettings.showSpeedPoint = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "ShowFilledGraphArea")
                        ProgramSettings.showFilledGraphArea = bool.Parse(keyAndValue[1]);
                    #endregion
                    #region SettingsContainer
                    else if (keyAndValue[0] == "ComPort")
                        SettingsContainer.comunicationPort = keyAndValue[1];
                    else if (keyAndValue[0] == "Geoid")
                        SettingsContainer.geoid = keyAndValue[1];
                    else if (keyAndValue[0] == "GE")
                        SettingsContainer.GE = bool.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "AdVersion")
                        SettingsContainer.ad_version = Int32.Parse(keyAndValue[1]);
                    else if (keyAndValue[0] == "SampleTime")
                    {
                        // debug - read sample time;
                        double sampleTimeValue = 0;
                        // Parsed with the invariant culture so that '.' is always the decimal
                        // separator; SaveConfigFile replaces ',' with '.' to match. "0.25" gives
                        // 0.25, and text that cannot be parsed falls back to 0.1.
                        if (double.TryParse(keyAndValue[1], NumberStyles.Any, CultureInfo.InvariantCulture, out sampleTimeValue))
                            SettingsContainer.sampleTime = sampleTimeValue;
                        else
                            SettingsContainer.sampleTime = (double)(0.1);
                    }
                    else if (keyAndValue[0] == "ControlType")
                    {
                        // ControlType falls back to 1 when the value is not an integer, for
                        // example "abc".
                        int controlTypeValue = 0;
                        if (int.TryParse(keyAndValue[1], out controlTypeValue))
                            SettingsContainer.controlType = (int)(controlTypeValue);
                        else
                            SettingsContainer.controlType = 1;
                    }
                    else if (keyAndValue[0] == "ParametersToLog")
                    {
                        // The value must fit in a byte. "300" or "-1" fails TryParse and sets 0.
                        byte parametersToLog = 0;
                        if (byte.TryParse(keyAndValue[1], out parametersToLog))
                            SettingsContainer.parametersToLog = parametersToLog;
                        else
                            SettingsContainer.parametersToLog = 0;
                    }
                    else if (keyAndValue[0] == "SwitchTime")
                    {
                        // SwitchTime falls back to 60 when the value is not an integer.
                        int switchTimeValue = 0;
                        if (int.TryParse(keyAndValue[1], out switchTimeValue))
                            SettingsContainer.switchTime = (int)(switchTimeValue);
                        else
                            SettingsContainer.switchTime = 60;
                    }
                    else if (keyAndValue[0] == "F5JSwitchTime")
                    {
                        // F5JSwitchTime falls back to 30 when the value is not an integer.
                        int f5j_switchTimeValue = 0;
                        if (int.TryParse(keyAndValue[1], out f5j_switchTimeValue))
                            SettingsContainer.f5j_switchTime = (int)(f5j_switchTimeValue);
                        else
                            SettingsContainer.f5j_switchTime = 30;
                    }
                    else if (keyAndValue[0] == "SwitchAltitude")
                    {
                        // debug - read altitude to which have to lower back to hold
                        int switchAltitudeValue = 0;
                        // SwitchAltitude falls back to 200 when the value is not an integer.
                        if (int.TryParse(keyAndValue[1], out switchAltitudeValue))
                            SettingsContainer.switchAltitude = (int)(switchAltitudeValue);
                        else
                            SettingsContainer.switchAltitude = 200;
                    }
                    else if (keyAndValue[0] == "TriggerAltitude")
                    {
                        // debug - read altitude which trigers switch time clock
                        int triggerAltitudeValue = 0;
                        // The fallback is 200, but CreateConfigFile writes 5, so 200 applies only
                        // when a TriggerAltitude line is present but unparsable.
                        if (int.TryParse(keyAndValue[1], out triggerAltitudeValue))
                            SettingsContainer.triggerAltitude = (int)(triggerAltitudeValue);
                        else
                            SettingsContainer.triggerAltitude = 200;
                    }
                    else if (keyAndValue[0] == "DeviceAddress")
                    {
                        // DeviceAddress falls back to 0 when the value is not an integer.
                        int deviceAddressValue = 0;
                        if (int.TryParse(keyAndValue[1], out deviceAddressValue))
                            SettingsContainer.deviceAddress = deviceAddressValue;
                        else
                            SettingsContainer.deviceAddress = 0;
                    }
                    else if (keyAndValue[0] == "TriggerType")
                    {
                        // The accepted texts are exactly the enum member names that SaveConfigFile
                        // writes through ToString, so values round-trip. Any other text leaves
                        // triggerType unchanged.
                        if (keyAndValue[1] == "ALWAYS_ON")
                            SettingsContainer.triggerType = TriggerType.ALWAYS_ON;
                        else if (keyAndValue[1] == "ALTITUDE_TRIGGER")
                            SettingsContainer.triggerType = TriggerType.ALTITUDE_TRIGGER;
                        else if (keyAndValue[1] == "RC_TRIGGER")
                            SettingsContainer.triggerType = TriggerType.RC_TRIGGER;
                    }
                    else if (keyAndValue[0] == "Units")
                    {
                        // Same rule as TriggerType: the value must be an exact, uppercase member
                        // name, or units keeps its current value.
                        if (keyAndValue[1] == "METERS")
                            SettingsContainer.units = Units.METERS;
                        else if (keyAndValue[1] == "FEETS")
                            SettingsContainer.units = Units.FEETS;
                        else if (keyAndValue[1] == "YARDS")
                            SettingsContainer.units = Units.YARDS;
                    }
                    else if (keyAndValue[0] == "SpeedUnits")
                    {
                        // Any text other than the two member names leaves speedUnits unchanged.
                        if (keyAndValue[1] == "KILOMETERS_PER_HOUR")
                            SettingsContainer.speedUnits = Speed_Units.KILOMETERS_PER_HOUR;
                        else if (keyAndValue[1] == "MILES_PER_HOUR")
                            SettingsContainer.speedUnits = Speed_Units.MILES_PER_HOUR;
                    }
                    else if (keyAndValue[0] == "AltitudeSwitchEnabled")
                    {
                        // debug - read weather we wont to use altitude switch
                        SettingsContainer.altitudeSwitchEnabled = bool.Parse(keyAndValue[1]);
                    }
                    else if (keyAndValue[0] == "TimeSwitchEnabled")
                    {
                        // debug - read weather we wont to use time switch
                        SettingsContainer.timeSwitchEnabled = bool.Parse(keyAndValue[1]);
                    }
                    else if (keyAndValue[0] == "BackgroundImageFile")
                    {
                        // Stored verbatim. "BackgroundImageFile=" splits into two parts with an
                        // empty second part, so a null path that was saved as nothing comes back
                        // as an empty string.
                        SettingsContainer.backgroundImageFile = keyAndValue[1];
                    }
                    else if (keyAndValue[0] == "AltitudeFilterValue")
                    {
                        // AltitudeFilterValue falls back to 8, the same value CreateConfigFile
                        // writes.
                        Int32 value;
                        if (Int32.TryParse(keyAndValue[1], out value))
                            SettingsContainer.altitudeFilterValue = value;
                        else
                            SettingsContainer.altitudeFilterValue = 8;
                    }
                    else if (keyAndValue[0] == "VarioFilterValue")
                    {
                        // VarioFilterValue falls back to 16, the same value CreateConfigFile
                        // writes.
                        Int32 value;
                        if (Int32.TryParse(keyAndValue[1], out value))
                            SettingsContainer.varioFilterValue = value;
                        else
                            SettingsContainer.varioFilterValue = 16;
                    }
                    else if (keyAndValue[0] == "AllowEmergencyMotorON")
                    {
                        // Like every bool.Parse here, this accepts only true or false in any
                        // letter case. Any other value throws FormatException, which escapes the
                        // constructor because only a missing file is caught.
                        SettingsContainer.allowMotorEmergencyON = bool.Parse(keyAndValue[1]);
                    }
                    #endregion
                }
                else
                    throw new Exception("Error while reading Config file!");
            }
            // Releases the file so that SaveConfigFile or CreateConfigFile can later open the same
            // name for writing.
            m_streamReaderConfigFile.Close();
        }

        /// <summary>
        /// Save config file
        /// </summary>
        public void SaveConfigFile()
        {
            // Creates or truncates the file, then writes it entirely from the in-memory state in a
            // fixed order. Unknown keys or extra lines in the old file are not kept.
            m_streamWriterConfigFile = new StreamWriter(m_fileName);

            // Write recent workspaces
            for (int i = 0; i < m_recentFiles.RecentWorkSpaceCount; i++)
                if (m_recentFiles.GetFileAt(i) != string.Empty)
                    m_streamWriterConfigFile.WriteLine("WorkspaceFile=" + m_recentFiles.GetFileAt(i));

            // Open directory
            m_streamWriterConfigFile.WriteLine("OpenDirectory=" + m_openDirectory);

            // Save directory
            m_streamWriterConfigFile.WriteLine("SaveDirectory=" + m_saveDirectory);

            // Save language
            m_streamWriterConfigFile.WriteLine("Language=" + m_loc.ActualLanguage);

            #region ShowParameters

            // Save if show height;
            m_streamWriterConfigFile.WriteLine("ShowAlt=" + ProgramSettings.showHeight.ToString());

            // Save if show filtered height;
            m_streamWriterConfigFile.WriteLine("ShowFilterAlt=" + ProgramSettings.showFiltHeight.ToString());

            // Save if show altitude;
            m_streamWriterConfigFile.WriteLine("ShowAbsAlt=" + ProgramSettings.showAltitude.ToString());

            // Save if show temperature;
            m_streamWriterConfigFile.WriteLine("ShowTemperature=" + ProgramSettings.showTemperature.ToString());

            // Save if show vario
            m_streamWriterConfigFile.WriteLine("ShowVario=" + ProgramSettings.showVario.ToString());

            // Save if show speed;
            m_streamWriterConfigFile.WriteLine("ShowSpeed=" + ProgramSettings.showSpeed.ToString());

            // Save if show marks;
            m_streamWriterConfigFile.WriteLine("ShowMark=" + ProgramSettings.showMark.ToString());

            // Save if show voltage;
            m_streamWriterConfigFile.WriteLine("ShowVoltage=" + ProgramSettings.showVoltage.ToString());

            // Save if show throttle in;
            m_streamWriterConfigFile.WriteLine("ShowThrottleInPWM=" + ProgramSettings.showThrottleIn.ToString());

            // Save if show throttle out;
            m_streamWriterConfigFile.WriteLine("ShowThrottleOutPWM=" + ProgramSettings.showThrottleOut.ToString());

            // PWS voltage
            m_streamWriterConfigFile.WriteLine("ShowPwsVoltage=" + ProgramSettings.showPwsVoltage.ToString());

            // PWS current
            m_streamWriterConfigFile.WriteLine("ShowPwsCurrent=" + ProgramSettings.showPwsCurrent.ToString());

            // PWS power
            m_streamWriterConfigFile.WriteLine("ShowPwsPower=" + ProgramSettings.showPwsPower.ToString());

            // PWS energy
            m_streamWriterConfigFile.WriteLine("ShowPwsEnergy=" + ProgramSettings.showPwsEnergy.ToString());

            // Save if show distance
            m_streamWriterConfigFile.WriteLine("ShowDistance=" + ProgramSettings.showDistance.ToString());

            // Save if show trahectory wall
            m_streamWriterConfigFile.WriteLine("ShowTrajectWall=" + ProgramSettings.showTrajectWall.ToString());

            // Save if show speed point
            m_streamWriterConfigFile.WriteLine("ShowSpeedPoint=" + ProgramSettings.showSpeedPoint.ToString());

            // Save if show aeroplane mark
            m_streamWriterConfigFile.WriteLine("ShowAeroplaneMark=" + ProgramSettings.showAeroplaneMark.ToString());

            // Save if show pedestrian mode
            m_streamWriterConfigFile.WriteLine("ShowPedestrianMode=" + ProgramSettings.showPedestrianMode.ToString());

            // Filled graph area colors
            m_streamWriterConfigFile.WriteLine("ShowFilledGraphArea=" + ProgramSettings.showFilledGraphArea.ToString());
            #endregion

            #region SettingsContainer Settings

            // Save comunication port
            m_streamWriterConfigFile.WriteLine("ComPort=" + SettingsContainer.comunicationPort);

            // Save geoid
            m_streamWriterConfigFile.WriteLine("Geoid=" + SettingsContainer.geoid);

            // Save google earth
            m_streamWriterConfigFile.WriteLine("GE=" + SettingsContainer.GE.ToString());

            // Save ad web version
            m_streamWriterConfigFile.WriteLine("AdVersion=" + SettingsContainer.ad_version);

            // debug - sample time;
            m_streamWriterConfigFile.WriteLine("SampleTime=" + SettingsContainer.sampleTime.ToString().Replace(',', '.'));

            // debug - control type
            m_streamWriterConfigFile.WriteLine("ControlType=" + SettingsContainer.controlType.ToString());

            // Save time after which the model should return back to hold
            m_streamWriterConfigFile.WriteLine("SwitchTime=" + SettingsContainer.switchTime.ToString());

            // F5J time after which the model starts to descenf, because it needs to lend together with track
            m_streamWriterConfigFile.WriteLine("F5JSwitchTime=" + SettingsContainer.f5j_switchTime.ToString());

            // Save altitude to which have to plane lend back to hold
            m_streamWriterConfigFile.WriteLine("SwitchAltitude=" + SettingsContainer.switchAltitude.ToString());

            // Save altitude which triggers the return to hold timer. Under this altitude the hold timer doesnt countdown
            m_streamWriterConfigFile.WriteLine("TriggerAltitude=" + SettingsContainer.triggerAltitude.ToString());

            // Save device address
            m_streamWriterConfigFile.WriteLine("DeviceAddress=" + SettingsContainer.deviceAddress.ToString());

            // Save trigger type
            m_streamWriterConfigFile.WriteLine("TriggerType=" + SettingsContainer.triggerType.ToString());

            // Save if we wont to use altitude trigger
            m_streamWriterConfigFile.WriteLine("AltitudeSwitchEnabled=" + SettingsContainer.altitudeSwitchEnabled.ToString());

            // Save if we wont to use time switch
            m_streamWriterConfigFile.WriteLine("TimeSwitchEnabled=" + SettingsContainer.timeSwitchEnabled.ToString());

            // Save the background image and path to the image
            m_streamWriterConfigFile.WriteLine("BackgroundImageFile=" + SettingsContainer.backgroundImageFile);

            // Save units
            m_streamWriterConfigFile.WriteLine("Units=" + SettingsContainer.units.ToString());

            // Save speed units
            m_streamWriterConfigFile.WriteLine("SpeedUnits=" + SettingsContainer.speedUnits.ToString());

            // Save filter values
            m_streamWriterConfigFile.WriteLine("AltitudeFilterValue=" + SettingsContainer.altitudeFilterValue.ToString());
            // Reading does not depend on key order, apart from the order of WorkspaceFile lines,
            // so placing these after SpeedUnits does not change what is loaded.
            m_streamWriterConfigFile.WriteLine("VarioFilterValue=" + SettingsContainer.varioFilterValue.ToString());
            // bool.ToString writes True or False, which bool.Parse reads back without regard to
            // letter case.
            m_streamWriterConfigFile.WriteLine("AllowEmergencyMotorON=" + SettingsContainer.allowMotorEmergencyON.ToString());

            // Save parameters to log
            m_streamWriterConfigFile.WriteLine("ParametersToLog=" + SettingsContainer.parametersToLog.ToString());
            #endregion
            // Close flushes the buffered lines to disk; until then the file may be empty or
            // incomplete.
            m_streamWriterConfigFile.Close();
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Create config file
        /// </summary>
        private void CreateConfigFile()
        {
            // Overwrites any file of this name with a fixed set of defaults.
            m_streamWriterConfigFile = new StreamWriter(m_fileName);

            // On the next load this value is passed to SetLanguage.
            m_streamWriterConfigFile.WriteLine("Language=Slovak");
            // Lowercase true is accepted because bool.Parse ignores letter case.
            m_streamWriterConfigFile.WriteLine("ShowAlt=true");
            m_streamWriterConfigFile.WriteLine("ShowFilterAlt=true");
            m_streamWriterConfigFile.WriteLine("ShowAbsAlt=true");
            m_streamWriterConfigFile.WriteLine("ShowTemperature=true");
            // Written under the key ShowRate, which OpenConfigFile maps to showVario just like
            // ShowVario. After a SaveConfigFile the key becomes ShowVario.
            m_streamWriterConfigFile.WriteLine("ShowRate=true");
            m_streamWriterConfigFile.WriteLine("ShowMark=true");
            m_streamWriterConfigFile.WriteLine("ShowVoltage=true");
            m_streamWriterConfigFile.WriteLine("ShowThrottleInPWM=true");
            m_streamWriterConfigFile.WriteLine("ShowThrottleOutPWM=true");
            m_streamWriterConfigFile.WriteLine("ShowDistance=true");
            m_streamWriterConfigFile.WriteLine("ShowTrajectWall=true");
            m_streamWriterConfigFile.WriteLine("ShowSpeedPoint=true");
            m_streamWriterConfigFile.WriteLine("ShowAeroplaneMark=true");
            // Matches the static initializer, which is also false.
            m_streamWriterConfigFile.WriteLine("ShowPedestrianMode=false");
            m_streamWriterConfigFile.WriteLine("ComPort=COM15");
            m_streamWriterConfigFile.WriteLine("Geoid=egm84-15");
            m_streamWriterConfigFile.WriteLine("GE=true");
            // Read back with the invariant culture as 1.0, even though the fallback for an
            // unparsable value is 0.1.
            m_streamWriterConfigFile.WriteLine("SampleTime=1.0");
            m_streamWriterConfigFile.WriteLine("ControlType=1");
            m_streamWriterConfigFile.WriteLine("SwitchTime=60");
            m_streamWriterConfigFile.WriteLine("F5JSwitchTime=30");
            m_streamWriterConfigFile.WriteLine("SwitchAltitude=200");
            // 5 here, not the 200 fallback used while reading.
            m_streamWriterConfigFile.WriteLine("TriggerAltitude=5");
            m_streamWriterConfigFile.WriteLine("DeviceAddress=0");
            m_streamWriterConfigFile.WriteLine("AltitudeFilterValue=8");
            m_streamWriterConfigFile.WriteLine("VarioFilterValue=16");
            m_streamWriterConfigFile.WriteLine("AllowEmergencyMotorON=false");
            // Keys left out of this file keep their field or static initializers when it is read.
            // These are the workspace list, the directories, ShowSpeed, the Pws keys,
            // ShowFilledGraphArea, AdVersion, TriggerType, Units, SpeedUnits, both switch flags
            // and BackgroundImageFile. For example, triggerType stays RC_TRIGGER.
            m_streamWriterConfigFile.WriteLine("ParametersToLog=0");
            // Closes and flushes the defaults before the constructor rethrows.
            m_streamWriterConfigFile.Close();
        }
        #endregion Private methods

        #region Properties

        /// <summary>
        /// Get set recent fiels container
        /// </summary>
        public RecentFiles RecentFiles
        {
            // SaveConfigFile writes workspace entries from whichever container this property holds
            // when it is called.
            get { return m_recentFiles; }
            // Replacing the container also changes what the next SaveConfigFile writes.
            set { m_recentFiles = value; }
        }

        /// <summary>
        /// Get set open directory
        /// </summary>
        public string OpenDirectory
        {
            // Changes here stay in memory until SaveConfigFile writes them out.
            get { return m_openDirectory; }
            // The value is saved verbatim, so a path containing '=' cannot be read back.
            set { m_openDirectory = value; }
        }

        /// <summary>
        /// Get set save 
        /// </summary>
        public string SaveDirectory
        {
            // Starts at the same CommonApplicationData subfolder as OpenDirectory until a
            // SaveDirectory line or this setter changes it.
            get { return m_saveDirectory; }
            // The value is written as-is by SaveConfigFile.
            set { m_saveDirectory = value; }
        }        
        #endregion Properties        

        #region Nested settings classes

        /// <summary>
        /// Settings container class
        /// </summary>
        public static class SettingsContainer
        {
            /// <summary>
            /// Settings values
            /// </summary>
            public static string geoid = "egm84-15";
            /// <summary>
            /// Set by the GE key; CreateConfigFile writes true.
            /// </summary>
            public static bool GE = true;
            /// <summary>
            /// Parsed with Int32.Parse, not TryParse, so a non-numeric AdVersion value throws while
            /// reading.
            /// </summary>
            public static int ad_version = 0;
            /// <summary>
            /// Stays 0 until a SampleTime line is read; this differs from the 0.1 fallback used for
            /// unparsable values.
            /// </summary>
            public static double sampleTime = 0;
            /// <summary>
            /// Stays 0 until a ControlType line is read; the fallback used while reading is 1.
            /// </summary>
            public static int controlType = 0;
            public static int switchTime = 0;
            public static int f5j_switchTime = 0;
            public static int switchAltitude = 0;
            public static int triggerAltitude = 0;
            public static int deviceAddress = 0;
            /// <summary>
            /// Null until a ComPort line is read. Saving while it is null writes "ComPort=", which
            /// reads back as an empty string.
            /// </summary>
            public static string comunicationPort = null;
            /// <summary>
            /// Without an initializer this holds the enum's zero value, RC_TRIGGER.
            /// </summary>
            public static TriggerType triggerType;
            public static bool altitudeSwitchEnabled = false;
            public static bool timeSwitchEnabled = false;
            /// <summary>
            /// A null here is saved as an empty value and read back as an empty string.
            /// </summary>
            public static string backgroundImageFile = null;
            /// <summary>
            /// Without an initializer this holds the enum's zero value, METERS.
            /// </summary>
            public static Units units;
            /// <summary>
            /// Without an initializer this holds the enum's zero value, KILOMETERS_PER_HOUR.
            /// </summary>
            public static Speed_Units speedUnits;
            /// <summary>
            /// Stays 0 until an AltitudeFilterValue line is read; an unparsable value gives 8.
            /// </summary>
            public static int altitudeFilterValue = 0;
            /// <summary>
            /// Stays 0 until a VarioFilterValue line is read; an unparsable value gives 16.
            /// </summary>
            public static int varioFilterValue = 0;
            public static bool allowMotorEmergencyON = false;
            /// <summary>
            /// A byte, so the file value must lie between 0 and 255 to be accepted.
            /// </summary>
            public static byte parametersToLog = 0;
        }

        /// <summary>
        /// Program settings container class
        /// </summary>
        public static class ProgramSettings
        {
            /// <summary>
            /// Settings values
            /// </summary>
            public static bool showHeight = true;
            /// <summary>
            /// These display flags are static and shared process-wide, and all default to true
            /// except showPedestrianMode.
            /// </summary>
            public static bool showFiltHeight = true;
            public static bool showAltitude = true;
            public static bool showTemperature = true;
            /// <summary>
            /// Set by either the ShowRate or the ShowVario key; only ShowVario is written on save.
            /// </summary>
            public static bool showVario = true;
            /// <summary>
            /// Absent from the defaults file, so it keeps this true value until a ShowSpeed line
            /// sets it.
            /// </summary>
            public static bool showSpeed = true;
            public static bool showMark = true;
            public static bool showVoltage = true;
            public static bool showThrottleIn = true;
            public static bool showThrottleOut = true;
            /// <summary>
            /// None of the Pws flags appears in the defaults file, so each keeps true until saved
            /// and reloaded.
            /// </summary>
            public static bool showPwsVoltage = true;
            public static bool showPwsCurrent = true;
            public static bool showPwsPower = true;
            public static bool showPwsEnergy = true;
            public static bool showDistance = true;
            public static bool showTrajectWall = true;
            public static bool showSpeedPoint = true;
            public static bool showAeroplaneMark = true;
            /// <summary>
            /// The only display flag that starts as false.
            /// </summary>
            public static bool showPedestrianMode = false;
            /// <summary>
            /// Absent from the defaults file, so it stays true until a ShowFilledGraphArea line
            /// sets it.
            /// </summary>
            public static bool showFilledGraphArea = true;
        }
        #endregion

        #region enumerators

        /// <summary>
        /// Member names are saved through ToString and compared as strings on load, so renaming a
        /// member changes the file format.
        /// </summary>
        public enum Speed_Units { KILOMETERS_PER_HOUR, MILES_PER_HOUR }
        /// <summary>
        /// Member order sets the default: RC_TRIGGER is first, so it is the value of an
        /// uninitialized triggerType.
        /// </summary>
        public enum TriggerType { RC_TRIGGER, ALTITUDE_TRIGGER, ALWAYS_ON }
        /// <summary>
        /// METERS is first, so it is the value units takes when no Units line has been read.
        /// </summary>
        public enum Units { METERS, FEETS, YARDS }
        #endregion
    }
}
