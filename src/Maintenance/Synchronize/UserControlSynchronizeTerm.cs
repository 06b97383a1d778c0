/*
 * Collects the settings for a term synchronization search and passes each choice to the
 * SynchronizeTerm object given to the constructor, which runs the search and the update. The
 * constructor fills the restriction, database and project lists, then passes the control to
 * setUserControl. The public properties hand the grid, progress bar, result label, update button
 * and restriction controls to other code. The choices form a chain: choosing a database reloads
 * the terminologies, and choosing a terminology reloads the languages unless the term is linked.
 * In linked mode the language, result-limit and term-filter controls are hidden, so their handlers
 * cannot fire from the UI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.SqlClient;


namespace WelsaDex.Maintenance.Synchronize
{
    public partial class UserControlSynchronizeTerm : UserControl
    {
        #region Parameter

        /// <summary>
        /// Receives every setting made in this control. The only things read back from it are
        /// Linked, the restriction image and text, the list sources and MainTablePKcolumnName.
        /// </summary>
        private SynchronizeTerm _SynchronizeTerm;
        private iMaintenanceForm _MaintenanceForm;
        
        /// <summary>
        /// Placed before label text, because the labels draw their image at the left edge and the
        /// text would otherwise run over it.
        /// </summary>
        private string _LabelImageSpacer = "      ";
        #endregion

        #region Construction

        /// <summary>
        /// Both fields are assigned before InitControl because assigning a DataSource can raise
        /// SelectedIndexChanged, and those handlers already call into _SynchronizeTerm.
        /// InitializeComponent must come first because InitControl touches the designer controls.
        /// </summary>
        public UserControlSynchronizeTerm(SynchronizeTerm synchronizeTerm, iMaintenanceForm maintenanceForm)
        {
            InitializeComponent();
            this._SynchronizeTerm = synchronizeTerm;
            this._MaintenanceForm = maintenanceForm;
            this.InitControl();
            synchronizeTerm.setUserControl(this);
        }

        private void InitControl()
        {
            // Each of these controls is visible only when the term is not linked.
            this.labelLanguage.Visible = !this._SynchronizeTerm.Linked;
            this.comboBoxLanguage.Visible = !this._SynchronizeTerm.Linked;
            this.checkBoxMaxResults.Visible = !this._SynchronizeTerm.Linked;
            this.numericUpDownMaxResults.Visible = !this._SynchronizeTerm.Linked;
            this.checkBoxTermRestriction.Visible = !this._SynchronizeTerm.Linked;
            this.textBoxTermRestriction.Visible = !this._SynchronizeTerm.Linked;
            if (this._SynchronizeTerm.Linked)
            {
                this.checkBoxHierarchy.Text = "Compare hierarchy";
                this.buttonSearch.Text = "Search for differences";
            }
            this.setTableRestrictionLabel();
            this.setTableRestrictionSource();
            this.initDatabase();
            this.initProjects();
        }

        private void setTableRestrictionLabel()
        {
            this.labelTableRestriction.Image = this._SynchronizeTerm.RestrictionImage;
            this.labelTableRestriction.Text = this._LabelImageSpacer + this._SynchronizeTerm.RestrictionText;
        }

        private void setTableRestrictionSource()
        {
            // The list items must expose Display and Value members.
            // comboBoxTableRestriction_SelectedIndexChanged reads the chosen Value and passes it
            // on as a string.
            this.comboBoxTableRestriction.DataSource = this._SynchronizeTerm.TableRestriction();
            this.comboBoxTableRestriction.DisplayMember = "Display";
            this.comboBoxTableRestriction.ValueMember = "Value";
        }

        private void initDatabase()
        {
            // Adds only the connection keys as plain strings, so
            // comboBoxDatabase_SelectedIndexChanged takes its SelectedItem.ToString() branch for
            // these items. No item is selected here, so no terminology list is loaded until the
            // user picks a database.
            Dictionary<string, ServerConnection> dictSC = WelsaDex.WorkbenchUnit.GlobalWorkbenchUnitList()["DiversityScientificTerms"].ServerConnectionList(false);
            foreach (KeyValuePair<string, ServerConnection> kv in dictSC)
            {
                this.comboBoxDatabase.Items.Add(kv.Key);
            }
        }

        private void initProjects()
        {
            // The project list depends on the Linked flag, so linked and unlinked modes can offer
            // different projects.
            this.comboBoxProject.DataSource = this._SynchronizeTerm.ProjectList(this._SynchronizeTerm.Linked);
            this.comboBoxProject.DisplayMember = "Project";
            this.comboBoxProject.ValueMember = "ProjectID";
        }
        #endregion

        #region Interface

        /// <summary>
        /// These getters return the designer controls themselves, so any change a caller makes
        /// appears directly in this control.
        /// </summary>
        public ProgressBar ProgressBar
        {
            get { return this.progressBar; }
        }
        public DataGridView DataGridView
        {
            get { return this.dataGridView; }
        }

        public Label LabelResult
        {
            get { return this.labelResult; }
        }

        public Button UpdateButton
        {
            get { return this.buttonUpdate; }
        }

        public Label LabelRestrictionTable
        {
            get { return this.labelTableRestriction; }
        }

        public ComboBox ComboboxRestrictionTable
        {
            get { return this.comboBoxTableRestriction; }
        }
        #endregion

        #region Events

        /// <summary>
        /// A DataRowView item supplies the database from its first column, and any other item is
        /// used through ToString. setDatabase runs before the label text is updated and before
        /// setTerminologySource, so both follow the new database. Failures go only to the error
        /// log; the user sees no message, and the label and terminology list keep their earlier
        /// state.
        /// </summary>
        private void comboBoxDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string database = "";
                if (this.comboBoxDatabase.SelectedItem.GetType() == typeof(DataRowView))
                {
                    database = ((DataRowView)this.comboBoxDatabase.SelectedValue)[0].ToString();
                }
                else
                {
                    database = this.comboBoxDatabase.SelectedItem.ToString();
                }
                this._SynchronizeTerm.setDatabase(database);
                this.labelDatabase.Text = this._LabelImageSpacer + this._SynchronizeTerm.DatabaseNameDST();
                this.setTerminologySource();
            }
            catch (Exception ex)
            {
                ExceptionHandling.WriteToErrorLogFile(ex);
            }
        }

        /// <summary>
        /// Replacing the DataSource can raise comboBoxTerminology_SelectedIndexChanged, which
        /// selects a terminology and may reload the languages.
        /// </summary>
        private void setTerminologySource()
        {
            try
            {
                this.comboBoxTerminology.DataSource = this._SynchronizeTerm.getTerminologies();
                this.comboBoxTerminology.DisplayMember = "DisplayText";
                this.comboBoxTerminology.ValueMember = "TerminologyID";
            }
            catch (Exception ex)
            {
                ExceptionHandling.WriteToErrorLogFile(ex);
            }
        }

        /// <summary>
        /// The SelectedValue is parsed directly first, for example a SelectedValue of 12 gives
        /// setTerminology(12). If that fails and the value is a DataRowView, its first column is
        /// parsed instead.
        /// </summary>
        private void comboBoxTerminology_SelectedIndexChanged(object sender, EventArgs e)
        {
            int terminologyID = -1;
            if (int.TryParse(this.comboBoxTerminology.SelectedValue.ToString(), out terminologyID))
                this._SynchronizeTerm.setTerminology(terminologyID);
            else if (this.comboBoxTerminology.SelectedValue.GetType() == typeof(DataRowView) &&
                int.TryParse(((DataRowView)this.comboBoxTerminology.SelectedValue)[0].ToString(), out terminologyID))
                this._SynchronizeTerm.setTerminology(terminologyID);
            if (terminologyID > -1)
            {
                // Languages are only offered in unlinked mode, where the language combo box is
                // visible.
                if (!this._SynchronizeTerm.Linked)
                {
                    this.setLanguageSource();
                }
            }
        }

        private void checkBoxHierarchy_Click(object sender, EventArgs e)
        {
            this.setHierarchy();
        }

        private void radioButtonHierarchyTopDown_Click(object sender, EventArgs e)
        {
            this.setHierarchy();
        }

        private void radioButtonHierarchyButtomUp_Click(object sender, EventArgs e)
        {
            this.setHierarchy();
        }

        /// <summary>
        /// Maps the check box and the two radio buttons to one Hierarchy value. If the box is
        /// checked but neither radio button is, SelectionMissing is sent. The designer checks
        /// neither radio button, so this is the state right after the box is first checked.
        /// </summary>
        private void setHierarchy()
        {
            if (this.checkBoxHierarchy.Checked)
            {
                if (this.radioButtonHierarchyTopDown.Checked)
                    this._SynchronizeTerm.setHierarchy(SynchronizeTerm.Hierarchy.TopDetail);
                else if (this.radioButtonHierarchyButtomUp.Checked)
                    this._SynchronizeTerm.setHierarchy(SynchronizeTerm.Hierarchy.DetailTop);
                else 
                    this._SynchronizeTerm.setHierarchy(SynchronizeTerm.Hierarchy.SelectionMissing);
            }
            else
                this._SynchronizeTerm.setHierarchy(SynchronizeTerm.Hierarchy.None);
        }

        private void checkBoxTermRestriction_Click(object sender, EventArgs e)
        {
            this.setTermRestriction();
        }

        private void textBoxTermRestriction_TextChanged(object sender, EventArgs e)
        {
            this.setTermRestriction();
        }

        /// <summary>
        /// An empty string stands for no term restriction. Typing while the box is unchecked
        /// therefore sends an empty string again.
        /// </summary>
        private void setTermRestriction()
        {
            if (this.checkBoxTermRestriction.Checked)
                this._SynchronizeTerm.setTermRestriction(this.textBoxTermRestriction.Text);
            else
                this._SynchronizeTerm.setTermRestriction("");
        }

        private void checkBoxMaxResults_Click(object sender, EventArgs e)
        {
            this.setMax();
        }

        private void numericUpDownMaxResults_ValueChanged(object sender, EventArgs e)
        {
            this.setMax();
        }

        /// <summary>
        /// null means no limit. Otherwise the value comes from the spinner, which the designer
        /// limits to 50 through 1000 in steps of 50. The cast from decimal is exact in that range.
        /// </summary>
        private void setMax()
        {
            if (this.checkBoxMaxResults.Checked)
                this._SynchronizeTerm.setMaxResults((int)this.numericUpDownMaxResults.Value);
            else
                this._SynchronizeTerm.setMaxResults(null);
        }

        /// <summary>
        /// The details button is shown only while the main table is included, because ShowDetails
        /// needs its key column in the grid.
        /// </summary>
        private void checkBoxIncludeMainTable_Click(object sender, EventArgs e)
        {
            this.buttonShowDetails.Visible = this.checkBoxIncludeMainTable.Checked;
            this._SynchronizeTerm.IncludeMainTable(this.checkBoxIncludeMainTable.Checked);
        }

        /// <summary>
        /// Only the row of the first selected cell is used. The key column is looked up only when
        /// the grid is bound to a DataTable; any other source leads to the message below. The
        /// detail window is 40 pixels smaller than the maintenance form in each direction, for
        /// example 1000 by 700 gives 960 by 660.
        /// </summary>
        private void buttonShowDetails_Click(object sender, EventArgs e)
        {
            if (this.dataGridView.SelectedCells.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Please select a dataset");
                return;
            }
            int ID = 0;
            int rowIndex = this.dataGridView.SelectedCells[0].RowIndex;
            bool includesType = false;
            if (this.dataGridView.DataSource.GetType() == typeof(System.Data.DataTable))
                includesType = ((DataTable)this.dataGridView.DataSource).Columns.Contains(this._SynchronizeTerm.MainTablePKcolumnName);
            if (includesType && int.TryParse(this.dataGridView.Rows[rowIndex].Cells[this._SynchronizeTerm.MainTablePKcolumnName].Value.ToString(), out ID))
                this._SynchronizeTerm.ShowDetails(ID, this._MaintenanceForm.FormWidth() - 40, this._MaintenanceForm.FormHeight() - 40);
            else
            {
                System.Windows.Forms.MessageBox.Show("Dataset in database can only be checked if you include the accession number before searching");
            }
        }

        /// <summary>
        /// StartSearch runs synchronously on the UI thread, with the wait cursor shown meanwhile.
        /// Update is enabled only when the count is positive. For example, 3 gives "3 matches
        /// found", while 0 disables Update again after an earlier search.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            int Count = this._SynchronizeTerm.StartSearch();
            this.Cursor = Cursors.Default;
            if (Count > 0)
            {
                this.labelResult.Text = Count.ToString() + " matches found";
                this.buttonUpdate.Enabled = true;
            }
            else
            {
                this.labelResult.Text = "No match found";
                this.buttonUpdate.Enabled = false;
            }
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            this._SynchronizeTerm.SelectAllRows();
        }

        private void buttonSelectNone_Click(object sender, EventArgs e)
        {
            this._SynchronizeTerm.DeselectAllRows();
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            this._SynchronizeTerm.Update();
        }

        /// <summary>
        /// Same pattern as the other list handlers: a DataRowView supplies its first column, and
        /// any other value is used through its string form.
        /// </summary>
        private void comboBoxTableRestriction_SelectedIndexChanged(object sender, EventArgs e)
        {
            string restrictionValue = "";
            if (this.comboBoxTableRestriction.SelectedValue.GetType() == typeof(DataRowView))
            {
                restrictionValue = ((DataRowView)this.comboBoxTableRestriction.SelectedValue)[0].ToString();
            }
            else
            {
                restrictionValue = this.comboBoxTableRestriction.SelectedValue.ToString();
            }
            this._SynchronizeTerm.setTableRestriction(restrictionValue);
        }

        /// <summary>
        /// If neither parse succeeds, setProjectID is not called and the previously set project
        /// stays in effect.
        /// </summary>
        private void comboBoxProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            int projectID = -1;
            if (int.TryParse(this.comboBoxProject.SelectedValue.ToString(), out projectID))
                this._SynchronizeTerm.setProjectID(projectID);
            else if (this.comboBoxProject.SelectedValue.GetType() == typeof(DataRowView) &&
                int.TryParse(((DataRowView)this.comboBoxProject.SelectedValue)[0].ToString(), out projectID))
                this._SynchronizeTerm.setProjectID(projectID);
        }
        #endregion
        #region Language

        private void setLanguageSource()
        {
            this.comboBoxLanguage.DataSource = this._SynchronizeTerm.DtLanguages();
            this.comboBoxLanguage.DisplayMember = "Display";
            this.comboBoxLanguage.ValueMember = "Value";
        }

        /// <summary>
        /// The same value is passed to setLanguage and used to pick the label image, so the label
        /// image always matches the chosen language.
        /// </summary>
        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            string restrictionValue = "";
            if (this.comboBoxLanguage.SelectedValue.GetType() == typeof(DataRowView))
            {
                restrictionValue = ((DataRowView)this.comboBoxLanguage.SelectedValue)[0].ToString();
            }
            else
            {
                restrictionValue = this.comboBoxLanguage.SelectedValue.ToString();
            }
            this._SynchronizeTerm.setLanguage(restrictionValue);
            this.setLanguageImage(restrictionValue);
        }

        private void setLanguageImage(string Language)
        {
            this.labelLanguage.Image = WelsaDex.Language.Image(Language);
        }
        #endregion
    }
}
