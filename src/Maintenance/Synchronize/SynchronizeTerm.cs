/*
 * Finds site-property values to link to terms of a chosen terminology, or linked values whose text
 * or hierarchy has drifted from their term, and writes the rows the user leaves checked. The user
 * control sets everything up through the setters: the control, the terms database, the
 * terminology, the language, the project and the property kind. StartSearch then loads every term
 * of the terminology into memory and reads the matching site properties. It pairs each value with
 * a term and binds the resulting table to the control's grid. Update later walks that same table,
 * so StartSearch must run first. It writes against the property and project remembered from that
 * search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;

namespace WelsaDex.Maintenance.Synchronize
{
    /// <summary>
    /// Links site-property values that stand word for word in a terminology of a scientific-terms
    /// database to their terms (unlinked mode), or finds linked values whose text or hierarchy differs
    /// from the term's current one (linked mode), and writes the rows checked in the control's grid.
    /// </summary>
    public class SynchronizeTerm
    {
        /// <summary>
        /// TopDetail lists the hierarchy from the top term down to the term itself, and DetailTop
        /// lists it from the term up. None leaves the hierarchy out entirely, and SelectionMissing
        /// makes StartSearch refuse to run.
        /// </summary>
        public enum Hierarchy { None, TopDetail, DetailTop, SelectionMissing }

        #region Parameter

        /// <summary>
        /// Fixed at construction, this mode decides the site-property query, how values are matched
        /// to terms, the result columns and the UPDATE statement.
        /// </summary>
        private bool _Linked;
        private UserControlSynchronizeTerm _UserControl;
        private ServerConnection _ServerConnection;
        /// <summary>
        /// This stays null until a terminology is chosen; setDatabase clears it, because a TermID
        /// belongs to one terms database.
        /// </summary>
        private int? _TerminologyID;
        /// <summary>
        /// Only terms with this language code enter the lookup by text. While the language is
        /// unset, no value matches in unlinked mode.
        /// </summary>
        private string _Language;
        private int? _ProjectID;
        private int? _PropertyID;
        private string _TermRestriction = "";
        /// <summary>
        /// This limit counts result rows, not the values read, so skipped values do not use it up.
        /// </summary>
        private int? _MaxResults;
        private Hierarchy _Hierarchy = Hierarchy.None;
        /// <summary>
        /// When set, the search yields one row per specimen instead of one per distinct value.
        /// Update then restricts each write to that row's SpecimenID.
        /// </summary>
        private bool _IncludeMainTable;
        // The rows of the last search and the property and project it was run for; Update writes these.
        private DataTable _DtResult;
        private int? _SearchPropertyID;
        private int? _SearchProjectID;
        #endregion

        public SynchronizeTerm(bool linked)
        {
            this._Linked = linked;
        }

        public bool Linked { get { return this._Linked; } }

        public string RestrictionText { get { return "Site property"; } }

        public Image RestrictionImage { get { return Properties.Resources.SiteProperty; } }

        public string MainTablePKcolumnName { get { return "SpecimenID"; } }

        public void setUserControl(UserControlSynchronizeTerm userControl)
        {
            this._UserControl = userControl;
        }

        #region Lists

        /// <summary>
        /// The kinds of site property.
        /// </summary>
        public DataTable TableRestriction()
        {
            // The aliases are quoted so that PostgreSQL keeps their case; it folds unquoted
            // identifiers to lower case.
            return Table(FormFunctions.ConnectionString, "SELECT PropertyID AS \"Value\", DisplayText AS \"Display\" FROM Property ORDER BY DisplayText");
        }

        /// <summary>
        /// The projects holding linked or, with linked false, unlinked site properties.
        /// </summary>
        public DataTable ProjectList(bool linked)
        {
            // Comparing the boolean (PropertyURI IS NOT NULL) with @linked lets one query serve
            // both modes. EXISTS lists each project once, however many site properties it holds.
            return Table(FormFunctions.ConnectionString, "SELECT P.ProjectID AS \"ProjectID\", P.Project AS \"Project\" FROM Project P " +
                "WHERE EXISTS (SELECT * FROM Specimen S JOIN SiteProperty SP ON SP.SpecimenID = S.SpecimenID " +
                "WHERE S.ProjectID = P.ProjectID AND (SP.PropertyURI IS NOT NULL) = @linked) ORDER BY P.Project", "linked", linked);
        }

        public DataTable getTerminologies()
        {
            // This reads from the terms database, so setDatabase must have been called first.
            return Table(this._ServerConnection.ConnectionString, "SELECT TerminologyID AS \"TerminologyID\", DisplayText AS \"DisplayText\" FROM Terminology ORDER BY DisplayText");
        }

        /// <summary>
        /// The language codes of the chosen terminology's terms.
        /// </summary>
        public DataTable DtLanguages()
        {
            // While no terminology is chosen, the parameter is sent as NULL and TerminologyID =
            // NULL matches no row.
            return Table(this._ServerConnection.ConnectionString, "SELECT DISTINCT LanguageCode AS \"Value\", LanguageCode AS \"Display\" FROM Term " +
                "WHERE TerminologyID = @terminology ORDER BY LanguageCode", "terminology", this._TerminologyID);
        }
        #endregion

        #region Settings

        /// <summary>
        /// Chooses the terms database by the key under which the scientific-terms unit lists it.
        /// </summary>
        public void setDatabase(string database)
        {
            // The unit's database list is read once and then cached, since false asks for no
            // reread. An unknown key throws KeyNotFoundException.
            this._ServerConnection = WorkbenchUnit.GlobalWorkbenchUnitList()["DiversityScientificTerms"].ServerConnectionList(false)[database];
            this._TerminologyID = null;
        }

        public string DatabaseNameDST()
        {
            return this._ServerConnection.DatabaseName;
        }

        public void setTerminology(int terminologyID) { this._TerminologyID = terminologyID; }

        public void setLanguage(string language) { this._Language = language; }

        public void setProjectID(int projectID) { this._ProjectID = projectID; }

        /// <summary>
        /// int.Parse throws on text that is not an integer.
        /// </summary>
        public void setTableRestriction(string propertyID) { this._PropertyID = int.Parse(propertyID); }

        /// <summary>
        /// A LIKE pattern the values must match, "" for none.
        /// </summary>
        public void setTermRestriction(string pattern) { this._TermRestriction = pattern; }

        /// <summary>
        /// The most rows a search lists, null for no limit.
        /// </summary>
        public void setMaxResults(int? maxResults) { this._MaxResults = maxResults; }

        public void setHierarchy(Hierarchy hierarchy) { this._Hierarchy = hierarchy; }

        public void IncludeMainTable(bool include) { this._IncludeMainTable = include; }
        #endregion

        #region Search

        /// <summary>
        /// Fills the control's grid with the rows to update and returns their number.
        /// </summary>
        public int StartSearch()
        {
            if (this._Hierarchy == Hierarchy.SelectionMissing)
            {
                MessageBox.Show("Please select the direction of the hierarchy");
                return 0;
            }
            // A terms database and a terminology are needed both to load the terms and to build
            // the link prefix.
            if (this._ServerConnection == null || this._TerminologyID == null)
            {
                MessageBox.Show("Please select a terms database and a terminology");
                return 0;
            }
            ProgressBar progressBar = this._UserControl.ProgressBar;
            progressBar.Value = 0;
            progressBar.Visible = true;
            int count = 0;
            try
            {
                // All terms in every language, keyed by ID. They are used to follow a link to its
                // term and to walk broader terms for the hierarchy.
                Dictionary<int, DataRow> terms = new Dictionary<int, DataRow>();
                // Only terms of the chosen language go in here, and the first one by TermID wins a
                // shared text. For example, "Oak" with IDs 12 and 40 maps to 12, because the rows
                // come ordered by TermID.
                Dictionary<string, DataRow> termsByText = new Dictionary<string, DataRow>(StringComparer.Ordinal);
                foreach (DataRow term in Table(this._ServerConnection.ConnectionString, "SELECT TermID, BroaderTermID, DisplayText, LanguageCode FROM Term " +
                    "WHERE TerminologyID = @terminology ORDER BY TermID", "terminology", this._TerminologyID).Rows)
                {
                    terms.Add((int)term["TermID"], term);
                    if (term["LanguageCode"].ToString() == this._Language && !termsByText.ContainsKey(term["DisplayText"].ToString()))
                        termsByText.Add(term["DisplayText"].ToString(), term);
                }
                DataTable values = this.SiteProperties();
                DataTable result = this.ResultTable();
                // Value is raised once per value read, before the limit check, so it never exceeds
                // this maximum.
                progressBar.Maximum = values.Rows.Count;
                foreach (DataRow value in values.Rows)
                {
                    progressBar.Value++;
                    progressBar.Update();
                    // The check runs before matching. With a limit of 2, the loop stops at the
                    // first value read after the second row was added.
                    if (this._MaxResults != null && result.Rows.Count >= this._MaxResults)
                        break;
                    DataRow term = null;
                    if (!this._Linked)
                        termsByText.TryGetValue(value["DisplayText"].ToString(), out term);
                    else
                    {
                        int termID;
                        string link = value["PropertyURI"].ToString();
                        if (int.TryParse(link.Substring(this.LinkPrefix().Length), out termID))
                            terms.TryGetValue(termID, out term);
                    }
                    if (term != null)
                        this.AddResultRow(result, value, term, terms);
                }
                // Kept for Update, so a later change of property or project in the control does
                // not redirect the writes.
                this._DtResult = result;
                this._SearchPropertyID = this._PropertyID;
                this._SearchProjectID = this._ProjectID;
                this._UserControl.DataGridView.DataSource = result;
                count = result.Rows.Count;
            }
            catch (Exception ex)
            {
                ExceptionHandling.WriteToErrorLogFile(ex);
            }
            progressBar.Visible = false;
            return count;
        }

        /// <summary>
        /// A term's link starts with this, followed by its TermID.
        /// </summary>
        private string LinkPrefix()
        {
            // In unlinked mode, a new link is formed from this prefix and the TermID.
            return "http://" + this._ServerConnection.DatabaseServer + "/" + this._ServerConnection.DatabaseName + "/";
        }

        /// <summary>
        /// The site properties of the chosen property and project: unlinked ones, or those linked into
        /// the chosen terms database; one row per value (per link and stored state when linked), or one
        /// per specimen with the main table.
        /// </summary>
        private DataTable SiteProperties()
        {
            // DISTINCT collapses repeated values, so one unlinked row can stand for many site
            // properties. The linked filter compares a left substring with the prefix, so
            // characters such as '%' or '_' in the server or database name are not treated as LIKE
            // wildcards.
            string SQL = "SELECT DISTINCT " + (this._IncludeMainTable ? "S.SpecimenID, S.AccessionNumber, " : "") + "SP.DisplayText" +
                (this._Linked ? ", SP.PropertyURI, SP.PropertyHierarchyCache" : "") +
                " FROM SiteProperty SP JOIN Specimen S ON S.SpecimenID = SP.SpecimenID " +
                "WHERE SP.PropertyID = @property AND S.ProjectID = @project AND (@pattern = '' OR SP.DisplayText LIKE @pattern) AND " +
                (this._Linked ? "left(SP.PropertyURI, length(@link)) = @link" : "SP.PropertyURI IS NULL") +
                " ORDER BY " + (this._IncludeMainTable ? "S.AccessionNumber" : "SP.DisplayText");
            return Table(FormFunctions.ConnectionString, SQL, "property", this._PropertyID, "project", this._ProjectID,
                "pattern", this._TermRestriction, "link", this.LinkPrefix());
        }

        private DataTable ResultTable()
        {
            DataTable result = new DataTable();
            // This is the first column, a bool that the grid shows as the check box that Update
            // reads.
            result.Columns.Add("Update", typeof(bool));
            if (this._IncludeMainTable)
            {
                result.Columns.Add("SpecimenID", typeof(int));
                result.Columns.Add("AccessionNumber", typeof(string));
            }
            if (this._Linked)
            {
                result.Columns.Add("PropertyURI", typeof(string));
                result.Columns.Add("DisplayText", typeof(string));
                result.Columns.Add("Term", typeof(string));
                if (this._Hierarchy != Hierarchy.None)
                    result.Columns.Add("PropertyHierarchyCache", typeof(string));
            }
            else
            {
                result.Columns.Add("DisplayText", typeof(string));
                result.Columns.Add("PropertyURI", typeof(string));
            }
            if (this._Hierarchy != Hierarchy.None)
                result.Columns.Add("Hierarchy", typeof(string));
            return result;
        }

        /// <summary>
        /// Adds the value with its term; when linked, only where the stored text or, if compared, the
        /// stored hierarchy differs from the term's.
        /// </summary>
        private void AddResultRow(DataTable result, DataRow value, DataRow term, Dictionary<int, DataRow> terms)
        {
            string hierarchy = this.TermHierarchy(term, terms);
            // In linked mode, a value already in step is skipped. For example, a stored "Oak"
            // whose term is still "Oak" is skipped when the hierarchy is not compared, but it gets
            // a row once the term reads "Quercus".
            if (this._Linked && value["DisplayText"].ToString() == term["DisplayText"].ToString() &&
                (this._Hierarchy == Hierarchy.None || value["PropertyHierarchyCache"].ToString() == hierarchy))
                return;
            DataRow row = result.NewRow();
            row["Update"] = true;
            if (this._IncludeMainTable)
            {
                row["SpecimenID"] = value["SpecimenID"];
                row["AccessionNumber"] = value["AccessionNumber"];
            }
            row["DisplayText"] = value["DisplayText"];
            // An unlinked value gets its new link here; a linked value keeps its stored link,
            // which Update uses to find the rows.
            row["PropertyURI"] = this._Linked ? value["PropertyURI"] : this.LinkPrefix() + term["TermID"].ToString();
            if (this._Linked)
            {
                row["Term"] = term["DisplayText"];
                if (this._Hierarchy != Hierarchy.None)
                    row["PropertyHierarchyCache"] = value["PropertyHierarchyCache"];
            }
            if (this._Hierarchy != Hierarchy.None)
                row["Hierarchy"] = hierarchy;
            result.Rows.Add(row);
        }

        /// <summary>
        /// The term and its broader terms, "Top | ... | Detail" or, for DetailTop, the other way round.
        /// </summary>
        private string TermHierarchy(DataRow term, Dictionary<int, DataRow> terms)
        {
            List<string> path = new List<string>();
            // The walk climbs BroaderTermID until it reaches a NULL or an ID outside the loaded
            // terminology. For Oak → Trees → Plants, DetailTop gives "Oak | Trees | Plants" and
            // TopDetail gives "Plants | Trees | Oak".
            while (term != null)
            {
                path.Add(term["DisplayText"].ToString());
                DataRow broader = null;
                if (term["BroaderTermID"] != DBNull.Value)
                    terms.TryGetValue((int)term["BroaderTermID"], out broader);
                term = broader;
            }
            if (this._Hierarchy == Hierarchy.TopDetail)
                path.Reverse();
            return string.Join(" | ", path);
        }
        #endregion

        #region Selection and update

        public void SelectAllRows()
        {
            this.setUpdate(true);
        }

        public void DeselectAllRows()
        {
            this.setUpdate(false);
        }

        /// <summary>
        /// Only the stored table changes; the grid is bound to that same table, so its check boxes
        /// follow.
        /// </summary>
        private void setUpdate(bool update)
        {
            if (this._DtResult != null)
            {
                foreach (DataRow row in this._DtResult.Rows)
                    row["Update"] = update;
            }
        }

        /// <summary>
        /// Writes the checked rows of the last search into the site properties: the link and, when
        /// shown, the hierarchy; when linked, the term's current text too. A row without a specimen
        /// stands for all matching site properties of the project.
        /// </summary>
        public void Update()
        {
            int count = 0;
            try
            {
                // The mode is read from the stored result's columns, so it matches the search even
                // if the settings changed since.
                bool specimen = this._DtResult.Columns.Contains("SpecimenID");
                bool hierarchy = this._DtResult.Columns.Contains("Hierarchy");
                // In linked mode the statement rewrites the text of rows carrying the same link.
                // In unlinked mode it links every still-unlinked site property in the project with
                // the same text and property. Both are limited to the searched property and
                // project.
                string SQL = "UPDATE SiteProperty SET PropertyURI = @link" + (this._Linked ? ", DisplayText = @text" : "") +
                    (hierarchy ? ", PropertyHierarchyCache = @hierarchy" : "") +
                    " WHERE PropertyID = @property AND SpecimenID IN (SELECT SpecimenID FROM Specimen WHERE ProjectID = @project)" +
                    (specimen ? " AND SpecimenID = @specimen" : "") +
                    (this._Linked ? " AND PropertyURI = @link" : " AND PropertyURI IS NULL AND DisplayText = @text");
                using (NpgsqlConnection connection = new NpgsqlConnection(FormFunctions.ConnectionString))
                {
                    connection.Open();
                    foreach (DataRow row in this._DtResult.Rows)
                    {
                        if (!(bool)row["Update"])
                            continue;
                        // "text" carries the term's current text in linked mode and the matching
                        // value in unlinked mode. Parameters that do not apply are sent as NULL.
                        using (NpgsqlCommand command = Command(SQL, connection, "link", row["PropertyURI"],
                            "text", row[this._Linked ? "Term" : "DisplayText"], "property", this._SearchPropertyID, "project", this._SearchProjectID,
                            "hierarchy", hierarchy ? row["Hierarchy"] : null, "specimen", specimen ? row["SpecimenID"] : null))
                            count += command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling.WriteToErrorLogFile(ex);
            }
            // This runs after a failure too, reporting what was written before the error and
            // disabling the button.
            this._UserControl.LabelResult.Text = count.ToString() + " updated";
            this._UserControl.UpdateButton.Enabled = false;
        }
        #endregion

        /// <summary>
        /// Shows the specimen's dataset, its accession number, project and site properties, in a
        /// dialog of the given size.
        /// </summary>
        public void ShowDetails(int ID, int width, int height)
        {
            // The LEFT JOINs keep one row for a specimen that has no site properties, with its
            // property columns empty.
            DataTable dataset = Table(FormFunctions.ConnectionString, "SELECT S.AccessionNumber AS \"Accession number\", P.Project AS \"Project\", " +
                "PR.DisplayText AS \"Site property\", SP.DisplayText AS \"Value\", SP.PropertyURI AS \"Link\", SP.PropertyHierarchyCache AS \"Hierarchy\" " +
                "FROM Specimen S JOIN Project P ON P.ProjectID = S.ProjectID LEFT JOIN SiteProperty SP ON SP.SpecimenID = S.SpecimenID " +
                "LEFT JOIN Property PR ON PR.PropertyID = SP.PropertyID WHERE S.SpecimenID = @specimen ORDER BY PR.DisplayText", "specimen", ID);
            using (Form form = new Form())
            {
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.DataSource = dataset;
                form.Controls.Add(grid);
                form.Text = "Dataset " + ID.ToString();
                form.StartPosition = FormStartPosition.CenterParent;
                form.Size = new Size(width, height);
                // ShowDialog blocks until the dialog closes; the using block then disposes the
                // form and its grid.
                form.ShowDialog();
            }
        }

        #region Database

        /// <summary>
        /// A command with its parameters, given as name and value, one after the other; null is NULL.
        /// </summary>
        private static NpgsqlCommand Command(string SQL, NpgsqlConnection connection, params object[] parameters)
        {
            // The parameters come as name and value pairs, so their count must be even. A null
            // value is turned into DBNull so that it binds as SQL NULL.
            NpgsqlCommand command = new NpgsqlCommand(SQL, connection);
            for (int i = 0; i < parameters.Length; i += 2)
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            return command;
        }

        /// <summary>
        /// The data adapter opens the closed connection for Fill and closes it again afterwards.
        /// </summary>
        private static DataTable Table(string connectionString, string SQL, params object[] parameters)
        {
            DataTable table = new DataTable();
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(SQL, connection, parameters)))
                adapter.Fill(table);
            return table;
        }
        #endregion
    }
}
