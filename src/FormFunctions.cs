using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Npgsql;

namespace WelsaDex
{
    /// <summary>
    /// Functions the forms share: the program's database, the runtime found in the registry, help and
    /// the display's zoom.
    /// </summary>
    public static class FormFunctions
    {
        /// <summary>
        /// The connection to the program's database, taken from the setting "WelsaDex" in App.config.
        /// </summary>
        public static string ConnectionString = ConfigurationManager.ConnectionStrings["WelsaDex"].ConnectionString;

        /// <summary>
        /// Runs the SQL on the program's database and returns the first value as text, null for NULL or
        /// no row. With HandleError false a failed query throws; with true it is written to the error
        /// log and an empty string is returned.
        /// </summary>
        public static string SqlExecuteScalar(string SQL, bool HandleError)
        {
            try
            {
                using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
                using (NpgsqlCommand command = new NpgsqlCommand(SQL, connection))
                {
                    connection.Open();
                    object value = command.ExecuteScalar();
                    if (value == null || value == DBNull.Value)
                        return null;
                    return value.ToString();
                }
            }
            catch (Exception ex) when (HandleError)
            {
                ExceptionHandling.WriteToErrorLogFile(ex);
                return "";
            }
        }

        // The lowest Release value of each .NET Framework version from 4.5 on, newest first.
        private static readonly int[] _ReleaseValues = { 533320, 528040, 461808, 461308, 460798, 394802, 394254, 393295, 379893, 378675, 378389 };
        private static readonly string[] _ReleaseVersions = { "4.8.1", "4.8", "4.7.2", "4.7.1", "4.7", "4.6.2", "4.6.1", "4.6", "4.5.2", "4.5.1", "4.5" };

        /// <summary>
        /// Names the .NET Framework 4.5 or later version that the registry's Release value stands for.
        /// </summary>
        public static string Get45or451FromRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                object release = key == null ? null : key.GetValue("Release");
                if (release != null)
                {
                    for (int i = 0; i < _ReleaseValues.Length; i++)
                    {
                        if (Convert.ToInt32(release) >= _ReleaseValues[i])
                            return ".NET Framework " + _ReleaseVersions[i] + " or later";
                    }
                }
            }
            return "No .NET Framework 4.5 or later found";
        }

        /// <summary>
        /// Points the help provider at the program's manual and shows the keyword's entry of its index
        /// for the control.
        /// </summary>
        public static void SetHelp(HelpProvider helpProvider, Control control, string KeyWord)
        {
            helpProvider.HelpNamespace = ConfigurationManager.AppSettings["Manual"];
            helpProvider.SetHelpKeyword(control, KeyWord);
            helpProvider.SetHelpNavigator(control, HelpNavigator.KeywordIndex);
            helpProvider.SetShowHelp(control, true);
        }

        /// <summary>
        /// The screen's resolution over the 96 dpi the forms were designed for.
        /// </summary>
        public static float DisplayZoomFactor
        {
            get
            {
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                    return graphics.DpiX / 96f;
            }
        }
    }
}
