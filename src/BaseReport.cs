using System.Collections.Generic;
using System.Data;
using WPFExcelReport;

namespace ReflectionStudio.Core.Classes
{
    /// <summary>
    /// The base of the reports: the columns to write, the data and the Excel agent that writes them.
    /// </summary>
    public class BaseReport
    {
        public List<string> columns = new List<string>();
        public DataSet dsSource;
        public ExcelAgent exAgent;

        public BaseReport()
        {
        }

        public BaseReport(Dictionary<string, object> dicParamater)
        {
        }

        /// <summary>
        /// Writes each row of the table, a cell for each name in columns, from (startRow, startCol) on, counting from 1.
        /// </summary>
        public void FillInData(List<string> columns, DataTable table, int startRow, int startCol)
        {
            int row = startRow;
            foreach (DataRow dr in table.Rows)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    exAgent.SetCellValue(row, startCol + i, dr[columns[i]]);
                }
                row++;
            }
        }
    }
}
