/*
 * Writes the FINISHING_ORDER table of a dataset to a new sheet in an Excel workbook. The
 * constructors record a fixed list of column names. REPORT2EXCEL opens the workbook at a fixed
 * path and creates a sheet whose name carries today's date and the current time. It then passes
 * the column list and table to FillInData, and saves and closes through exAgent. Before calling
 * REPORT2EXCEL, the caller must assign exAgent and dsSource, as the TECHWS05 page does.
 */
using System;
using System.Collections.Generic;

using System.Data.OleDb;

using ReflectionStudio.Core.Classes;
using ReflectionStudio.Core.Events;

namespace WPFExcelReport
{
    public class TECHWS05Report : BaseReport
    {
        private string strCompany = "ZENVAREL";
        private string strExcelFile = "";

        public TECHWS05Report()
        {
            AssignColumns();
        }

        public TECHWS05Report(Dictionary<string, object> dicParamater)
            : base(dicParamater)
        {
            // Both keys must be in the dictionary or the indexer throws KeyNotFoundException.
            // REPORT2EXCEL later replaces strExcelFile anyway.
            this.strCompany = dicParamater["Company"].ToString().Trim();
            this.strExcelFile = dicParamater["ExcelFile"].ToString().Trim();
            AssignColumns();

        }

        private void AssignColumns()
        {
            // These names are handed to FillInData in this order together with the FINISHING_ORDER
            // table.
            columns.Add("ABPAUFKRS"); 
            columns.Add("ABPAUFLFD"); 
            columns.Add("ABPAUFPOS"); 
            columns.Add("ABPART"); 
            columns.Add("ABPVAR");
            columns.Add("ABPFARBE");
            columns.Add("ABPBESCHICH");
            columns.Add("QUANTITY");
            columns.Add("COMPOSITION");
            columns.Add("FACTORY");
            columns.Add("ABPSTARTDAT"); 
            columns.Add("ISSUEDATE");
            columns.Add("ABPENDDAT");
            columns.Add("RECEIVEDATE");
        }

        public void REPORT2EXCEL(string fileType)
        {
            string strSheetName = "";
            string strTime = "";

            string strSubDir = "Technical_Finishing";

            // This overrides the ExcelFile parameter, so the workbook path is always the same file
            // under the fixed report folder.
            strExcelFile = "ZENVAREL\\ZENVARELSummaryReport.xls";
            string strReportPath = "C:\\intex.w\\Report\\" + strExcelFile;

            exAgent.Open(strReportPath);
            exAgent.Company = "";
            exAgent.strExcelFile = strExcelFile;

            string strDateTime = DateTime.Now.ToString("yyyyMMdd");
            strSheetName = @"Development\后整理订单工艺表" + strDateTime + ".xls";
            // The short time has its colons removed, for example "14:05" becomes "1405". The exact
            // form follows the current culture.
            strTime = DateTime.Now.ToShortTimeString().Replace(":", "");

            exAgent.CreateNewSheet(strSheetName, strSubDir, strTime, "", "");
           
            // DataSet.Tables returns null when no FINISHING_ORDER table exists, for example if no
            // query has filled dsSource.
            FillInData(columns, dsSource.Tables["FINISHING_ORDER"], 2, 1);

            // exAgent has already been used above, so this check only guards the save and close.
            if (null != exAgent)
            {
                exAgent.Save("");
                exAgent.Close();
            }
        }

    }
}
