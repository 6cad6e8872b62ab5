/*
 * Tests how FlightRecord reads generated flight files. It checks that a frame with a broken check
 * byte ends the data, and that log version 3 files with their shorter settings still read. It also
 * checks marker samples and their effect on the altitude extremes, and the messages for a wrong
 * file type or a flight with too few samples. Files come from FltFile and are changed byte by byte
 * where a test needs a damaged one.
 */
using System.Collections;
using System.IO;
using System.Linq;
using GarroVio;
using Xunit;

namespace BelleRio.Tests
{
    /// <summary>
    /// The rules of the altimeter's flight file as the program reads it: 32-byte frames with a
    /// check byte, the header, and the flights too short to keep.
    /// </summary>
    public class FlightFileRulesTests
    {
        static readonly double[] Climb = { 0, 10, 25, 45, 60, 70, 72, 65, 50, 30, 10, 0 };

        /// <summary>
        /// Reads a file straight into a FlightRecord, without the main window, using the
        /// localization folder the tests share.
        /// </summary>
        static FlightRecord Read(string path)
        {
            var loc = new Localization.Localizator(Support.LocalizationFolder);
            return new FlightRecord(path, 0, 0, 0, loc, 4, "0.0", null, false, DeviceVersion.DEVICE.ALTIS_V4);
        }

        [Fact]
        public void LastGoodFrameIsKeptAndABadFrameEndsTheData()
        {
            string dir = Support.ScratchFolder();
            string whole = Path.Combine(dir, "FLT00001.dat"), cut = Path.Combine(dir, "FLT00002.dat");
            // Without the erased tail the file ends right after its last frame. With no marker
            // there are exactly 12 samples, not 13, over 11 s.
            FltFile.Write(whole, Climb, erasedTail: false);
            FltFile.Write(cut, Climb);
            byte[] bytes = File.ReadAllBytes(cut);
            // The sixth frame covers bytes 160 to 191, so byte 163 is its fourth. Flipping bit
            // 0x40 there breaks that frame's check byte, and the test checks only that fewer than
            // 12 samples are read.
            bytes[5 * 32 + 3] ^= 0x40;                 // spoil the sixth frame
            File.WriteAllBytes(cut, bytes);

            Assert.Equal(Climb.Length, Read(whole).TotalSamples);
            Assert.Equal(11, Read(whole).TotalTimeInSec);
            Assert.True(Read(cut).TotalSamples < Climb.Length);
        }

        [Fact]
        public void LogVersion3FltFileReadsItsSamplesAfterTheLongerSettings()
        {
            string path = Path.Combine(Support.ScratchFolder(), "old.flt");
            // A log 3 file carries only 36 bytes of settings, so its samples start earlier; all 12
            // must still be found, with 72 as the highest.
            FltFile.Write(path, Climb, logVersion: 3);

            FlightRecord flight = Read(path);
            Assert.Equal(Climb.Length, flight.TotalSamples);
            Assert.Equal(72, flight.GetAltitudeAt(flight.MaxAltIndex), 0);
        }

        [Fact]
        public void MarkerClimbsAsItsSampleAndAnAltitudeTriggerStartsTheExtremesAfresh()
        {
            string dir = Support.ScratchFolder();
            string marked = Path.Combine(dir, "FLT00001.dat"), triggered = Path.Combine(dir, "FLT00002.dat");
            FltFile.Write(marked, Climb, markerAt: 6);
            FltFile.Write(triggered, Climb, markerAt: 8, markerType: 9);

            FlightRecord flight = Read(marked);
            // Only one sample is marked, and its diff must lie between -5 and 5.
            Assert.InRange(flight.Samples.Cast<Sample>().Single(s => s.mark).diff, -5, 5);
            flight = Read(triggered);
            // With a type 9 marker after the ninth sample, the highest and lowest altitudes must
            // be those of the unmarked samples, so the marker sample takes no part in them.
            var kept = flight.Samples.Cast<Sample>().Where(s => !s.mark).ToList();
            Assert.Equal(kept.Max(s => s.altitude), flight.GetAltitudeAt(flight.MaxAltIndex));
            Assert.Equal(kept.Min(s => s.altitude), flight.GetAltitudeAt(flight.MinAltIndex));
        }

        [Fact]
        public void WrongFormatAndFlightsWithoutDataGetTheirMessages()
        {
            string dir = Support.ScratchFolder();
            string other = Path.Combine(dir, "FLT00001.dat"), shortFlight = Path.Combine(dir, "FLT00002.dat");
            FltFile.Write(other, Climb);
            byte[] bytes = File.ReadAllBytes(other);
            // Byte 0 is the first payload byte of frame one, and byte 31 is its check byte. The
            // check is the inverted XOR of the payload, so applying the same change to it keeps
            // the frame valid, and only the file type is wrong.
            bytes[0] = (byte)'X'; bytes[31] ^= (byte)('X' ^ 'F');     // "XLT", check byte kept right
            File.WriteAllBytes(other, bytes);
            // Two samples are too few to keep, so this file must give the no-data message.
            FltFile.Write(shortFlight, new double[] { 0, 1 });

            using (var form = new mainForm("", Support.LocalizationFolder))
            using (var ui = new Ui())
            {
                Support.Call(form, "OpenFile", other, false);
                Support.Call(form, "OpenFile", shortFlight, false);
                // Each file gives one message, in the order the files were opened, and neither
                // adds a record.
                Assert.Equal(2, ui.Messages.Count);
                Assert.Contains("Wrong format!", ui.Messages[0]);
                Assert.Equal("File does not contain data!", ui.Messages[1]);
                Assert.Empty(Support.Field<ArrayList>(form, "m_currentRecords"));
            }
        }
    }
}
