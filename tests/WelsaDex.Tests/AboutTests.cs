/*
 * Checks the About dialog with and without the database, the registry lookup of the runtime, and
 * the dialog's help settings. Tests that swap the static connection string or a registry value put
 * the old one back in finally, since later tests share them.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace WelsaDex.Tests
{
    public class AboutTests
    {
        [Fact]
        public void About_shows_the_database_version_and_closes_with_OK()
        {
            using (FormAbout about = new FormAbout())
            {
                about.Show();
                // With the database reachable, the version label carries the program version
                // followed by the database version.
                Assert.Equal("1.0.0      Database:   01.00.00", Ui.Find<Label>(about, "labelVersionText").Text);
                Assert.Equal("© 1999 - " + DateTime.Now.Year + ", WelsaDex", Ui.Find<Label>(about, "labelCopyrightText").Text);
                Assert.Contains(".NET Framework", Ui.Find<Label>(about, "labelDotNetOnMachine").Text);
                Ui.Find<Button>(about, "buttonOK").PerformClick();
                Assert.False(about.Visible);
            }
        }

        [Fact]
        public void About_opens_without_the_database()
        {
            string connectionString = FormFunctions.ConnectionString;
            // With no reachable server, the dialog still opens and shows only the program version,
            // while SqlExecuteScalar with HandleError false throws instead of logging.
            FormFunctions.ConnectionString = "Host=localhost;Port=1;Username=postgres;Database=WelsaDex";
            try
            {
                using (FormAbout about = new FormAbout())
                    Assert.Equal("1.0.0", Ui.Find<Label>(about, "labelVersionText").Text);
                Assert.ThrowsAny<Exception>(() => FormFunctions.SqlExecuteScalar("SELECT dbo.Version()", false));
            }
            finally
            {
                FormFunctions.ConnectionString = connectionString;
            }
            // After the restore, SELECT NULL yields null rather than an empty string, which shows
            // the working connection is back.
            Assert.Null(FormFunctions.SqlExecuteScalar("SELECT NULL", false));
        }

        [Fact]
        public void The_registry_release_value_names_the_runtime()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                object release = key.GetValue("Release");
                try
                {
                    // Traced through the table: 528040 is below 533320 but meets 528040, naming
                    // 4.8; 379893 first meets its own entry, 4.5.2; 378388 is below the lowest
                    // entry, 378389, so nothing is found.
                    key.SetValue("Release", 528040);
                    Assert.Equal(".NET Framework 4.8 or later", FormFunctions.Get45or451FromRegistry());
                    key.SetValue("Release", 379893);
                    Assert.Equal(".NET Framework 4.5.2 or later", FormFunctions.Get45or451FromRegistry());
                    key.SetValue("Release", 378388);
                    Assert.Equal("No .NET Framework 4.5 or later found", FormFunctions.Get45or451FromRegistry());
                }
                finally
                {
                    // A value that was absent before is deleted rather than left holding the last
                    // test value.
                    if (release == null)
                        key.DeleteValue("Release");
                    else
                        key.SetValue("Release", release);
                }
            }
        }

        [Fact]
        public void About_for_another_product_with_help()
        {
            using (FormAbout about = new FormAbout("Terms", "2.1", "WelsaDex"))
            {
                Assert.Equal("Terms", Ui.Find<Label>(about, "labelProduct").Text);
                Assert.Equal("2.1", Ui.Find<Label>(about, "labelVersionText").Text);
                about.setHelp("About");
                // The help provider is a private field, so it is read by reflection; the four
                // asserts match the four settings that FormFunctions.SetHelp makes.
                HelpProvider help = (HelpProvider)typeof(FormAbout).GetField("helpProvider", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(about);
                Assert.Equal("WelsaDex.chm", help.HelpNamespace);
                Assert.Equal("About", help.GetHelpKeyword(about));
                Assert.Equal(HelpNavigator.KeywordIndex, help.GetHelpNavigator(about));
                Assert.True(help.GetShowHelp(about));
            }
        }
    }
}
