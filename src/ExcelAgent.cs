using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace WPFExcelReport
{
    /// <summary>
    /// Writes a report into a copy of an .xls template: the template's first sheet, saved under a new name.
    /// </summary>
    public class ExcelAgent
    {
        public string Company;
        public string strExcelFile;
        private string strTemplate;
        private string strNewFile;
        private HSSFWorkbook workbook;
        private ISheet sheet;

        public void Open(string path)
        {
            strTemplate = path;
            using (FileStream stream = File.OpenRead(path))
            {
                workbook = new HSSFWorkbook(stream);
            }
            sheet = workbook.GetSheetAt(0);
        }

        /// <summary>
        /// Names the new workbook: fileName in subDir beside the template, with time put before ".xls". The last two
        /// arguments are not used.
        /// </summary>
        public void CreateNewSheet(string fileName, string subDir, string time, string reserved1, string reserved2)
        {
            fileName = fileName.Insert(fileName.LastIndexOf(".xls", StringComparison.Ordinal), time);
            strNewFile = Path.Combine(Path.GetDirectoryName(strTemplate), subDir, fileName);
        }

        /// <summary>
        /// Writes a value into the cell at (row, col) of the first sheet, counting from 1.
        /// </summary>
        public void SetCellValue(int row, int col, object value)
        {
            IRow sheetRow = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
            ICell cell = sheetRow.GetCell(col - 1) ?? sheetRow.CreateCell(col - 1);
            if (value is double || value is long || value is int || value is decimal)
            {
                cell.SetCellValue(Convert.ToDouble(value));
            }
            else
            {
                cell.SetCellValue(value.ToString());
            }
        }

        /// <summary>
        /// Writes the workbook where CreateNewSheet named it, making its folders. The argument is not used.
        /// </summary>
        public void Save(string reserved)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(strNewFile));
            using (FileStream stream = File.Create(strNewFile))
            {
                workbook.Write(stream);
            }
        }

        public void Close()
        {
            workbook.Close();
            workbook = null;
        }
    }
}
