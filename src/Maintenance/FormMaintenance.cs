/*
 * Main window: each menu entry disposes the hosted control and docks a new one built on a fresh
 * SynchronizeTerm, so nothing carries over between entries. The window's size is reported through
 * iMaintenanceForm for the control's dialogs.
 */
using System.Windows.Forms;
using WelsaDex.Maintenance.Synchronize;

namespace WelsaDex.Maintenance
{
    /// <summary>
    /// Main window: hosts one maintenance control at a time and opens the About dialog.
    /// </summary>
    public class FormMaintenance : Form, iMaintenanceForm
    {
        private MenuStrip menuStrip;
        private Panel panelControl;

        public FormMaintenance()
        {
            this.panelControl = new Panel();
            this.panelControl.Dock = DockStyle.Fill;
            this.menuStrip = new MenuStrip();
            // False synchronizes; true compares linked terms.
            this.menuStrip.Items.Add("Synchronize terms", null, (s, e) => this.showControl(false));
            this.menuStrip.Items.Add("Compare linked terms", null, (s, e) => this.showControl(true));
            this.menuStrip.Items.Add("About", null, (s, e) => { using (FormAbout f = new FormAbout()) f.ShowDialog(this); });
            // Docking works from the last-added control, so the menu claims the top edge before
            // the panel fills the rest.
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Text = Application.ProductName;
            this.Size = new System.Drawing.Size(900, 650);
        }

        private void showControl(bool linked)
        {
            // Dispose takes a control out of its parent's collection, so the count drops on each
            // pass and the loop ends with the panel empty.
            while (this.panelControl.Controls.Count > 0)
                this.panelControl.Controls[0].Dispose();
            UserControlSynchronizeTerm control = new UserControlSynchronizeTerm(new SynchronizeTerm(linked), this);
            control.Dock = DockStyle.Fill;
            this.panelControl.Controls.Add(control);
        }

        public int FormWidth()
        {
            return this.Width;
        }

        public int FormHeight()
        {
            return this.Height;
        }
    }
}
