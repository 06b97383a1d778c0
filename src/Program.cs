/*
 * Entry point: sets visual styles and GDI text rendering, then runs the maintenance window until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace WelsaDex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WelsaDex.Maintenance.FormMaintenance());
        }
    }
}
