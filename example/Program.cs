using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Windows;
using WPFExcelReport;

namespace Example
{
    /// <summary>
    /// Does the report shell's part: hands TECHWS05 its parameters and shows it. The argument is the SQLite database
    /// that the stand-in report server reads.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Dictionary<string, object> dicParamater = new Dictionary<string, object>();
            dicParamater["OracleDB"] = new OracleConnection();
            dicParamater["dsParamaters"] = new DataSet();
            dicParamater["proxy"] = new IntexReptServBLClient("Data Source=" + args[0]);
            dicParamater["Company"] = "ZENVAREL";
            dicParamater["ExcelFile"] = "ZENVAREL\\ZENVARELSummaryReport.xls";

            TECHWS05 document = new TECHWS05();
            document.SetUp(dicParamater);
            new Application().Run(new Window { Title = document.Name, Content = document });
        }
    }
}
