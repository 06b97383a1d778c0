/*
 * Drives the synchronize control through the main window's menu against sample data that is
 * reloaded before every test. Each test checks the result grid, the result label, the Update
 * button and the rows written to the database. xUnit builds a new class instance per test, so each
 * test gets its own window, shown in the constructor and disposed in Dispose. The tests read the
 * grid and the database straight after each click and expect the progress bar to be hidden by
 * then.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelsaDex.Maintenance;
using WelsaDex.Maintenance.Synchronize;
using Xunit;

namespace WelsaDex.Tests
{
    /// <summary>
    /// The synchronize control as the main window hosts it, on the sample data.
    /// </summary>
    public class SynchronizeTermTests : IDisposable
    {
        /// <summary>
        /// Expected links are this prefix plus a number, such as Link + "4".
        /// </summary>
        private const string Link = "http://localhost/DiversityScientificTerms/";
        private FormMaintenance _Form = new FormMaintenance();

        public SynchronizeTermTests()
        {
            // The data is reset before the window shows, so updates from an earlier test do not
            // change the expected matches.
            Ui.ResetSampleData();
            this._Form.Show();
        }

        public void Dispose()
        {
            this._Form.Dispose();
        }

        /// <summary>
        /// Opens the entry and chooses the terms database, terminology, project and site property.
        /// </summary>
        private UserControlSynchronizeTerm Open(string entry, string terminology, string project, string property)
        {
            // Each Choose asserts that the text is offered, so a missing database, terminology,
            // project or property fails here rather than in the search.
            UserControlSynchronizeTerm control = Ui.Open(this._Form, entry);
            Ui.Choose(control, "comboBoxDatabase", "DiversityScientificTerms");
            Ui.Choose(control, "comboBoxTerminology", terminology);
            Ui.Choose(control, "comboBoxProject", project);
            Ui.Choose(control, "comboBoxTableRestriction", property);
            return control;
        }

        private static DataTable Search(UserControlSynchronizeTerm control)
        {
            Ui.Find<Button>(control, "buttonSearch").PerformClick();
            // A visible progress bar would mean the search had not finished when the click
            // returned.
            Assert.False(control.ProgressBar.Visible);
            // The cast yields null when the grid holds no DataTable, which the tests use to check
            // that nothing was searched.
            return control.DataGridView.DataSource as DataTable;
        }

        private static string[] Column(DataTable table, string column)
        {
            // ToString turns a DBNull cell into an empty string, so columns compare as plain text
            // arrays.
            return table.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        [Fact]
        public void Search_finds_values_that_stand_word_for_word_in_the_terminology()
        {
            UserControlSynchronizeTerm control = this.Open("Synchronize terms", "Soil types", "Alpine meadows", "Soil type");
            // The sample server offers exactly one terms database.
            Assert.Equal(new[] { "DiversityScientificTerms" }, Ui.Find<ComboBox>(control, "comboBoxDatabase").Items.Cast<string>());
            Ui.Choose(control, "comboBoxLanguage", "en");
            DataTable result = Search(control);
            Assert.Equal("2 matches found", control.LabelResult.Text);
            Assert.True(control.UpdateButton.Enabled);
            Assert.Equal("Update", result.Columns[0].ColumnName);
            Assert.Equal(new[] { "Loam", "Sand" }, Column(result, "DisplayText"));
            // Links follow the row order, with Loam linking to 4 and Sand to 3, so the order comes
            // from the text, not the link.
            Assert.Equal(new[] { Link + "4", Link + "3" }, Column(result, "PropertyURI"));
            // Every found row starts ticked for update.
            Assert.All(result.Rows.Cast<DataRow>(), r => Assert.True((bool)r["Update"]));
        }

        [Fact]
        public void Update_writes_link_and_hierarchy_and_a_second_search_finds_nothing()
        {
            UserControlSynchronizeTerm control = this.Open("Synchronize terms", "Soil types", "Alpine meadows", "Soil type");
            Ui.Choose(control, "comboBoxLanguage", "en");
            Ui.Click(control, "checkBoxHierarchy");
            Ui.Click(control, "radioButtonHierarchyTopDown");
            Assert.Equal(2, Search(control).Rows.Count);
            Ui.Find<Button>(control, "buttonUpdate").PerformClick();
            // Three records are written from two rows, so one row can stand for several records
            // with the same text: specimen 2 gets Sand's link, specimen 3 gets Loam's top-down
            // hierarchy, and specimen 4 stays unlinked.
            Assert.Equal("3 updated", control.LabelResult.Text);
            Assert.False(control.UpdateButton.Enabled);
            Assert.Equal(Link + "3", FormFunctions.SqlExecuteScalar("SELECT PropertyURI FROM SiteProperty WHERE SpecimenID = 2 AND PropertyID = 1", false));
            Assert.Equal("Soil | Mineral soil | Loam", FormFunctions.SqlExecuteScalar("SELECT PropertyHierarchyCache FROM SiteProperty WHERE SpecimenID = 3 AND PropertyID = 1", false));
            Assert.Null(FormFunctions.SqlExecuteScalar("SELECT PropertyURI FROM SiteProperty WHERE SpecimenID = 4 AND PropertyID = 1", false));
            // Once linked, the records no longer match, so the same search returns an empty table
            // and the label says so.
            Assert.Equal(0, Search(control).Rows.Count);
            Assert.Equal("No match found", control.LabelResult.Text);
        }

        [Fact]
        public void Select_none_and_all_decide_what_Update_writes()
        {
            UserControlSynchronizeTerm control = this.Open("Synchronize terms", "Soil types", "Alpine meadows", "Soil type");
            Ui.Choose(control, "comboBoxLanguage", "en");
            DataTable result = Search(control);
            Ui.Find<Button>(control, "buttonSelectNone").PerformClick();
            Assert.All(result.Rows.Cast<DataRow>(), r => Assert.False((bool)r["Update"]));
            Ui.Find<Button>(control, "buttonSelectAll").PerformClick();
            Assert.All(result.Rows.Cast<DataRow>(), r => Assert.True((bool)r["Update"]));
            // Unticking row 0, Loam, leaves only the Sand records to write: two are updated and no
            // Loam record is linked.
            result.Rows[0]["Update"] = false;
            Ui.Find<Button>(control, "buttonUpdate").PerformClick();
            Assert.Equal("2 updated", control.LabelResult.Text);
            Assert.Equal("0", FormFunctions.SqlExecuteScalar("SELECT count(*) FROM SiteProperty WHERE DisplayText = 'Loam' AND PropertyURI IS NOT NULL", false));
        }

        [Fact]
        public void Details_show_the_dataset_of_the_selected_specimen()
        {
            UserControlSynchronizeTerm control = this.Open("Synchronize terms", "Soil types", "Alpine meadows", "Soil type");
            Ui.Choose(control, "comboBoxLanguage", "en");
            // Including the main table adds the accession number and gives one row per specimen,
            // three instead of two.
            Ui.Click(control, "checkBoxIncludeMainTable");
            DataTable result = Search(control);
            Assert.Equal(new[] { "AM-001", "AM-002", "AM-003" }, Column(result, "AccessionNumber"));
            // Selecting a cell of row 1 picks specimen AM-002 for the details.
            control.DataGridView.CurrentCell = control.DataGridView.Rows[1].Cells[1];
            DataTable dataset = null;
            Size size = Size.Empty;
            // The inspect callback grabs the dialog's grid data and size before CloseDialogs
            // closes it, since the modal call blocks until then.
            Ui.CloseDialogs(() => Ui.Find<Button>(control, "buttonShowDetails").PerformClick(), dialog =>
            {
                dataset = (DataTable)dialog.Controls.OfType<DataGridView>().Single().DataSource;
                size = dialog.Size;
            });
            Assert.Equal(new[] { "Sand", "Wiese" }, Column(dataset, "Value"));
            Assert.Equal("AM-002", dataset.Rows[0]["Accession number"]);
            // The details dialog is sized from the host window through iMaintenanceForm, 40 pixels
            // smaller each way.
            Assert.Equal(new Size(this._Form.Width - 40, this._Form.Height - 40), size);
        }

        [Fact]
        public void Compare_linked_terms_finds_and_mends_outdated_text_and_hierarchy()
        {
            // Compare mode hides the language choice and lists linked records whose text differs
            // from the current term.
            UserControlSynchronizeTerm control = this.Open("Compare linked terms", "Vegetation units", "River banks", "Vegetation");
            Assert.False(Ui.Find<ComboBox>(control, "comboBoxLanguage").Visible);
            DataTable result = Search(control);
            Assert.Equal(new[] { "Beech wood" }, Column(result, "DisplayText"));
            Assert.Equal(new[] { "Beech forest" }, Column(result, "Term"));
            // With the hierarchy on, Meadow also appears: its text is unchanged but its stored
            // hierarchy is outdated.
            Ui.Click(control, "checkBoxHierarchy");
            Ui.Click(control, "radioButtonHierarchyTopDown");
            result = Search(control);
            Assert.Equal(new[] { "Beech wood", "Meadow" }, Column(result, "DisplayText"));
            Assert.Equal(new[] { "Vegetation | Forest | Beech forest", "Vegetation | Grassland | Meadow" }, Column(result, "Hierarchy"));
            Ui.Find<Button>(control, "buttonUpdate").PerformClick();
            Assert.Equal("2 updated", control.LabelResult.Text);
            // Update writes the current term over the old text and the new hierarchy into the
            // cache column.
            Assert.Equal("Beech forest", FormFunctions.SqlExecuteScalar("SELECT DisplayText FROM SiteProperty WHERE SpecimenID = 6 AND PropertyID = 2", false));
            Assert.Equal("Vegetation | Grassland | Meadow", FormFunctions.SqlExecuteScalar("SELECT PropertyHierarchyCache FROM SiteProperty WHERE SpecimenID = 7 AND PropertyID = 2", false));
            Assert.Equal(0, Search(control).Rows.Count);
        }

        [Fact]
        public void Search_follows_language_pattern_maximum_project_and_property()
        {
            UserControlSynchronizeTerm control = this.Open("Synchronize terms", "Soil types", "Alpine meadows", "Soil type");
            // With German chosen, the one match links to 13 instead of an English term.
            Ui.Choose(control, "comboBoxLanguage", "de");
            Assert.Equal(new[] { Link + "13" }, Column(Search(control), "PropertyURI"));
            Ui.Choose(control, "comboBoxLanguage", "en");
            Ui.Click(control, "checkBoxTermRestriction");
            // The restriction acts as a pattern in which % matches any rest, so L% keeps only
            // Loam.
            Ui.Find<TextBox>(control, "textBoxTermRestriction").Text = "L%";
            Assert.Equal(new[] { "Loam" }, Column(Search(control), "DisplayText"));
            Ui.Click(control, "checkBoxTermRestriction");
            Ui.Choose(control, "comboBoxProject", "River banks");
            Assert.Equal(new[] { "Peat" }, Column(Search(control), "DisplayText"));
            // After each terminology change, the language is chosen again before searching.
            Ui.Choose(control, "comboBoxTerminology", "Vegetation units");
            Ui.Choose(control, "comboBoxLanguage", "en");
            Ui.Choose(control, "comboBoxProject", "Alpine meadows");
            Ui.Choose(control, "comboBoxTableRestriction", "Vegetation");
            Assert.Equal(new[] { "Meadow" }, Column(Search(control), "DisplayText"));
            // generate_series(100, 159) adds 60 specimens with Sand under property 1; with the
            // main table included, that gives the 3 earlier rows plus 60, or 63, and the maximum
            // option cuts the result to 50.
            FormFunctions.SqlExecuteScalar("INSERT INTO Specimen SELECT i, 'X-' || i, 1 FROM generate_series(100, 159) i; " +
                "INSERT INTO SiteProperty SELECT i, 1, 'Sand' FROM generate_series(100, 159) i", false);
            Ui.Choose(control, "comboBoxTableRestriction", "Soil type");
            Ui.Choose(control, "comboBoxTerminology", "Soil types");
            Ui.Choose(control, "comboBoxLanguage", "en");
            Ui.Click(control, "checkBoxIncludeMainTable");
            Assert.Equal(63, Search(control).Rows.Count);
            Ui.Click(control, "checkBoxMaxResults");
            Assert.Equal(50, Search(control).Rows.Count);
        }

        [Fact]
        public void Hierarchy_runs_top_down_or_bottom_up()
        {
            UserControlSynchronizeTerm control = this.Open("Synchronize terms", "Soil types", "Alpine meadows", "Soil type");
            Ui.Choose(control, "comboBoxLanguage", "en");
            Ui.Click(control, "checkBoxHierarchy");
            Ui.Click(control, "radioButtonHierarchyTopDown");
            Assert.Equal("Soil | Mineral soil | Sand", Search(control).Rows[1]["Hierarchy"]);
            // Bottom up reverses the same path, starting at the term itself.
            Ui.Click(control, "radioButtonHierarchyButtomUp");
            Assert.Equal("Sand | Mineral soil | Soil", Search(control).Rows[1]["Hierarchy"]);
        }

        [Fact]
        public void Search_tells_what_is_missing_and_searches_nothing()
        {
            UserControlSynchronizeTerm control = Ui.Open(this._Form, "Synchronize terms");
            // With nothing chosen, the search shows exactly one message, searches nothing and
            // reports no match.
            Assert.Single(Ui.CloseDialogs(() => Search(control)));
            Assert.Equal("No match found", control.LabelResult.Text);
            Ui.Choose(control, "comboBoxDatabase", "DiversityScientificTerms");
            Ui.Click(control, "checkBoxHierarchy");
            // With a database but no terminology, project or property chosen, one message appears
            // again, the grid stays empty and Update stays disabled.
            Assert.Single(Ui.CloseDialogs(() => Assert.Null(Search(control))));
            Assert.False(control.UpdateButton.Enabled);
        }

        [Fact]
        public void A_database_failure_is_written_to_the_error_log()
        {
            UserControlSynchronizeTerm control = this.Open("Synchronize terms", "Soil types", "Alpine meadows", "Soil type");
            // The log lives in the user's application data and is only appended to, so its length
            // before the search is the baseline.
            long logged = File.Exists(ExceptionHandling.ErrorLogFile) ? new FileInfo(ExceptionHandling.ErrorLogFile).Length : 0;
            string connectionString = FormFunctions.ConnectionString;
            // An unreachable port makes the search's queries fail after the choices are already
            // loaded.
            FormFunctions.ConnectionString = "Host=localhost;Port=1;Username=postgres;Database=WelsaDex";
            try
            {
                Assert.Null(Search(control));
            }
            finally
            {
                FormFunctions.ConnectionString = connectionString;
            }
            Assert.Equal("No match found", control.LabelResult.Text);
            // The failure ends up as a longer error log and a "No match found" label, not an
            // exception out of the click.
            Assert.True(new FileInfo(ExceptionHandling.ErrorLogFile).Length > logged);
        }
    }
}
