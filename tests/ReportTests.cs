/*
 * Runs the report end to end in a scratch folder. It copies the .xls template in, queries the test
 * database into a DataSet, and has TECHWS05Report write that data through the ExcelAgent held by
 * TECHWS05Data. It then reopens the single workbook written and compares the header and the rows
 * cell by cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace WPFExcelReport.Tests
{
    public class ReportTests
    {
        [Fact]
        public void ReportWritesTheQueriedOrdersBelowTheTemplateHeader()
        {
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENVARELSummaryReport.xls");
            IntexReptServBLClient proxy = new IntexReptServBLClient("Data Source=" + Orders.CreateDatabase());
            Dictionary<string, object> dic = new Dictionary<string, object>
            {
                { "OracleDB", new OracleConnection() }, { "dsParamaters", new DataSet() }, { "proxy", proxy },
                { "Company", "ZENVAREL" }, { "ExcelFile", "ZENVAREL\\ZENVARELSummaryReport.xls" },
            };
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string current = Directory.GetCurrentDirectory();
            // The relative paths below resolve against this fresh folder. The finally block
            // restores the previous current directory so later tests are unaffected.
            Directory.SetCurrentDirectory(folder);
            try
            {
                // Under Mono the template's Windows path is one file name in the current folder.
                File.Copy(template, "C:\\intex.w\\Report\\ZENVAREL\\ZENVARELSummaryReport.xls");
                DataSet setUI = new DataSet();
                // Merge copies the FINISHING_ORDER table into the DataSet that the report receives
                // as dsSource.
                setUI.Merge(Orders.Query(proxy).BuildData());

                // btnReport_Click
                TECHWS05Data dataX = new TECHWS05Data(dic);
                dataX.OracleDB = (OracleConnection)dic["OracleDB"];
                dataX.proxy = proxy;
                TECHWS05Report report = new TECHWS05Report(dic);
                // The report writes through the same agent the data object holds. Without this
                // line, report.exAgent would be null.
                report.exAgent = dataX.exAgent;
                report.dsSource = setUI;
                report.REPORT2EXCEL("EXCEL");

                // Exactly one file in this relative folder means the run wrote one workbook.
                string[] written = Directory.GetFiles("Technical_Finishing");
                Assert.Single(written);
                // The file name must carry today's date as yyyyMMdd, for example "20261201", which
                // is why the check reads DateTime.Now again.
                Assert.Contains("后整理订单工艺表" + DateTime.Now.ToString("yyyyMMdd"), written[0]);
                ISheet sheet;
                using (FileStream stream = File.OpenRead(written[0]))
                {
                    sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                }
                for (int c = 0; c < Orders.Columns.Length; c++)
                {
                    // The test expects the first sheet row to hold the column names in
                    // Orders.Columns order, with the data starting on the row below.
                    Assert.Equal(Orders.Columns[c], sheet.GetRow(0).GetCell(c).ToString());
                    for (int r = 0; r < Orders.Rows.Length; r++)
                    {
                        // Cells are compared as text: the number 1500.5 must read "1500.5", and
                        // the null FACTORY must read as empty.
                        Assert.Equal((Orders.Rows[r][c] ?? "").ToString(), sheet.GetRow(r + 1).GetCell(c).ToString());
                    }
                }
                // No row may follow the last order, so nothing was written beyond the data.
                Assert.Null(sheet.GetRow(Orders.Rows.Length + 1));
            }
            finally
            {
                Directory.SetCurrentDirectory(current);
            }
        }
    }
}
