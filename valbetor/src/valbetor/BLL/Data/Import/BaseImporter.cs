using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NPOI.SS.UserModel;
using valbetor.Common;

namespace valbetor.BLL.Data.Import
{
    /// <summary>Reads an order file into rows of cell texts, from the zero-based row startRow on; a blank row stays in the list as an empty row, so positions keep the file's row numbers.</summary>
    public abstract class BaseImporter
    {
        public abstract IList<string[]> ReadRows(string path, int startRow);
    }
}

namespace valbetor.BLL.Data.Import.Excel
{
    /// <summary>The first sheet of an .xls or .xlsx file.</summary>
    public class ExcelImporter : BaseImporter
    {
        public override IList<string[]> ReadRows(string path, int startRow)
        {
            ExcelHelper excelHelper = new ExcelHelper();
            ISheet sheet = excelHelper.GetSheet(path);
            List<string[]> rows = new List<string[]>();
            for (int r = startRow; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                string[] cells = new string[row == null ? 0 : Math.Max(0, (int)row.LastCellNum)];
                for (int c = 0; c < cells.Length; c++)
                {
                    cells[c] = excelHelper.GetCellValue(sheet, row, c);
                }
                rows.Add(cells);
            }
            return rows;
        }
    }
}

namespace valbetor.BLL.Data.Import.Csv
{
    /// <summary>A comma-separated file (UTF-8 unless it starts with another byte-order mark); a field may be quoted, with "" standing for a quote.</summary>
    public class CsvImporter : BaseImporter
    {
        public override IList<string[]> ReadRows(string path, int startRow)
        {
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            List<string[]> rows = new List<string[]>();
            for (int r = startRow; r < lines.Length; r++)
            {
                List<string> cells = new List<string>();
                StringBuilder cell = new StringBuilder();
                bool quoted = false;
                string line = lines[r];
                for (int i = 0; i < line.Length; i++)
                {
                    char ch = line[i];
                    if (quoted && ch == '"' && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
                    else if (ch == '"') quoted = !quoted;
                    else if (ch == ',' && !quoted) { cells.Add(cell.ToString().Trim()); cell.Clear(); }
                    else cell.Append(ch);
                }
                if (line.Length > 0) cells.Add(cell.ToString().Trim());
                rows.Add(cells.ToArray());
            }
            return rows;
        }
    }
}
