/*
 * Creates a temporary SQLite file holding a FINISHING_ORDER table with the rows the tests expect
 * back. CreateDatabase builds the table from Columns, inserts each entry of Rows through numbered
 * parameters, and re-encodes the columns listed in Encoded on the way in. Query puts a given
 * server client, with a new OracleConnection, into a TECHWS05Data that the tests then call.
 */
using System;
using System.Data.OracleClient;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using WPFExcelReport;

namespace WPFExcelReport.Tests
{
    /// <summary>
    /// A FINISHING_ORDER database whose three text columns hold GB2312 bytes as Latin-1 characters, as Oracle hands them over.
    /// </summary>
    static class Orders
    {
        public static readonly string[] Columns = { "ABPAUFKRS", "ABPAUFLFD", "ABPAUFPOS", "ABPART", "ABPVAR", "ABPFARBE",
            "ABPBESCHICH", "QUANTITY", "COMPOSITION", "FACTORY", "ABPSTARTDAT", "ISSUEDATE", "ABPENDDAT", "RECEIVEDATE" };
        /// <summary>
        /// Only these columns are stored re-encoded, yet the tests compare what comes back with the
        /// plain strings in Rows.
        /// </summary>
        static readonly string[] Encoded = { "ABPBESCHICH", "COMPOSITION", "FACTORY" };

        public static readonly object[][] Rows =
        {
            new object[] { "100001", "001", "01", "T001", "A", "0001", "定型", 1500.5, "100%棉", "一厂", "20261201", "20261202", "20261210", "20261211" },
            new object[] { "100002", "002", "01", "T002", "B", "0002", "磨毛", 20.0, "涤纶", null, "20261203", "20261204", "20261212", "20261213" },
        };

        public static string CreateDatabase()
        {
            // A fresh GUID file name gives each call its own database, so tests never share rows.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                SqliteCommand create = connection.CreateCommand();
                // The statement comes out as "ABPAUFKRS TEXT, ..., QUANTITY REAL, ...", so 1500.5
                // is stored and read back as a number, not text.
                create.CommandText = "CREATE TABLE FINISHING_ORDER (" + string.Join(", ", Columns.Select(c => c + (c == "QUANTITY" ? " REAL" : " TEXT"))) + ")";
                create.ExecuteNonQuery();
                foreach (object[] row in Rows)
                {
                    SqliteCommand insert = connection.CreateCommand();
                    insert.CommandText = "INSERT INTO FINISHING_ORDER VALUES (" + string.Join(", ", Columns.Select((c, i) => "@p" + i)) + ")";
                    for (int i = 0; i < Columns.Length; i++)
                    {
                        // A null stays DBNull.Value even in an encoded column, so the second
                        // order's FACTORY is stored as SQL NULL, not as an empty string.
                        insert.Parameters.AddWithValue("@p" + i, Encoded.Contains(Columns[i]) && row[i] != null ? Latin1(row[i].ToString()) : row[i] ?? DBNull.Value);
                    }
                    insert.ExecuteNonQuery();
                }
            }
            return path;
        }

        static string Latin1(string text)
        {
            // Each GB2312 byte becomes one Latin-1 character: a two-byte Chinese character turns
            // into two characters between 0x80 and 0xFF, while ASCII such as "100%" is unchanged.
            return Encoding.GetEncoding("ISO-8859-1").GetString(Encoding.GetEncoding("gb2312").GetBytes(text));
        }

        /// <summary>
        /// TECHWS05Data as SetUp joins it for the Query button.
        /// </summary>
        public static TECHWS05Data Query(IntexReptServBLClient proxy)
        {
            TECHWS05Data data = new TECHWS05Data();
            data.OracleDB = new OracleConnection();
            data.proxy = proxy;
            return data;
        }
    }
}
