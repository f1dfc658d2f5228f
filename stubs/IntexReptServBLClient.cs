// Stand-in for the report server's client: runs the query on a SQLite database in place of the Oracle database
// behind the server. The connection string points it at a database on this machine.
using System.Data;
using Microsoft.Data.Sqlite;

namespace WPFExcelReport
{
    public class IntexReptServBLClient
    {
        private readonly string connectionString;

        public IntexReptServBLClient(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Runs the SQL text and answers one table of its result, or a DataSet without tables when nothing matches.
        /// </summary>
        public DataSet GetData(string sql)
        {
            DataSet result = new DataSet();
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                DataTable table = new DataTable();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
                if (table.Rows.Count > 0)
                {
                    result.Tables.Add(table);
                }
            }
            return result;
        }
    }
}
