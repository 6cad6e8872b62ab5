namespace BelleRio.Properties
{
    /// <summary>
    /// The program's pictures, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("BelleRio.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Altis_Micro_pcs
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Altis_Micro_pcs"); }
        }

        internal static System.Drawing.Bitmap afm_backg
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("afm_backg"); }
        }

        internal static System.Drawing.Bitmap afm_backg_grey
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("afm_backg_grey"); }
        }

        internal static System.Drawing.Bitmap afm_logo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("afm_logo"); }
        }

        internal static System.Drawing.Bitmap afm_logo_grey
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("afm_logo_grey"); }
        }

        internal static System.Drawing.Bitmap altis_gps_pcs
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("altis_gps_pcs"); }
        }

        internal static System.Drawing.Bitmap altis_v3_pcs
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("altis_v3_pcs"); }
        }

        internal static System.Drawing.Bitmap altis_v4_pcs1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("altis_v4_pcs1"); }
        }

        internal static System.Drawing.Bitmap conw
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("conw"); }
        }

        internal static System.Drawing.Bitmap conw_agps
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("conw_agps"); }
        }

        internal static System.Drawing.Bitmap conw_ami
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("conw_ami"); }
        }

        internal static System.Drawing.Bitmap conw_ano
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("conw_ano"); }
        }

        internal static System.Drawing.Bitmap dis
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dis"); }
        }

        internal static System.Drawing.Bitmap dis_agps
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dis_agps"); }
        }

        internal static System.Drawing.Bitmap dis_ami
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dis_ami"); }
        }

        internal static System.Drawing.Bitmap dis_ano
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dis_ano"); }
        }

        internal static System.Drawing.Bitmap facebook
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("facebook"); }
        }

        internal static System.Drawing.Bitmap finish
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("finish"); }
        }

        internal static System.Drawing.Bitmap finish_agps
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("finish_agps"); }
        }

        internal static System.Drawing.Bitmap finish_ami
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("finish_ami"); }
        }

        internal static System.Drawing.Bitmap finish_ano
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("finish_ano"); }
        }

        internal static System.Drawing.Bitmap finish_error
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("finish_error"); }
        }

        internal static System.Drawing.Bitmap finish_error_agps
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("finish_error_agps"); }
        }

        internal static System.Drawing.Bitmap finish_error_ami
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("finish_error_ami"); }
        }

        internal static System.Drawing.Bitmap finish_error_ano
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("finish_error_ano"); }
        }

        internal static System.Drawing.Bitmap firmware_select_file
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("firmware_select_file"); }
        }

        internal static System.Drawing.Bitmap firmware_select_file_agps
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("firmware_select_file_agps"); }
        }

        internal static System.Drawing.Bitmap firmware_select_file_ami
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("firmware_select_file_ami"); }
        }

        internal static System.Drawing.Bitmap firmware_select_file_ano
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("firmware_select_file_ano"); }
        }

        internal static System.Drawing.Bitmap firmware_select_web
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("firmware_select_web"); }
        }

        internal static System.Drawing.Bitmap firmware_select_web_agps
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("firmware_select_web_agps"); }
        }

        internal static System.Drawing.Bitmap firmware_select_web_ami
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("firmware_select_web_ami"); }
        }

        internal static System.Drawing.Bitmap firmware_select_web_ano
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("firmware_select_web_ano"); }
        }

        internal static System.Drawing.Bitmap fw_file_writing
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fw_file_writing"); }
        }

        internal static System.Drawing.Bitmap fw_file_writing_agps
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fw_file_writing_agps"); }
        }

        internal static System.Drawing.Bitmap fw_file_writing_ami
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fw_file_writing_ami"); }
        }

        internal static System.Drawing.Bitmap fw_file_writing_ano
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fw_file_writing_ano"); }
        }
    }
}
