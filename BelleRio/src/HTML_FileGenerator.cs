/*
 * Writes HTML pages that show a KML track on a 3D globe, in two independent modes picked by the
 * constructor used. The seven-argument constructor at once builds a Google Earth page by cutting
 * the KML text into JavaScript string literals passed to parseKml. It writes that page to an Html
 * folder and exposes the path through HTML_Address. The two-path constructor prepares Cesium pages
 * instead: RefreshFile and FullWebPage build a viewer that loads Kml/<name>.kml by relative path,
 * and WaitingWebPage writes a spinner placeholder. Camera values logged by the page's tick script
 * come back through FillCameraParameters, and once all six have arrived, later pages restore that
 * view instead of flying to the track.
 */
using System;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;

namespace BelleRio
{
    class HTML_FileGenerator
    {
        //
        //  GOOGLE MAP FILE
        //
        private const string C_START_HTML_TEXT =    "<html>\n"+
                                                    "<head>\n" +
                                                    "<title>BelleRio</title>\n" +
                                                    "<script src=\"http://www.google.com/jsapi?key=\"BelleRio\"> </script>\n" +
                                                    "<script type=\"text/javascript\">\n" +
                                                    "var ge;\n" +
                                                    "google.load(\"earth\", \"1\");\n" +
                                                    "function init()\n" +
                                                    "{\n" +
                                                    "google.earth.createInstance('map3d', initCB, failureCB);\n" +
                                                    "}\n" +
                                                    "function initCB(instance)\n" +
                                                    "{\n" +
                                                    "ge = instance;\n" +
                                                    "ge.getWindow().setVisibility(true);\n" +
                                                    "ge.getNavigationControl().setVisibility(ge.VISIBILITY_AUTO);\n" +
                                                    "ge.getOptions().setStatusBarVisibility(true);\n" +
                                                    "ge.getLayerRoot().enableLayerById(ge.LAYER_BORDERS, true);\n" + 
                                                    "var flight = ge.parseKml(\n";

        /// <summary>
        /// Follows the parseKml( argument: it adds the parsed KML to the globe and creates the
        /// LookAt whose set(...) call CreateFile writes next.
        /// </summary>
        private const string C_AFTER_KML_TEXT = "ge.getFeatures().appendChild(flight);\n" +
                                                "var la = ge.createLookAt('');\n";

        /// <summary>
        /// Applies that view, defines the empty failure callback, registers init to run on load and
        /// opens the body where the sized map3d div goes.
        /// </summary>
        private const string C_AFTER_CAMERA_TEXT =  "ge.getView().setAbstractView(la);\n" +
                                                    "}\n"+
                                                    "function failureCB(errorCode) \n{\n}\n" +
                                                    "google.setOnLoadCallback(init);\n</script>\n</head>\n<body style='background-color:Transparent'>\n";

        /// <summary>
        /// Raw KML text; it is escaped and split only inside CreateFile.
        /// </summary>
        private string m_xml;

        /// <summary>
        /// These are pasted into JavaScript unquoted, so they must be numbers with a '.' decimal
        /// point; "45,5" would pass two arguments to la.set.
        /// </summary>
        private string m_cameraLongitude;
        private string m_cameraLatitude;
        private string m_cameraAltitude;

        /// <summary>
        /// Already reduced by 25 pixels in the constructor before being written as the map3d div
        /// size.
        /// </summary>
        private int m_browserH;
        private int m_browserW;
        private string m_fileName;

        private const string C_AFTER_SIZE_TEXT = "\n</div>\n</body>\n</html>\n";
        
        /// <summary>
        /// Stays empty until CreateFile has written the file, because it is set only after
        /// WriteAllLines returns.
        /// </summary>
        private string m_HTML_Address =  String.Empty;

        /// <summary>
        /// Does all its work at construction, since CreateFile runs here, so a write failure
        /// surfaces from new. With browserH 600 and browserW 800, the div is 575px high and 775px
        /// wide.
        /// </summary>
        public HTML_FileGenerator(string xml,int browserH,int browserW,string fileName,string cameraLongitude,string cameraLatitude,string cameraAltitude)
        {
            m_browserH = browserH - 25;
            m_browserW = browserW - 25;
            m_xml = xml;
            m_cameraLatitude = cameraLatitude;
            m_cameraLongitude = cameraLongitude;
            m_cameraAltitude = cameraAltitude;
            m_fileName = fileName;

            CreateFile();
        }

        /// <summary>
        /// Splitting on "&gt;&lt;" removes the brackets between tags, which are put back piece by
        /// piece, and each piece becomes a single-quoted JavaScript literal joined by '+'. For
        /// "&lt;?xml v?&gt;&lt;kml&gt;&lt;Document&gt;&lt;/Document&gt;&lt;/kml&gt;" the pieces are
        /// "&lt;?xml v?", "kml", "Document", "/Document" and "/kml&gt;". They are written as
        /// '&lt;?xml v?&gt;'+, '&lt;kml&gt;'+, '&lt;Document&gt;'+, '&lt;/Document&gt;'+ and
        /// finally '&lt;/kml&gt;'); which ends the parseKml( call.
        /// </summary>
        public void CreateFile()
        {
            // Escaping before the split keeps an apostrophe in a name from ending a literal early.
            // The split pattern has no quote or backslash, so escaping cannot move where pieces
            // break.
            String[] m_xmlLineTab = Regex.Split(EscapeJs(m_xml), "><");
            String m_content = C_START_HTML_TEXT;

            int i = 0;

            try
            {
                foreach (String s in m_xmlLineTab)
                {
                    i++;
                    // A piece spanning several lines becomes one string per line. The first line
                    // gets '<' back and the last gets '>' unless already there, and middle lines
                    // end in a space in place of the line break. Empty lines are skipped. A
                    // closing root line closes the parseKml( call.
                    if (s.Contains("\r\n"))
                    {
                        String[] tempStr = Regex.Split(s, "\r\n");
                        bool closed = false;
                        for (int a = 0; a < tempStr.Length; a++)
                        {
                            if (tempStr[a] != "")
                            {
                                // A piece that begins with the closing root right after the split
                                // has no '<' yet, such as "/kml>\r\n" when the file ends in a line
                                // break, so it is caught here at a == 0.
                                if (tempStr[a].Trim() == "</kml>" || (a == 0 && tempStr[a] == "/kml>"))
                                {
                                    m_content += ("'</kml>');\n");
                                    closed = true;
                                    break;
                                }
                                else if (a == 0)
                                {
                                    // The split removed this line's '<'; the check leaves lines
                                    // that already start with one, such as the XML declaration,
                                    // unchanged.
                                    m_content += ("'" + (tempStr[a].StartsWith("<") ? "" : "<") + tempStr[a] + "'+\n");
                                }
                                else if (a == tempStr.Length - 1)
                                {
                                    // The '>' removed by the split belongs after the piece's last
                                    // line.
                                    m_content += ("'" + tempStr[a] + (tempStr[a].EndsWith(">") ? "" : ">") + "'+\n");
                                }
                                else
                                {
                                    m_content += ("'" + tempStr[a] + " '+\n");
                                }
                            }
                        }
                        // Leaving the outer loop here ignores everything after the closing root.
                        if (closed)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (s != "")
                        {
                            // Here only a piece exactly equal to "/kml>" closes the parseKml( call
                            // with ");". Every piece after it is ignored.
                            if (s == "/kml>")
                            {
                                m_content += ("'<" + s + "');\n");
                                break;
                            }
                            else if (s.StartsWith("<?xm"))
                            {
                                // The declaration piece still has its own '<' from the start of
                                // the text, so only the split-off '>' is added.
                                m_content += ("'" + s + ">'+\n");
                            }
                            else
                            {
                                m_content += ("'<" + s + ">'+\n");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }


            m_content += C_AFTER_KML_TEXT;

            // After the three camera values come fixed ones: altitude relative to ground, then
            // heading 0, tilt 45 and range 900, in the order la.set takes them.
            m_content += ("la.set(" + m_cameraLatitude + "," + m_cameraLongitude + "," + m_cameraAltitude + ", ge.ALTITUDE_RELATIVE_TO_GROUND, 0, 45, 900);\n");
            m_content += C_AFTER_CAMERA_TEXT;
            // The id must match 'map3d' as passed to createInstance in the start text.
            m_content += ("<div id=\"map3d\" style=\"height: " + m_browserH.ToString() + "px; width: " + m_browserW.ToString() + "px;\">");
            m_content += C_AFTER_SIZE_TEXT;
            // WriteAllLines puts a line ending after every element, so each '\n' becomes the
            // platform line ending. The trailing '\n' yields an empty last element, which adds one
            // blank line at the end.
            string[] htmlLines = m_content.Split('\n');
            // This is CommonApplicationData\TalroRo\BelleRio\Html. WriteAllLines does
            // not create folders, so a missing folder throws DirectoryNotFoundException.
            string destinationDirectory = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),Path.Combine("TalroRo", "BelleRio")), "Html");



            if (File.Exists(destinationDirectory + "/" + m_fileName + ".html"))
            {
                File.Delete(destinationDirectory + "/" + m_fileName + ".html");
            }
            File.WriteAllLines(destinationDirectory + "/" + m_fileName + ".html", htmlLines);

            m_HTML_Address = destinationDirectory + "/" + m_fileName + ".html";
        }

        public String HTML_Address
        {
            get { return m_HTML_Address; }
        }

        /// <summary>
        /// Backslashes are doubled before apostrophes are escaped, because the reverse order would
        /// double the backslash just added; "it's C:\k" becomes "it\'s C:\\k".
        /// </summary>
        private static string EscapeJs(string text)
        {
            return text.Replace("\\", "\\\\").Replace("'", "\\'");
        }


        //
        //  CESIUM GLOBE FILE
        //

        private const String C_WEB_WAIT = "<!DOCTYPE html>\n" +
                                            "<html lang=\"en\">\n" +
                                            "<meta charset=\"utf-8\">\n" +
                                            "<meta http-equiv=\"X-UA-Compatible\" content=\"IE=Edge,chrome=1\">\n" +
                                            "<meta name=\"viewport\" content=\"width=device-width, initial-scale=1, maximum-scale=1, minimum-scale=1, user-scalable=no\">\n" +
                                            "<title>BelleRio</title>\n" +
                                            "</head>\n" +
                                            "<body>\n" +
                                            "<div>\n" +
                                            "<img src=\"spinner.gif\" height=\"256\" width=\"256\">\n" +
                                            "</div>\n" +
                                            "</body>\n" +
                                            "</html>\n";

        /// <summary>
        /// RefreshFile writes this in place of the viewer page when there is no connection, and
        /// FullWebPage returns it in the same case.
        /// </summary>
        private const String C_WEB_NOT_CONNECTED = "<!DOCTYPE html>\n" +
                                            "<html lang=\"en\">\n" +
                                            "<meta charset=\"utf-8\">\n" +
                                            "<meta http-equiv=\"X-UA-Compatible\" content=\"IE=Edge,chrome=1\">\n" +
                                            "<meta name=\"viewport\" content=\"width=device-width, initial-scale=1, maximum-scale=1, minimum-scale=1, user-scalable=no\">\n" +
                                            "<title>BelleRio</title>\n" +
                                            "</head>\n" +
                                            "<body>\n" +
                                            "<p><b> No connection to the Internet</b></p>\n" +
                                            "</body>\n" +
                                            "</html>\n";



        /// <summary>
        /// Cesium scripts and styles load from ../Build relative to the written page. The imagery
        /// picker offers three base layers, with the first one selected. The text stops right after
        /// the viewer is created, so a camera setView can be inserted before the KML is loaded.
        /// </summary>
        private const String C_WEB_START_1 = "<!DOCTYPE html>\n" +
                                            "<html lang=\"en\">\n" +
                                            "<meta charset=\"utf-8\">\n" +
                                            "<meta http-equiv=\"X-UA-Compatible\" content=\"IE=Edge,chrome=1\">\n" +
                                            "<meta name=\"viewport\" content=\"width=device-width, initial-scale=1, maximum-scale=1, minimum-scale=1, user-scalable=no\">\n" +
                                            "<title>BelleRio</title>\n" +
                                            "<script src=\"../Build/Cesium/Cesium.js\"></script>\n" +
                                            "<style>\n" +
                                            "\t@import url(../Build/Cesium/Widgets/widgets.css);\n" +
                                            "\thtml, body, #cesiumContainer {\n" +
                                            "\t\twidth: 100%; height: 100%; margin: 0; padding: 0; overflow: hidden;\n" +
                                            "\t}\n" +
                                            "</style>\n" +
                                            "</head>\n" +
                                            "<body>\n" +
                                            "<div id=\"cesiumContainer\"></div>\n" +
                                            "<script>\n" +
                                            "var providerViewModels = [];\n" +
                                            "providerViewModels.push(new Cesium.ProviderViewModel({\n" +
                                            "name : 'ESRI World Imagery',\n" +
                                            "iconUrl : Cesium.buildModuleUrl('Widgets/Images/ImageryProviders/esriWorldImagery.png'),\n" +
                                            "creationFunction : function() {\n" +
                                            "return new Cesium.ArcGisMapServerImageryProvider({\n" +
                                            "url : 'https://services.arcgisonline.com/ArcGIS/rest/services/World_Imagery/MapServer',\n" +
                                            "enablePickFeatures : false\n" +
                                            "});\n" +
                                            "}\n" +
                                            "}));\n" +

                                            "providerViewModels.push(new Cesium.ProviderViewModel({\n" +
                                            "name : 'ESRI World Street Map',\n" +
                                            "iconUrl : Cesium.buildModuleUrl('Widgets/Images/ImageryProviders/esriWorldStreetMap.png'),\n" +
                                            "creationFunction : function() {\n" +
                                            "return new Cesium.ArcGisMapServerImageryProvider({\n" +
                                            "url : 'https://services.arcgisonline.com/ArcGIS/rest/services/NatGeo_World_Map/MapServer/',\n" +
                                            "enablePickFeatures : false\n" +
                                            "});\n" +
                                            "}\n" +
                                            "}));\n" +

                                            "providerViewModels.push(new Cesium.ProviderViewModel({\n" +
                                            "name : 'Open\u00ADStreet\u00ADMap',\n" +
                                            "iconUrl : Cesium.buildModuleUrl('Widgets/Images/ImageryProviders/openStreetMap.png'),\n" +
                                            "creationFunction : function() {\n" +
                                            "return new Cesium.createOpenStreetMapImageryProvider({\n" +
                                            "url : 'https://a.tile.openstreetmap.org/'\n" +
                                            "});\n" +
                                            "}\n" +
                                            "}));\n" +

                                            "var viewer = new Cesium.Viewer('cesiumContainer', {\n" +
                                            "imageryProviderViewModels : providerViewModels,\n" +
                                            "selectedImageryProviderViewModel : providerViewModels[0]\n" +
                                            "});\n";

        /// <summary>
        /// With the file path and C_WEB_AFTER_KML_3, this forms
        /// viewer.dataSources.add(Cesium.KmlDataSource.load('Kml/name.kml')). The path sits inside
        /// single quotes, which is why the name goes through EscapeJs.
        /// </summary>
        private const String C_WEB_BEFORE_KML_2 = "viewer.dataSources.add(Cesium.KmlDataSource\n" +
                                                    ".load('";
        /// <summary>
        /// No semicolon follows the closing parenthesis, so C_WEB_FLY_VIEW_4 can chain .then onto
        /// the promise from dataSources.add. When it is left out, the next line starts with var and
        /// the statement still ends there.
        /// </summary>
        private const String C_WEB_AFTER_KML_3 = "')\n"+
                                                 ")\n";

        /// <summary>
        /// Flies to the loaded entities; it is added only when no saved camera view is applied.
        /// </summary>
        private const String C_WEB_FLY_VIEW_4  = ".then( function (dataSource) {\n" +
                                                "viewer.flyTo(dataSource.entities);\n" +
                                                "});\n";

        private const String C_WEB_TERRAIN_5 = "var terrainProvider = new Cesium.CesiumTerrainProvider({\n" +
                                            "url : '//assets.agi.com/stk-terrain/world'\n" +
                                            "});\n" +
                                            "viewer.terrainProvider = terrainProvider;\n";

        /// <summary>
        /// Reports the camera once it stops. On every eleventh tick (once inc passes 10), it
        /// compares the position with the copy saved at the previous check. If the position is
        /// unchanged and status is 0, it logs six lines such as AFM_get_cam_pos_x&lt;1234.5&gt; and
        /// sets status to 1, so a still camera is reported once. Any movement resets status, so the
        /// next stop is reported again. The tag followed by a value between '&lt;' and '&gt;' is
        /// the format FillCameraParameters parses.
        /// </summary>
        private const String C_WEB_END_6 = "var cam_pos = new Cesium.Cartesian3();\n" +

                                            //TO AVOID CALLING THIS FUNCTION ASYNCHRONOUSLY
                                            "var status = 0;\n"+
                                            "var inc = 0;\n" +
                                            "viewer.clock.onTick.addEventListener(function(clock) {\n"+
                                            "var camera = viewer.camera;\n"+
                                            "inc++;\n"+
                                            "if(inc>10)\n" +
                                            "{\n" +
                                            "if(Cesium.Cartesian3.equals(cam_pos,viewer.camera.position))\n" +
                                            "{\n" +
                                            "if(status == 0)\n" +
                                            "{\n" +
                                            "console.log(\"AFM_get_cam_pos_x<\"+camera.position.x+\">\");\n" +
                                            "console.log(\"AFM_get_cam_pos_y<\"+camera.position.y+\">\");\n" + 
                                            "console.log(\"AFM_get_cam_pos_z<\"+camera.position.z+\">\");\n" +
                                            "console.log(\"AFM_get_cam_heading<\"+camera.heading+\">\");\n" +
                                            "console.log(\"AFM_get_cam_pitch<\"+camera.pitch+\">\");\n" +
                                            "console.log(\"AFM_get_cam_roll<\"+camera.roll+\">\");\n" +
                                            "}\n"+
                                            "status = 1;\n"+
                                            "}\n" +
                                            "else\n" +
                                            "{\n" +
                                            "status = 0;\n"+
                                            "}\n" +
                                            "cam_pos = new Cesium.Cartesian3.clone(viewer.camera.position);\n" +
                                            "inc = 0;\n" +
                                            "}\n" +
                                            "});\n" +
                                            "</script>\n" +
                                            "</body>\n" +
                                            "</html>\n";

        /// <summary>
        /// Prefix shared by all six tags; messages without it are rejected before any split.
        /// </summary>
        private const String S_CAM_GET = "AFM_get_cam";

        //KEYWORD RECEIVE FROM CESIUM
        private const String S_X_GET = "AFM_get_cam_pos_x";
        /// <summary>
        /// Each tag must equal the text logged before '&lt;' in C_WEB_END_6, since the switch
        /// compares the whole first field.
        /// </summary>
        private const String S_Y_GET = "AFM_get_cam_pos_y";
        private const String S_Z_GET = "AFM_get_cam_pos_z";
        private const String S_HEAD_GET = "AFM_get_cam_heading";
        private const String S_PITCH_GET = "AFM_get_cam_pitch";
        private const String S_ROLL_GET = "AFM_get_cam_roll";

        //CAMERA INFO
        double m_X = default(double);
        double m_Y = default(double);
        double m_Z = default(double);

        /// <summary>
        /// In radians, as Cesium's camera reports them, and written back unchanged by SetCameraPos.
        /// </summary>
        double m_heading = default(double);
        double m_pitch = default(double);
        double m_roll = default(double);

        //FLAGS 
        private const byte C_MASK_RESET = 0;
        /// <summary>
        /// One bit per camera value, set when that value parses.
        /// </summary>
        private const byte C_MASK_X     = 1<< ( 0 );
        private const byte C_MASK_Y     = 1<< ( 1 );
        private const byte C_MASK_Z     = 1<< ( 2 );
        private const byte C_MASK_HEAD  = 1<< ( 3 );
        private const byte C_MASK_PITCH = 1<< ( 4 );
        private const byte C_MASK_ROLL  = 1<< ( 5 );
        /// <summary>
        /// (1&lt;&lt;6)-1 is 63, bits 0 to 5, which means all six values have arrived.
        /// </summary>
        private const byte C_MASK_ALL   = (1<<6)-1 ;

        /// <summary>
        /// Cleared only when a message fails to parse. Otherwise the bits stay set, so later
        /// messages update single values and the saved view stays usable.
        /// </summary>
        private byte m_cameraFlags = default(byte);

        //GLOBE INFO
        private string m_filePath = String.Empty;

        private string m_blankPagePath = String.Empty;

        /// <summary>
        /// Deletes pages left from a previous run. The files deleted are the given paths, while
        /// RefreshFile and WaitingWebPage write into the Cesium folder under each path's file name
        /// plus .html. They are the same files only when the given paths point there with that
        /// extension.
        /// </summary>
        public HTML_FileGenerator(string indexPath,string blankPagePath)
        {
            m_filePath = indexPath;
            m_blankPagePath = blankPagePath;

            if (File.Exists(m_filePath))
            {
                File.Delete(m_filePath);
            }

            if (File.Exists(m_blankPagePath))
            {
                File.Delete(m_blankPagePath);
            }
        }

        /// <summary>
        /// Builds the same page as FullWebPage but writes it to the Cesium folder instead of
        /// returning it, so a layout change has to be made in both methods. A recordName "Flight
        /// #2.rec" becomes Kml/Flight_2.kml: the extension is dropped and " #" turns into "_".
        /// </summary>
        public void RefreshFile(String recordName,bool useCameraPos, bool connectedInternet)
        {
            String content = String.Empty;

            if (connectedInternet)
            {
                // A partial view would place the camera with zeros for the missing values, so the
                // saved view is used only when all six bits are set.
                if (m_cameraFlags != C_MASK_ALL) useCameraPos = false;

                content = C_WEB_START_1;

                //CAMERA
                if (useCameraPos)
                {
                    // setView runs before the KML load, and the fly-to is then omitted so it does
                    // not override this view.
                    content += SetCameraPos();
                }

                //KML
                content += C_WEB_BEFORE_KML_2;

                //FILE PATH
                content += "Kml/" + EscapeJs(Path.GetFileNameWithoutExtension(recordName).Replace(" #","_")) + ".kml";

                content += C_WEB_AFTER_KML_3;

                //FLY TO KML
                if (!useCameraPos)
                {
                    content += C_WEB_FLY_VIEW_4;
                }

                content += C_WEB_END_6;
            }
            else
            {
                content = C_WEB_NOT_CONNECTED;
            }

            string[] htmlLines = content.Split('\n');
            // The Cesium folder must already exist, since WriteAllLines does not create it.
            string destinationDirectory = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio")), "Cesium");


            File.WriteAllLines(destinationDirectory + "/" + Path.GetFileNameWithoutExtension(m_filePath) + ".html", htmlLines);
        }

        /// <summary>
        /// Writes the spinner page under the blank-page file name in the Cesium folder and returns
        /// the same markup. spinner.gif is resolved next to that page and is shown at a fixed 256
        /// pixels.
        /// </summary>
        public String WaitingWebPage(int webWidth, int webHeight)
        {
            string content = C_WEB_WAIT;
            
            string[] htmlLines = content.Split('\n');
            
            string destinationDirectory = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio")), "Cesium");

            File.WriteAllLines(destinationDirectory + "/" + Path.GetFileNameWithoutExtension(m_blankPagePath) + ".html", htmlLines);

            return content;
        }

        /// <summary>
        /// Builds exactly the text RefreshFile writes, without touching the disk.
        /// </summary>
        public String FullWebPage(String recordName, bool useCameraPos, bool connectedInternet)
        {
           String content = String.Empty;

            if (connectedInternet)
            {
                if (m_cameraFlags != C_MASK_ALL) useCameraPos = false;

                content = C_WEB_START_1;

                //CAMERA
                if (useCameraPos)
                {
                    content += SetCameraPos();
                }

                //KML
                content += C_WEB_BEFORE_KML_2;

                //FILE PATH
                content += "Kml/" + EscapeJs(Path.GetFileNameWithoutExtension(recordName).Replace(" #", "_")) + ".kml";

                content += C_WEB_AFTER_KML_3;

                //FLY TO KML
                if (!useCameraPos)
                {
                    content += C_WEB_FLY_VIEW_4;
                }

                content += C_WEB_END_6;

            }
            else
            {
                content = C_WEB_NOT_CONNECTED;
            }
            return content;
        }

        /// <summary>
        /// Uses the six stored values whatever m_cameraFlags holds. The invariant culture keeps '.'
        /// as the decimal separator, so 1234.5 prints as 1234.5, not 1234,5, which would split into
        /// two JavaScript arguments. The trailing comma after roll is allowed in a JavaScript
        /// object literal.
        /// </summary>
        public String SetCameraPos()
        {
            String str = String.Empty;

            str += "viewer.camera.setView({\n";
            
            str += "destination : new Cesium.Cartesian3(" + m_X.ToString(CultureInfo.InvariantCulture) + "," + m_Y.ToString(CultureInfo.InvariantCulture) + "," + m_Z.ToString(CultureInfo.InvariantCulture) + "),\n";
            str += "orientation: {\n";
            str += "heading : " + m_heading.ToString(CultureInfo.InvariantCulture) + ",\n";
            str += "pitch : " + m_pitch.ToString(CultureInfo.InvariantCulture) + ",\n";
            str += "roll : " + m_roll.ToString(CultureInfo.InvariantCulture) + ",\n";
            str += "}\n";
            str += "});\n";

            return str;
        }

        /// <summary>
        /// Takes one console line from the page. "AFM_get_cam_pos_x&lt;1234.5&gt;" splits on '&lt;'
        /// and '&gt;' into "AFM_get_cam_pos_x", "1234.5" and "", so it stores 1234.5 in m_X, sets
        /// its bit and returns true. Any text before the tag makes the first field differ, so the
        /// default case returns false without touching the flags.
        /// </summary>
        public bool FillCameraParameters(String data)
        {
            if (!data.Contains(S_CAM_GET))
            {
                return false;
            }

            try
            {
                string[] splitted = data.Split(new char[] { '<', '>' });

                switch (splitted[0])
                {
                    case S_X_GET:
                        m_X = double.Parse(splitted[1], CultureInfo.InvariantCulture);
                        m_cameraFlags |= C_MASK_X;
                        break;

                    case S_Y_GET:
                        m_Y = double.Parse(splitted[1], CultureInfo.InvariantCulture);
                        m_cameraFlags |= C_MASK_Y;
                        break;

                    case S_Z_GET:
                        m_Z = double.Parse(splitted[1], CultureInfo.InvariantCulture);
                        m_cameraFlags |= C_MASK_Z;
                        break;

                    case S_HEAD_GET:
                        m_heading = double.Parse(splitted[1], CultureInfo.InvariantCulture);
                        m_cameraFlags |= C_MASK_HEAD;
                        break;

                    case S_PITCH_GET:
                        m_pitch = double.Parse(splitted[1], CultureInfo.InvariantCulture);
                        m_cameraFlags |= C_MASK_PITCH;
                        break;

                    case S_ROLL_GET:
                        m_roll = double.Parse(splitted[1], CultureInfo.InvariantCulture);
                        m_cameraFlags |= C_MASK_ROLL;
                        break;

                    default:
                        return false;
                }
            }
            catch
            {
                // A bad number, or a tag without '<' that leaves no second field, clears every
                // bit, so all six values must arrive again before a saved view is used.
                m_cameraFlags = C_MASK_RESET;
                return false;
            }

            return true;
        }
    }
}
