using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using valbetor.Model;

namespace valbetor.BLL.Biz
{
    public interface IPrintRegionBiz
    {
        /// <summary>The record with info's Id.</summary>
        List<PrintRegionInfo> GetPrintInfo(PrintRegionInfo info);
        /// <summary>How many records have info's province, city and district.</summary>
        int ExistPrintRegion(PrintRegionInfo info);
        /// <summary>The id of the record with info's province, city and district, or 0.</summary>
        int GetId(PrintRegionInfo info);
        /// <summary>Rows written, or -1 on failure.</summary>
        int Insert(PrintRegionInfo info);
        /// <summary>Rows written, or -1 on failure.</summary>
        int Update(PrintRegionInfo info);
        /// <summary>The title for a province, city and district, through the caller's open command; empty when none.</summary>
        string GetBigpen(SQLiteCommand cmd, string prov, string city, string district);
    }

    /// <summary>Region rows (region_name, full_path_name) for the print-region dialog's combos.</summary>
    public interface IRegionBiz
    {
        DataTable GetProvRegion();
        DataTable GetCityRegion(string where);
        DataTable GetDistrictRegion(string where);
    }
}
