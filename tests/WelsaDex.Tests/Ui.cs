using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WelsaDex.Maintenance;
using WelsaDex.Maintenance.Synchronize;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelsaDex.Tests
{
    /// <summary>
    /// Drives the program's windows as a user does: menu entries, combo boxes, check boxes and buttons.
    /// </summary>
    static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A user's click: a check box or radio button changes its state, then Click is raised.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void Click(Control parent, string name)
        {
            Click(Find<Control>(parent, name));
        }

        public static void Choose(Control parent, string comboBox, string text)
        {
            ComboBox combo = Find<ComboBox>(parent, comboBox);
            int index = combo.FindStringExact(text);
            Assert.True(index > -1, text + " is not offered in " + comboBox);
            combo.SelectedIndex = index;
        }

        /// <summary>
        /// Opens an entry of the main window's menu and returns the control it hosts.
        /// </summary>
        public static UserControlSynchronizeTerm Open(FormMaintenance form, string entry)
        {
            form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == entry).PerformClick();
            return Find<UserControlSynchronizeTerm>(form, "UserControlSynchronizeTerm");
        }

        /// <summary>
        /// Runs the action; each modal dialog it opens is handed to inspect and closed.
        /// </summary>
        public static List<Form> CloseDialogs(Action action, Action<Form> inspect = null)
        {
            List<Form> dialogs = new List<Form>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !dialogs.Contains(f)).ToList())
                    {
                        dialogs.Add(dialog);
                        if (inspect != null)
                            inspect(dialog);
                        dialog.Close();
                    }
                };
                timer.Start();
                action();
            }
            return dialogs;
        }

        public static void ResetSampleData()
        {
            FormFunctions.SqlExecuteScalar(System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WelsaDexSample.sql")), false);
        }
    }
}
