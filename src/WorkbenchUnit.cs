using System.Collections.Generic;
using Npgsql;

namespace WelsaDex
{
    /// <summary>
    /// A program whose databases this one uses, such as the scientific-terms database.
    /// </summary>
    public class WorkbenchUnit
    {
        private static Dictionary<string, WorkbenchUnit> _GlobalWorkbenchUnitList;
        private string _Name;
        private Dictionary<string, ServerConnection> _ServerConnectionList;

        private WorkbenchUnit(string name)
        {
            this._Name = name;
        }

        /// <summary>
        /// The units the program knows, by name.
        /// </summary>
        public static Dictionary<string, WorkbenchUnit> GlobalWorkbenchUnitList()
        {
            if (_GlobalWorkbenchUnitList == null)
            {
                _GlobalWorkbenchUnitList = new Dictionary<string, WorkbenchUnit>();
                _GlobalWorkbenchUnitList.Add("DiversityScientificTerms", new WorkbenchUnit("DiversityScientificTerms"));
            }
            return _GlobalWorkbenchUnitList;
        }

        /// <summary>
        /// The unit's databases on the server of the program's connection: those whose name begins
        /// with the unit's name, keyed by that name. Reread from the server with Reread, or when not
        /// read before.
        /// </summary>
        public Dictionary<string, ServerConnection> ServerConnectionList(bool Reread)
        {
            if (this._ServerConnectionList == null || Reread)
            {
                Dictionary<string, ServerConnection> list = new Dictionary<string, ServerConnection>();
                NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(FormFunctions.ConnectionString);
                using (NpgsqlConnection connection = new NpgsqlConnection(FormFunctions.ConnectionString))
                using (NpgsqlCommand command = new NpgsqlCommand("SELECT datname FROM pg_database WHERE left(datname, length(@name)) = @name ORDER BY datname", connection))
                {
                    command.Parameters.AddWithValue("name", this._Name);
                    connection.Open();
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            builder.Database = reader.GetString(0);
                            list.Add(builder.Database, new ServerConnection(builder.ConnectionString));
                        }
                    }
                }
                this._ServerConnectionList = list;
            }
            return this._ServerConnectionList;
        }
    }
}
