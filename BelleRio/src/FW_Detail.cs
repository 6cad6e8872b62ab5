/*
 * Holds one entry parsed from a '*'-separated line: version, group, URL, and an English plus an
 * optional localized change log. Readers get file names cut from the URL, the version as a number,
 * and the localized log when it is present.
 */
using System;
using System.IO;
using System.Globalization;


namespace BelleRio
{
    public class FW_Detail
    {
        private int m_group = default(int);
        private bool m_forced = default(bool);

        private string m_changeLog_EN = String.Empty;
        private string m_changeLog_LANG = String.Empty;
        private string m_url = String.Empty;
        private string m_name = String.Empty;
        private string m_version = String.Empty;

        /// <summary>
        /// Fields are version*group*url*englishLog*localLog, so
        /// "2.1*2*pkg/a_2.1.bin*Fixes*Correctifs" gives version "2.1", group 2 and both logs. The
        /// localized log is kept only with exactly five fields, so four, six or more leave it
        /// empty. Fewer than four fields throws IndexOutOfRangeException, and a non-numeric group
        /// throws FormatException.
        /// </summary>
        public FW_Detail(string FW_desc,bool forced)
        {
            String[] fwDetails = FW_desc.Split('*');
            
            m_version		= fwDetails[0];
            
            m_group			= Convert.ToInt32(fwDetails[1]);
            m_url			= fwDetails[2];
            m_changeLog_EN	= fwDetails[3];

			if(fwDetails.Length == 5)
			{
				m_changeLog_LANG = fwDetails[4];	
			}

            m_forced = forced;
        }

        public FW_Detail()
        {
        }

        public double Version_Double
        {
            get
            {
                // The invariant culture reads "2.1" as 2.1 on any locale.
                return double.Parse(m_version, CultureInfo.InvariantCulture);
            }
        }

        public string Version_Text
        {
            get
            {
                return m_version;
            }
            set
            {
                m_version = value;
                // The group comes from the first character only: "3.2" gives 3 but "12.0" gives 1,
                // and an empty version throws.
                m_group = int.Parse(m_version.Substring(0, 1));
            }
        }

        public int Group
        {
            get
            {
                return m_group;
            }
        }

		public string Description
		{
			get
			{
				// A non-empty localized log wins; otherwise the English one is returned.
				if("" != m_changeLog_LANG.ToString()){ return m_changeLog_LANG; }
				return m_changeLog_EN;
			}
		}

        public string Name
        {
            get
            {
                // For example, "pkg/a_2.1.bin" gives "a_2.1".
                return Path.GetFileNameWithoutExtension(m_url);
            }
        }

        public string NameWithExtension
        {
            get
            {
                return Path.GetFileName(m_url);
            }
        }

        public string URL
        {
            get
            {
                return m_url;
            }
        }

        public bool Forced
        {
            get
            {
                return m_forced;
            }
        }
    }
}
