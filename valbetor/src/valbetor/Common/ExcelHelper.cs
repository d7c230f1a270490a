using System.IO;
using NPOI.SS.UserModel;

namespace valbetor.Common
{
    /// <summary>Reads .xls and .xlsx files through NPOI.</summary>
    public class ExcelHelper
    {
        /// <summary>The first sheet of the workbook at path.</summary>
        public ISheet GetSheet(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return WorkbookFactory.Create(stream).GetSheetAt(0);
            }
        }

        /// <summary>The cell's text as shown (numbers and dates formatted), or "" for a missing cell.</summary>
        public string GetCellValue(ISheet sheet, IRow row, int columnIndex)
        {
            ICell cell = row?.GetCell(columnIndex);
            if (cell == null) return "";
            if (cell.CellType == CellType.Formula) return new DataFormatter().FormatCellValue(cell, sheet.Workbook.GetCreationHelper().CreateFormulaEvaluator()).Trim();
            return new DataFormatter().FormatCellValue(cell).Trim();
        }
    }
}
