/*
 * Builds a KML document from one GPS_Record and can write it to disk. The constructor creates the
 * kml root and the Document node. CreatePlacemark and CreatePath then add styles and empty
 * containers, which FillCoordinates fills sample by sample: it smooths positions, sorts points
 * into speed-colour bands and adds heading marks through CreatePlane. FillLabels then adds start
 * and end markers. Every builder appends to the shared xDoc and docNode, so those must exist
 * first. The Convert and Save methods clear that same XmlDocument and rebuild it when the altitude
 * mode changes.
 */
namespace BelleRio
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;

    class KML_FileGenerator
    {
        /// <summary>
        /// The single document instance exposed by XDOC; rebuilds clear and refill it rather than
        /// replace it, so a reference taken earlier sees the new content.
        /// </summary>
        XmlDocument xDoc;
        /// <summary>
        /// Replaced on each rebuild; every builder appends to docNode, so it must point at the
        /// current Document element before they run.
        /// </summary>
        XmlElement rootNode, docNode;
        /// <summary>
        /// Part of the plane-mark spacing formula in FillCoordinates: with 1 s samples, 50 / (1 ×
        /// 10) gives a half-width of 5 samples.
        /// </summary>
        const int C_NUMBER_SAMPLE = 10;
        GPS_Record m_GPSrecord;
        /// <summary>
        /// This flag and the three below are overwritten from program settings in the constructor,
        /// so their initializers matter only before that; later rebuilds reuse the copied values.
        /// </summary>
        bool m_pedestrian;
        /// <summary>
        /// Geoid height at the track's lowest-altitude sample, used as one constant for the whole
        /// track; stays 0 when the GE setting is on or the geoid lookup fails.
        /// </summary>
        private double m_geoidHeight;
        private bool m_trajectWall = true;
        private bool m_aeroMark = true;
        private bool m_speedPoint = true;
        /// <summary>
        /// Starts as ELLIPSOID, so the constructor's SaveKmlEllipsoid call writes the first
        /// document without rebuilding it.
        /// </summary>
        private ALTITUDE_TYPE m_altType = ALTITUDE_TYPE.ELLIPSOID;

        public KML_FileGenerator(GPS_Record record) {
            m_GPSrecord = record;
            // The geoid is loaded and queried only when the GE setting is off, once, at the
            // latitude and longitude of MinAltIndex.
            if (!ConfigFile.SettingsContainer.GE) {
                try {
                    var GeoidHeightCalc = new NETGeographicLib.Geoid(ConfigFile.SettingsContainer.geoid, Path.Combine(mainForm.CesiumPath, @"Geoid"), true, false);
                    this.m_geoidHeight = GeoidHeightCalc.Height(m_GPSrecord.GetLatitudeAt(m_GPSrecord.MinAltIndex), m_GPSrecord.GetLongitudeAt(m_GPSrecord.MinAltIndex));
                } catch (NETGeographicLib.GeographicErr) {
                    this.m_geoidHeight = 0;
                }
            }

            m_trajectWall = ConfigFile.ProgramSettings.showTrajectWall;
            m_aeroMark = ConfigFile.ProgramSettings.showAeroplaneMark;
            m_speedPoint = ConfigFile.ProgramSettings.showSpeedPoint;
            m_pedestrian = ConfigFile.ProgramSettings.showPedestrianMode;

            xDoc = new XmlDocument();
            XmlDeclaration declaration = xDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            rootNode = xDoc.CreateElement("kml");
            rootNode.SetAttribute("xmlns", "http://www.opengis.net/kml/2.2");
            // DocumentElement is still null here, so InsertBefore appends the declaration as the
            // first child and the root follows it.
            xDoc.InsertBefore(declaration, xDoc.DocumentElement);
            xDoc.AppendChild(rootNode);

            docNode = xDoc.CreateElement("Document");
            rootNode.AppendChild(docNode);

            // C# evaluates arguments left to right, so CreatePlacemark's 21 styles and speed
            // placemarks are appended before CreatePath's name, path style and path placemark;
            // FillCoordinates then fills the two returned containers.
            FillCoordinates(CreatePlacemark(), CreatePath());
            FillLabels();
            // With the GE setting on, nothing is written here; the caller gets the document
            // through XDOC or SaveKmlGeoid.
            if (!ConfigFile.SettingsContainer.GE) {
                SaveKmlEllipsoid();
            }
        }

        /// <summary>
        /// Adds two point placemarks, j = 0 for the first sample and j = 1 for the last, each
        /// titled with that sample's local time. Any exception ends the method without a report and
        /// keeps whatever label nodes were already appended.
        /// </summary>
        private void FillLabels() {
            try {
                List<XmlElement> LpmSTart_LpmEnd = new List<XmlElement>();
                LpmSTart_LpmEnd.Add(xDoc.CreateElement("Placemark"));
                LpmSTart_LpmEnd.Add(xDoc.CreateElement("Placemark"));
                for (int j = 0; j < 2; j++) {
                    docNode.AppendChild(LpmSTart_LpmEnd[j]);

                    XmlElement Lname = xDoc.CreateElement("name");
                    string pointLabelTitle;
                    if (j == 0) {
                        pointLabelTitle = "Start " + m_GPSrecord.GetTimeAt(0).ToLocalTime().ToLongTimeString();
                    }
                    else {
                        pointLabelTitle = "End " + m_GPSrecord.GetTimeAt(m_GPSrecord.Samples.Count - 1).ToLocalTime().ToLongTimeString();
                    }
                    XmlText VLname = xDoc.CreateTextNode(pointLabelTitle);
                    LpmSTart_LpmEnd[j].AppendChild(Lname);
                    Lname.AppendChild(VLname);

                    XmlElement Lstyle = xDoc.CreateElement("Style");
                    LpmSTart_LpmEnd[j].AppendChild(Lstyle);

                    XmlElement Licon = xDoc.CreateElement("IconStyle");
                    Lstyle.AppendChild(Licon);

                    // Only the end marker gets an explicit icon and label colour; the start marker
                    // keeps the viewer's default colour.
                    if (j != 0) {
                        XmlElement LiconColor = xDoc.CreateElement("color");
                        XmlText VLiconColor = xDoc.CreateTextNode(((uint)0xFF000000).ToString("x"));
                        Licon.AppendChild(LiconColor);
                        LiconColor.AppendChild(VLiconColor);
                    }

                    XmlElement Liconscale = xDoc.CreateElement("scale");
                    XmlText VLiconscale = xDoc.CreateTextNode("1.2");
                    Licon.AppendChild(Liconscale);
                    Liconscale.AppendChild(VLiconscale);

                    XmlElement Lpictures = xDoc.CreateElement("Icon");
                    Licon.AppendChild(Lpictures);
                    XmlElement Lhref = xDoc.CreateElement("href");
                    XmlText VLhref = xDoc.CreateTextNode("http://maps.google.com/mapfiles/kml/shapes/arrow.png");
                    Lpictures.AppendChild(Lhref);
                    Lhref.AppendChild(VLhref);

                    XmlElement LlabelStyle = xDoc.CreateElement("LabelStyle");
                    Lstyle.AppendChild(LlabelStyle);

                    if (j != 0) {
                        XmlElement Lcolor = xDoc.CreateElement("color");
                        XmlText Vcolor = xDoc.CreateTextNode(((uint)0xFF000000).ToString("x"));
                        LlabelStyle.AppendChild(Lcolor);
                        Lcolor.AppendChild(Vcolor);
                    }

                    XmlElement Lscale = xDoc.CreateElement("scale");
                    XmlText VLscale = xDoc.CreateTextNode("1.2");
                    LlabelStyle.AppendChild(Lscale);
                    Lscale.AppendChild(VLscale);

                    XmlElement Lpoint = xDoc.CreateElement("Point");
                    LpmSTart_LpmEnd[j].AppendChild(Lpoint);

                    // Labels are extruded when the GE setting is on, and otherwise only in GEOID
                    // mode, so the ellipsoid document written on construction has no extruded
                    // labels.
                    if (ConfigFile.SettingsContainer.GE) {
                        XmlElement Lextrude = xDoc.CreateElement("extrude");
                        XmlText VLextrude = xDoc.CreateTextNode("1");
                        Lpoint.AppendChild(Lextrude);
                        Lextrude.AppendChild(VLextrude);
                    }
                    else if (m_altType == ALTITUDE_TYPE.GEOID) {
                        XmlElement Lextrude = xDoc.CreateElement("extrude");
                        XmlText VLextrude = xDoc.CreateTextNode("1");
                        Lpoint.AppendChild(Lextrude);
                        Lextrude.AppendChild(VLextrude);
                    }

                    // In pedestrian mode altitudeMode is left out, which KML treats as
                    // clampToGround, so the altitude in the coordinates is ignored.
                    if (!m_pedestrian) {
                        XmlElement LaltitudeMode = xDoc.CreateElement("altitudeMode");
                        XmlText VLaltitudeMode = xDoc.CreateTextNode("absolute");
                        Lpoint.AppendChild(LaltitudeMode);
                        LaltitudeMode.AppendChild(VLaltitudeMode);
                    }

                    XmlElement Lcoord = xDoc.CreateElement("coordinates");
                    Lpoint.AppendChild(Lcoord);

                    XmlText VLcoord;
                    // Under GE the recorded altitude in metres is used directly; otherwise it goes
                    // through GetConvertALtitudeAt and so depends on m_altType. KML order is
                    // longitude, latitude, altitude, and invariant culture keeps a point as the
                    // decimal separator.
                    if (ConfigFile.SettingsContainer.GE) {
                        if (j == 0) {
                            VLcoord = xDoc.CreateTextNode(this.m_GPSrecord.GetLongitudeAt(0).ToString(CultureInfo.InvariantCulture) + "," + m_GPSrecord.GetLatitudeAt(0).ToString(CultureInfo.InvariantCulture) + "," + m_GPSrecord.GetAltitudeInMetresAt(0).ToString("f1", CultureInfo.InvariantCulture));
                        }
                        else {
                            VLcoord = xDoc.CreateTextNode(this.m_GPSrecord.GetLongitudeAt(m_GPSrecord.Samples.Count - 1).ToString(CultureInfo.InvariantCulture) + "," + m_GPSrecord.GetLatitudeAt(m_GPSrecord.Samples.Count - 1).ToString(CultureInfo.InvariantCulture) + "," + m_GPSrecord.GetAltitudeInMetresAt(m_GPSrecord.Samples.Count - 1).ToString("f1", CultureInfo.InvariantCulture));
                        }
                    }
                    else {
                        if (j == 0) {
                            VLcoord = xDoc.CreateTextNode(this.m_GPSrecord.GetLongitudeAt(0).ToString(CultureInfo.InvariantCulture) + "," + m_GPSrecord.GetLatitudeAt(0).ToString(CultureInfo.InvariantCulture) + "," + GetConvertALtitudeAt(0).ToString("f1", CultureInfo.InvariantCulture));
                        }
                        else {
                            VLcoord = xDoc.CreateTextNode(this.m_GPSrecord.GetLongitudeAt(m_GPSrecord.Samples.Count - 1).ToString(CultureInfo.InvariantCulture) + "," + m_GPSrecord.GetLatitudeAt(m_GPSrecord.Samples.Count - 1).ToString(CultureInfo.InvariantCulture) + "," + GetConvertALtitudeAt(m_GPSrecord.Samples.Count - 1).ToString("f1", CultureInfo.InvariantCulture));
                        }
                    }

                    Lcoord.AppendChild(VLcoord);
                }
            } catch (Exception e) {
                string s = e.Message;
            }
        }

        /// <summary>
        /// Creates one shared style per colour, with ids "0" to "20", and one placemark per speed
        /// band, each holding an empty MultiGeometry. The returned list is indexed by band, so
        /// GetSpeedColorAt must return 0 to 20 and SpeedLimits needs at least 21 entries.
        /// </summary>
        private List<XmlElement> CreatePlacemark() {
            // KML colours, alpha first
            int[] Customcolor = new int[]{
                0x7fffffff,     //x0
                0x7fc0c0c0,     //x1
                0x7f808080,     //x2
            
                0x7f000000,     //x3
                0x7f600000,     //x4

                0x7fff0000,     //x5
                0x7fa77b00,     //x6
                0x7fff9d00,     //x7

                0x7fffff00,     //x8
                0x7f00ff00,     //x9
                0x7f00ffbf,     //x10
                0x7f008080,     //x11
                0x7f00ffff,     //x12
                0x7f00d7ff,     //x13
                0x7f00a5ff,     //x14
                0x7f145fff,     //x15
                0x7f0000ff,     //x16
                0x7f004b96,     //x17
                0x7f000080,     //x18
                0x7f8b008b,     //x19
                0x7f7f00ff      //x20
            }; 

            List<XmlElement> multiPoint = new List<XmlElement>();

            // The unit label is used only in the band descriptions; the limit values are printed
            // as stored.
            string UM = "km/h";
            if (ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.MILES_PER_HOUR)
                UM = "mps";
             //Create names of styles
            for (int i = 0; i < Customcolor.Length; i++) {

                XmlElement style = xDoc.CreateElement("Style");
                style.SetAttribute("id", i.ToString());
                docNode.AppendChild(style);

                XmlElement icon = xDoc.CreateElement("IconStyle");
                style.AppendChild(icon);

                XmlElement color = xDoc.CreateElement("color");
                // Every entry starts with an alpha byte of 7f, so hex formatting always gives
                // eight digits with partial transparency.
                XmlText color2 = xDoc.CreateTextNode(Customcolor[i].ToString("x"));
                icon.AppendChild(color);
                color.AppendChild(color2);

                XmlElement scale = xDoc.CreateElement("scale");
                XmlText scale2 = xDoc.CreateTextNode("0.7");
                icon.AppendChild(scale);
                scale.AppendChild(scale2);

                XmlElement href = xDoc.CreateElement("Icon");
                icon.AppendChild(href);
                XmlElement href2 = xDoc.CreateElement("href");
                XmlText href3 = xDoc.CreateTextNode("http://maps.google.com/mapfiles/kml/shapes/target.png");
                href.AppendChild(href2);
                href2.AppendChild(href3);
            }

            for (int c = 0; c < Customcolor.Length; c++) {

                XmlElement placemark = xDoc.CreateElement("Placemark");
                // With speed points off, the placemark is still built and later filled but never
                // attached, so its points do not appear in the output.
                if (this.m_speedPoint) {
                    docNode.AppendChild(placemark);
                }

                XmlElement Desc1 = xDoc.CreateElement("description");
                // Band 0 shows only its upper limit, and band c shows the range from limit c−1 to
                // limit c, each rounded to two decimals; for example, limits 10.456 and 20 give
                // "10.46 km/h - 20 km/h".
                XmlText Desc2 = xDoc.CreateTextNode(((c == 0) ? "" : Math.Round(m_GPSrecord.SpeedLimits[c - 1],2) + " " + UM + " - ") + Math.Round(m_GPSrecord.SpeedLimits[c],2) + " " + UM);
                placemark.AppendChild(Desc1);
                Desc1.AppendChild(Desc2);

                XmlElement Style1 = xDoc.CreateElement("styleUrl");
                // Links the placemark to the style with the same index created above.
                XmlText Style2 = xDoc.CreateTextNode("#" + c.ToString());
                placemark.AppendChild(Style1);
                Style1.AppendChild(Style2);

                multiPoint.Add(xDoc.CreateElement("MultiGeometry"));

                placemark.AppendChild(multiPoint[c]);
            }
            return multiPoint;
        }

        /// <summary>
        /// Adds the document name and the poly style, then an Altitude placemark holding a
        /// LineString, and returns that line's still-empty coordinates element for FillCoordinates.
        /// </summary>
        private XmlElement CreatePath() {

            XmlElement Pname = xDoc.CreateElement("name");
            XmlText VPname = xDoc.CreateTextNode(m_GPSrecord.RecordName);
            docNode.AppendChild(Pname);
            Pname.AppendChild(VPname);
            XmlElement Pstyle = xDoc.CreateElement("Style");
            Pstyle.SetAttribute("id", "poly");
            docNode.AppendChild(Pstyle);

            XmlElement PlineStyle = xDoc.CreateElement("LineStyle");
            Pstyle.AppendChild(PlineStyle);

            XmlElement Pcolor = xDoc.CreateElement("color");
            XmlText Vcolor = xDoc.CreateTextNode("99ffaa00");
            PlineStyle.AppendChild(Pcolor);
            Pcolor.AppendChild(Vcolor);

            XmlElement Pwidth = xDoc.CreateElement("width");
            // With the trajectory wall on, the width is 0 and extrude is 1, so only the extruded
            // wall down to the ground is drawn in the shared colour; with it off, a 2-pixel line
            // with no wall is drawn.
            XmlText Vwidth = xDoc.CreateTextNode(this.m_trajectWall ? "0" : "2");
            PlineStyle.AppendChild(Pwidth);
            Pwidth.AppendChild(Vwidth);

            XmlElement PpolyStyle = xDoc.CreateElement("PolyStyle");
            Pstyle.AppendChild(PpolyStyle);

            XmlElement PpolyColor = xDoc.CreateElement("color");
            XmlText VpolyColor = xDoc.CreateTextNode("99ffaa00");
            PpolyStyle.AppendChild(PpolyColor);
            PpolyColor.AppendChild(VpolyColor);
            XmlElement Pplacemark = xDoc.CreateElement("Placemark");
            docNode.AppendChild(Pplacemark);

            XmlElement PplacemarkName = xDoc.CreateElement("name");
            XmlText VplacemarkName = xDoc.CreateTextNode("Altitude");
            Pplacemark.AppendChild(PplacemarkName);
            PplacemarkName.AppendChild(VplacemarkName);

            XmlElement Pdescription = xDoc.CreateElement("styleUrl");
            XmlText Vdescription = xDoc.CreateTextNode("#poly");
            Pplacemark.AppendChild(Pdescription);
            Pdescription.AppendChild(Vdescription);

            XmlElement Line = xDoc.CreateElement("LineString");
            Pplacemark.AppendChild(Line);

            XmlElement Lextrude = xDoc.CreateElement("extrude");
            XmlText Vextrude = xDoc.CreateTextNode(this.m_trajectWall ? "1" : "0");
            Line.AppendChild(Lextrude);
            Lextrude.AppendChild(Vextrude);

            XmlElement Ltessellate = xDoc.CreateElement("tessellate");
            XmlText Vtessellate = xDoc.CreateTextNode("1");
            Line.AppendChild(Ltessellate);
            Ltessellate.AppendChild(Vtessellate);

            // Pedestrian mode omits altitudeMode, so the path is clamped to the ground.
            if (!m_pedestrian) {
                XmlElement LaltitudeMode = xDoc.CreateElement("altitudeMode");
                XmlText ValtitudeMode = xDoc.CreateTextNode("absolute");
                Line.AppendChild(LaltitudeMode);
                LaltitudeMode.AppendChild(ValtitudeMode);
            }

            XmlElement Lcoord = xDoc.CreateElement("coordinates");
            Line.AppendChild(Lcoord);
            return Lcoord;
        }

        /// <summary>
        /// Walks every sample. For each kept sample it appends a smoothed position to the path and
        /// a point to that sample's speed band, and at spaced intervals it adds heading marks.
        /// </summary>
        private void FillCoordinates(List<XmlElement> multiPoint, XmlElement coordNode) {
            int Ldiff, c;
            // Half-width in samples of the window used to decide on plane marks. SampleTimeInSec ×
            // 10 is truncated to int, so it must be at least 1 to avoid dividing by zero. Once it
            // exceeds 50 the result is 0, and then no sample passes the movement test.
            int diffSampleForPlaneMark = 50 / (int)(m_GPSrecord.SampleTimeInSec * C_NUMBER_SAMPLE);
            c = 0;
            // Thinning stride that keeps roughly 800 points. A 3600 s track at 1 s per sample
            // gives 4, so every fourth sample is used; short tracks clamp to 1 and use every
            // sample.
            Ldiff = (int)(m_GPSrecord.TotalTimeInSec / 800 / (m_GPSrecord.SampleTimeInSec));
            if (Ldiff < 1) Ldiff = 1;
            for (int i = 0; i < m_GPSrecord.Samples.Count; i++) {
                int t_i = i;
                // Positions are averaged over 31 samples, 15 on each side, and indices past either
                // end reuse the first or last sample; for example, at i = 3 the window −12..18
                // counts sample 0 thirteen times.
                int average_count = 15;
                int lower_limit = i - average_count;
                int upper_limit = i + average_count + 1;
                double sumLati = 0.0;
                double sumLong = 0.0;

                // Only samples on the stride that ShowSample accepts produce output; the altitude
                // is not smoothed and comes from sample i alone.
                if (i % Ldiff == 0 && m_GPSrecord.ShowSample(i)) {
                    for (int counter = lower_limit; counter < upper_limit; counter++) {
                        if (counter < 0) {
                            sumLati += m_GPSrecord.GetLatitudeAt(0);
                            sumLong += m_GPSrecord.GetLongitudeAt(0);
                        }
                        else if (counter > m_GPSrecord.Samples.Count - 1) {
                            sumLati += m_GPSrecord.GetLatitudeAt(m_GPSrecord.Samples.Count - 1);
                            sumLong += m_GPSrecord.GetLongitudeAt(m_GPSrecord.Samples.Count - 1);
                        }
                        else {
                            sumLati += m_GPSrecord.GetLatitudeAt(counter);
                            sumLong += m_GPSrecord.GetLongitudeAt(counter);
                        }
                    }

                    sumLati /= average_count * 2 + 1;
                    sumLong /= average_count * 2 + 1;

                    XmlText LineCoord;
                    if (ConfigFile.SettingsContainer.GE) {
                        // Each path vertex starts with a line break, so the coordinates text lists
                        // one vertex per line.
                        LineCoord = xDoc.CreateTextNode("\r\n" + sumLong.ToString("f6", CultureInfo.InvariantCulture) + "," + sumLati.ToString("f6", CultureInfo.InvariantCulture) + "," + m_GPSrecord.GetAltitudeInMetresAt(i).ToString("f1", CultureInfo.InvariantCulture));
                    }
                    else {
                        LineCoord = xDoc.CreateTextNode("\r\n" + sumLong.ToString("f6", CultureInfo.InvariantCulture) + "," + sumLati.ToString("f6", CultureInfo.InvariantCulture) + "," + this.GetConvertALtitudeAt(i).ToString("f1", CultureInfo.InvariantCulture));
                    }
                    coordNode.AppendChild(LineCoord);

                    XmlElement Point = xDoc.CreateElement("Point");
                    // The point goes into the MultiGeometry of its speed band, so it is drawn with
                    // that band's colour style.
                    multiPoint[m_GPSrecord.GetSpeedColorAt(i)].AppendChild(Point);
                    if (!m_pedestrian) {
                        XmlElement LaltitudeMode = xDoc.CreateElement("altitudeMode");
                        XmlText ValtitudeMode = xDoc.CreateTextNode("absolute");
                        Point.AppendChild(LaltitudeMode);
                        LaltitudeMode.AppendChild(ValtitudeMode);
                    }

                    XmlElement Lcoord2 = xDoc.CreateElement("coordinates");
                    Point.AppendChild(Lcoord2);
                    
                    XmlText VLcoord2;

                    if (ConfigFile.SettingsContainer.GE) {
                        VLcoord2 = xDoc.CreateTextNode(sumLong.ToString("f6", CultureInfo.InvariantCulture) + "," + sumLati.ToString("f6", CultureInfo.InvariantCulture) + "," + m_GPSrecord.GetAltitudeInMetresAt(i).ToString("f1", CultureInfo.InvariantCulture));
                    }
                    else {
                        VLcoord2 = xDoc.CreateTextNode(sumLong.ToString("f6", CultureInfo.InvariantCulture) + "," + sumLati.ToString("f6", CultureInfo.InvariantCulture) + "," + GetConvertALtitudeAt(i).ToString("f1", CultureInfo.InvariantCulture));
                    }

                    Lcoord2.AppendChild(VLcoord2);

                    // A plane mark needs a full half-width window inside the track and an index
                    // past c, the last mark plus the half-width, so marks are at least half-width
                    // + 1 samples apart. It also needs longitude or latitude to change by more
                    // than 0.001 degrees across the window, so stationary stretches get none.
                    if (t_i - diffSampleForPlaneMark > 0 && t_i + diffSampleForPlaneMark < m_GPSrecord.Samples.Count && t_i > c) {
                        if (Math.Abs(m_GPSrecord.GetLongitudeAt(t_i + diffSampleForPlaneMark) - m_GPSrecord.GetLongitudeAt(t_i - diffSampleForPlaneMark)) > 0.001 ||
                            Math.Abs(m_GPSrecord.GetLatitudeAt(i + diffSampleForPlaneMark) - m_GPSrecord.GetLatitudeAt(t_i - diffSampleForPlaneMark)) > 0.001) {
                            // The heading is taken over the clamped smoothing window i−15..i+16,
                            // not over the half-width used for the movement test.
                            if (m_aeroMark && m_GPSrecord.ShowSample(t_i))
                                CreatePlane(Math.Min(upper_limit, m_GPSrecord.Samples.Count - 1), Math.Max(lower_limit, 0), sumLati, sumLong, t_i);
                            // c advances whenever movement is detected, even when plane marks are
                            // turned off.
                            c = t_i + diffSampleForPlaneMark;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends a standalone placemark at the smoothed position, with an icon rotated toward the
        /// direction of travel from previousSampleIndex to nextSampleIndex.
        /// </summary>
        void CreatePlane(int nextSampleIndex, int previousSampleIndex, double sumLati, double sumLong, int t_i) {
            int c = t_i;
            XmlElement sPlacemark = xDoc.CreateElement("Placemark");
            docNode.AppendChild(sPlacemark);

            XmlElement StyleM = xDoc.CreateElement("Style");
            sPlacemark.AppendChild(StyleM);

            XmlElement iconMark = xDoc.CreateElement("IconStyle");
            StyleM.AppendChild(iconMark);

            XmlElement color = xDoc.CreateElement("color");
            XmlText color2 = xDoc.CreateTextNode(((uint)0xFF000000).ToString("x"));
            iconMark.AppendChild(color);
            color.AppendChild(color2);

            XmlElement scaleM = xDoc.CreateElement("scale");
            XmlText scale2M = xDoc.CreateTextNode("1.0");
            iconMark.AppendChild(scaleM);
            scaleM.AppendChild(scale2M);

            // Atan2 takes the weighted longitude change first and the latitude change second, so 0
            // means north and 90 east. For example, a longitude change of 0.002 and a latitude
            // change of 0.003 give Atan2(0.001, 0.001) = π/4, a heading of 45.
            double dtanWind = Math.Atan2(m_GPSrecord.GetLongitudeAt(nextSampleIndex) / 2 - m_GPSrecord.GetLongitudeAt(previousSampleIndex) / 2, m_GPSrecord.GetLatitudeAt(nextSampleIndex) / 3 - m_GPSrecord.GetLatitudeAt(previousSampleIndex) / 3);
            XmlElement Ldtan = xDoc.CreateElement("heading");
            // Converts radians to degrees, truncated toward zero by the int cast; westward travel
            // gives negative headings.
            XmlText Vdtan = xDoc.CreateTextNode(((int)(dtanWind * 360 / 2 / Math.PI)).ToString());
            iconMark.AppendChild(Ldtan);
            Ldtan.AppendChild(Vdtan);

            XmlElement picturesM = xDoc.CreateElement("Icon");
            iconMark.AppendChild(picturesM);
            XmlElement hrefM = xDoc.CreateElement("href");
            XmlText href2M = xDoc.CreateTextNode("http://maps.google.com/mapfiles/kml/shapes/airports.png");
            picturesM.AppendChild(hrefM);
            hrefM.AppendChild(href2M);

            XmlElement pointM = xDoc.CreateElement("Point");
            sPlacemark.AppendChild(pointM);

            // Absolute unless pedestrian; in pedestrian mode the point is clamped to the ground
            // explicitly under GE, and otherwise the element is omitted.
            if (!m_pedestrian) {
                XmlElement LaltitudeMode = xDoc.CreateElement("altitudeMode");
                XmlText ValtitudeMode = xDoc.CreateTextNode("absolute");
                pointM.AppendChild(LaltitudeMode);
                LaltitudeMode.AppendChild(ValtitudeMode);
            }
            else if (ConfigFile.SettingsContainer.GE) {
                XmlElement LaltitudeMode = xDoc.CreateElement("altitudeMode");
                XmlText ValtitudeMode = xDoc.CreateTextNode("clampToGround");
                pointM.AppendChild(LaltitudeMode);
                LaltitudeMode.AppendChild(ValtitudeMode);
            }

            XmlElement coordM = xDoc.CreateElement("coordinates");
            pointM.AppendChild(coordM);
            XmlText coord2M;
            // Both branches format the same string with the en-GB culture, whose decimal separator
            // is a point, and take the altitude from GetConvertALtitudeAt at sample t_i.
            if (ConfigFile.SettingsContainer.GE) {
                coord2M = xDoc.CreateTextNode(sumLong.ToString("f6", CultureInfo.GetCultureInfo("en-GB")) + "," + sumLati.ToString("f6", CultureInfo.GetCultureInfo("en-GB")) + "," + GetConvertALtitudeAt(c).ToString("f1", CultureInfo.GetCultureInfo("en-GB")));
            }
            else {
                coord2M = xDoc.CreateTextNode(sumLong.ToString("f6", CultureInfo.GetCultureInfo("en-GB")) + "," + sumLati.ToString("f6", CultureInfo.GetCultureInfo("en-GB")) + "," + GetConvertALtitudeAt(c).ToString("f1", CultureInfo.GetCultureInfo("en-GB")));
            }

            coordM.AppendChild(coord2M);
        }

        /// <summary>
        /// Returns the live document; later conversions rebuild this same instance.
        /// </summary>
        public XmlDocument XDOC {
            get { return xDoc; }
        }

        /// <summary>
        /// GEOID returns the recorded altitude in metres; the ellipsoid and default cases return
        /// GetHeightInOnlyMetricAt when the wall setting is on. These branches read the current
        /// program settings, not the flags copied in the constructor.
        /// </summary>
        public double GetConvertALtitudeAt(int index) {
            switch (m_altType) {
                case ALTITUDE_TYPE.ELLIPSOID:
                    if (ConfigFile.ProgramSettings.showTrajectWall) {
                        return m_GPSrecord.GetHeightInOnlyMetricAt(index);
                    }
                    else {
                        if (ConfigFile.ProgramSettings.showTrajectWall && ConfigFile.ProgramSettings.showPedestrianMode)
                            return m_GPSrecord.GetAltitudeInMetresAt(index) + this.m_geoidHeight;
                        return m_GPSrecord.GetHeightInOnlyMetricAt(index);
                    }
                case ALTITUDE_TYPE.GEOID:
                    return m_GPSrecord.GetAltitudeInMetresAt(index);
                default:
                    if (ConfigFile.ProgramSettings.showTrajectWall) {
                        return m_GPSrecord.GetHeightInOnlyMetricAt(index);
                    }
                    else {
                        if (ConfigFile.ProgramSettings.showTrajectWall && ConfigFile.ProgramSettings.showPedestrianMode)
                            return m_GPSrecord.GetAltitudeInMetresAt(index) + this.m_geoidHeight;
                        return m_GPSrecord.GetHeightInOnlyMetricAt(index);
                    }
            }
        }

        /// <summary>
        /// Does nothing when already in GEOID mode. Otherwise it sets the mode first, because the
        /// builders read m_altType, then clears and rebuilds the document in the constructor's
        /// order. The new document has extruded labels and recorded altitudes.
        /// </summary>
        public void ConvertToGeoid() {
            if (m_altType != ALTITUDE_TYPE.GEOID) {
                m_altType = ALTITUDE_TYPE.GEOID;
                // RemoveAll drops the declaration and root as well, so both are recreated below.
                xDoc.RemoveAll();


                XmlDeclaration declaration = xDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                rootNode = xDoc.CreateElement("kml");
                rootNode.SetAttribute("xmlns", "http://www.opengis.net/kml/2.2");
                xDoc.InsertBefore(declaration, xDoc.DocumentElement);
                xDoc.AppendChild(rootNode);

                docNode = xDoc.CreateElement("Document");
                rootNode.AppendChild(docNode);

                FillCoordinates(CreatePlacemark(), CreatePath());
                FillLabels();
            }
        }

        /// <summary>
        /// Mirror of ConvertToGeoid for ELLIPSOID mode; it neither saves the file nor recomputes
        /// the geoid height.
        /// </summary>
        public void ConvertToEllipsoid() {
            if (m_altType != ALTITUDE_TYPE.ELLIPSOID) {
                m_altType = ALTITUDE_TYPE.ELLIPSOID;
                xDoc.RemoveAll();


                XmlDeclaration declaration = xDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                rootNode = xDoc.CreateElement("kml");
                rootNode.SetAttribute("xmlns", "http://www.opengis.net/kml/2.2");
                xDoc.InsertBefore(declaration, xDoc.DocumentElement);
                xDoc.AppendChild(rootNode);

                docNode = xDoc.CreateElement("Document");
                rootNode.AppendChild(docNode);

                FillCoordinates(CreatePlacemark(), CreatePath());
                FillLabels();
            }
        }

        /// <summary>
        /// Ensures an ellipsoid-mode document, rebuilding it only on a mode change, then writes it
        /// to a fixed folder chain under the common application data folder.
        /// </summary>
        public void SaveKmlEllipsoid() {
            if (m_altType != ALTITUDE_TYPE.ELLIPSOID) {
                m_altType = ALTITUDE_TYPE.ELLIPSOID;
                xDoc.RemoveAll();


                XmlDeclaration declaration = xDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                rootNode = xDoc.CreateElement("kml");
                rootNode.SetAttribute("xmlns", "http://www.opengis.net/kml/2.2");
                xDoc.InsertBefore(declaration, xDoc.DocumentElement);
                xDoc.AppendChild(rootNode);

                docNode = xDoc.CreateElement("Document");
                rootNode.AppendChild(docNode);

                FillCoordinates(CreatePlacemark(), CreatePath());
                FillLabels();
            }
            string folderPath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TalroRo"), "BelleRio"), "Cesium"), "Kml");

            // CreateDirectory also creates any missing parent folders in the chain.
            if (!Directory.Exists(folderPath)) {
                Directory.CreateDirectory(folderPath);
            }
            // The file name is the record name with each " #" turned into "_", so "Flight #3"
            // becomes Flight_3.kml; an existing file of that name is overwritten.
            this.XDOC.Save(Path.Combine(folderPath, m_GPSrecord.RecordName.Replace(" #", "_") + ".kml"));
        }

        /// <summary>
        /// Same as SaveKmlEllipsoid but in GEOID mode; it writes to the caller's filePath and
        /// leaves the document in GEOID mode afterwards.
        /// </summary>
        public void SaveKmlGeoid(string filePath) {
            if (m_altType != ALTITUDE_TYPE.GEOID) {
                m_altType = ALTITUDE_TYPE.GEOID;
                xDoc.RemoveAll();


                XmlDeclaration declaration = xDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                rootNode = xDoc.CreateElement("kml");
                rootNode.SetAttribute("xmlns", "http://www.opengis.net/kml/2.2");
                xDoc.InsertBefore(declaration, xDoc.DocumentElement);
                xDoc.AppendChild(rootNode);

                docNode = xDoc.CreateElement("Document");
                rootNode.AppendChild(docNode);

                FillCoordinates(CreatePlacemark(), CreatePath());
                FillLabels();
            }

            XDOC.Save(filePath);
        }

        /// <summary>
        /// Chooses the altitude source in GetConvertALtitudeAt and whether labels are extruded when
        /// the GE setting is off.
        /// </summary>
        enum ALTITUDE_TYPE { GEOID, ELLIPSOID}
    }
}
