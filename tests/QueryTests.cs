/*
 * Checks TECHWS05Data.BuildData against the Orders database: the encoded columns must come back as
 * the original text, and a failing server must yield a DataSet with no tables.
 */
using System.Data;
using Xunit;

namespace WPFExcelReport.Tests
{
    public class QueryTests
    {
        [Fact]
        public void BuildDataDecodesTheChineseColumnsAndPassesTheOthers()
        {
            DataSet result = Orders.Query(new IntexReptServBLClient("Data Source=" + Orders.CreateDatabase())).BuildData();

            DataTable table = result.Tables["FINISHING_ORDER"];
            Assert.Equal(Orders.Rows.Length, table.Rows.Count);
            for (int r = 0; r < Orders.Rows.Length; r++)
            {
                for (int c = 0; c < Orders.Columns.Length; c++)
                {
                    // The NULL FACTORY of the second order comes back as "".
                    Assert.Equal(Orders.Rows[r][c] ?? "", table.Rows[r][Orders.Columns[c]]);
                }
            }
        }

        [Fact]
        public void BuildDataReturnsAnEmptyDataSetWhenTheServerFails()
        {
            // The folder does not exist, so opening the SQLite file throws. The test expects
            // BuildData to absorb the exception and return no tables.
            DataSet result = Orders.Query(new IntexReptServBLClient("Data Source=/nonexistent/folder/orders.db")).BuildData();

            Assert.Empty(result.Tables);
        }
    }
}
