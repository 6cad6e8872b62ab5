/*
 * Starts the Windows Forms application. Before any window opens, it requires a Localization folder
 * containing at least one file under the common application data folder. It then runs the main
 * form, passing the first command-line argument (or an empty string) and that folder path. An
 * exception that escapes the message loop is shown to the user and appended, with a timestamp, to
 * error.log in the parent of the Localization folder.
 */
namespace BelleRio
{
    using System;
    using System.Windows.Forms;
    using System.IO;

    static class Program
    {
        /// <summary>
        /// Removes the executable's file name from its full path, leaving the directory with its
        /// trailing separator; for example C:\App\BelleRio.exe becomes C:\App\.
        /// </summary>
        public static string applicationPath = Application.ExecutablePath.Replace(Path.GetFileName(Application.ExecutablePath), String.Empty);

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for COM-based features
        /// such as dialogs and the clipboard.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            FileInfo fileinfo = new FileInfo(Application.ExecutablePath);
            string path = fileinfo.DirectoryName;

            string sLocalPath = Path.Combine(
                Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    Path.Combine("TalroRo", "BelleRio")
                ),
                "Localization"
            );

            // Both folder checks run before Application.Run, so a missing or empty folder ends the
            // program with only a message box and no form.
            if (!Directory.Exists(sLocalPath))
            {
                MessageBox.Show(
                    "Localization Directory Doesn't Exist \n" + sLocalPath,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            if (Directory.GetFiles(sLocalPath).Length == 0)
            {
                MessageBox.Show(
                    "Localization Directory Doesn't Contain Any Localization File",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            try
            {
                if (args.Length > 0)
                {
                    Application.Run(new mainForm(args[0], sLocalPath));
                }
                else
                {
                    Application.Run(new mainForm("", sLocalPath));
                }
                return;
            }
            catch (Exception exc)
            {
                string errorMsg = exc.Message;
                MessageBox.Show(
                    errorMsg,
                    "Fatal Error Ocured!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );

                string logFolder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    Path.Combine("TalroRo", "BelleRio")
                );
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }

                // The second argument opens the file in append mode, so each fatal error adds a
                // line and earlier entries are kept.
                StreamWriter sw = new StreamWriter(Path.Combine(logFolder, "error.log"), true);
                sw.WriteLine(DateTime.Now.ToString() + " : " + errorMsg);
                sw.Close();

                return;
            }
        }
    }
}
