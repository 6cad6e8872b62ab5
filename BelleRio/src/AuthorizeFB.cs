using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Facebook;
using System.Text.RegularExpressions;
using System.Web;
using System.Diagnostics;
using BelleRio.Localization;
using System.IO;

namespace BelleRio
{
    /// <summary>
    /// This class safe login to our Facebook account and manage all Facebook stuff process.
    /// </summary>
    public partial class AuthorizeFB : Form
    {
        private MemoryStream ms = new MemoryStream();
        private string m_message;
        public string ApplicationId = "YOUR_FACEBOOK_APP_ID";
        public string ExtendedPermissions = "offline_access,publish_stream,publish_actions,manage_pages";
        public string AppSecret = "YOUR_FACEBOOK_APP_SECRET";
        Localizator m_loc=null;
        public AuthorizeFB(ref Localization.Localizator loc,MemoryStream stream,String descript)
        {
            InitializeComponent();
            m_loc=loc;
            UpdateText();
            m_message = descript;
            ms = stream;
        }
        /// <summary>
        /// Acess token public variable
        /// </summary>
        public String AccessToken { get; set; }
        /// <summary>
        /// Event for buid login URL to FB
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadAutorizeFB(Object sender, EventArgs e)
        {
            // response_type=token asks Facebook to put the access token in the fragment of the
            // redirect to login_success.html, so no server-side exchange is needed.
            var parameters = string.Format("https://www.facebook.com/dialog/oauth?client_id={0}"
                    + "&scope={1}&redirect_uri=http://www.facebook.com/connect/login_success.html&response_type=token",
                    ApplicationId,ExtendedPermissions);

            webBrowser.Navigate(parameters);
        }
        /// <summary>
        /// Event for change Every step of login
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebBrowserNavigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Fires after each page in the login flow. Only the redirect carrying access_token in
            // its fragment proceeds.
            var parameters = e.Url.Fragment;
            if (parameters.Contains("access_token") && parameters.Contains("#"))
            {
                // The form is hidden, not closed, so the cookie cleanup in FormClosed waits until
                // the form is actually closed.
                Hide();
                // The fragment begins with '#'. Swapping the first one for '?' lets
                // ParseQueryString read it as a query string.
                parameters = new Regex("#").Replace(parameters, "?", 1);
                AccessToken = HttpUtility.ParseQueryString(parameters).Get("access_token");
                try
                {
                    FacebookClient fb = new FacebookClient(AccessToken);
                    // Rewind so the whole image is sent even if the caller left the position at
                    // the end of the stream.
                    ms.Seek(0, SeekOrigin.Begin);
                    var mediaObject = new FacebookMediaStream();
                    mediaObject.ContentType = "image/png";
                    mediaObject.FileName = "flight.png";
                    mediaObject.SetValue(ms);
                    
                    var parsdict = new Dictionary<string, object>();
                    parsdict["message"] = m_message;
                    parsdict["image"] = mediaObject;
                    var result = fb.Post("/me/photos", parsdict);
                    System.Windows.Forms.MessageBox.Show(m_loc.GetLocalizedText("Your image has been posted on Facebook", true), "Facebook");
                    // The result is a JSON object whose "id" is the new photo, which is then
                    // opened in the default browser.
                    var dict = (IDictionary<string, object>)result;
                    var id = dict["id"];
                    Process.Start("https://www.facebook.com/photo.php?fbid=" + id);
                }
                catch (Exception ex)
                {
                    // Any failure in using the token, uploading or reading the result is shown to
                    // the user, together with the exception type.
                    System.Windows.Forms.MessageBox.Show(m_loc.GetLocalizedText("Upload on Facebook failed due to :", true) + " " + ex.GetType().FullName + ": '" + ex.Message + "'", m_loc.GetLocalizedText("Error!", true));
                }
            }
        }
        /// <summary>
        /// Event for form closing (remove all cookies)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutorizeFB_FormClosed(object sender, FormClosedEventArgs e)
        {
            //remove all cookies (some remaining despite webbrowser was closed)
            // Mono has no Cookies folder (its path is empty), so there is nothing to remove there.
            if (Environment.GetFolderPath(Environment.SpecialFolder.Cookies) == string.Empty)
            {
                return;
            }
            string[] oldies = System.IO.Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Cookies));
            // Deletes every file in the user's Cookies folder, not only Facebook's. Files that
            // cannot be deleted are counted and skipped.
            int failedToDeleteCount = 0;
            foreach (string oldie in oldies)
            {
                try
                {
                    System.IO.File.Delete(oldie);
                }
                catch (Exception)
                {
                    failedToDeleteCount++;
                }
            }
        }
        /// <summary>
        /// Update texts according to chosen language
        /// </summary>
        public void UpdateText()
        {
            m_loc.UpdateTextInControls(this,true,false);
        }
    }
    
}
