using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using valbetor.Common;
using valbetor.DAL;
using valbetor.Model;

namespace valbetor.BLL.Biz.Impl
{
    public class PrintRegionBizImpl : IPrintRegionBiz
    {
        private readonly LogHelper log = new LogHelper();

        public List<PrintRegionInfo> GetPrintInfo(PrintRegionInfo info)
        {
            SQLiteCommand cmd = new SQLiteCommand("select id, title_name, prov, city, district from print_region where id = @id");
            cmd.Parameters.AddWithValue("@id", info.Id);
            List<PrintRegionInfo> list = new List<PrintRegionInfo>();
            foreach (DataRow row in SQLiteHelper.ExecuteDataSet(ConnStrHelper.getConnStr(), cmd).Tables[0].Rows)
            {
                list.Add(new PrintRegionInfo { Id = Convert.ToInt32(row["id"]), TitleName = row["title_name"].ToString(), Prov = row["prov"].ToString(), City = row["city"].ToString(), District = row["district"].ToString() });
            }
            return list;
        }

        public int ExistPrintRegion(PrintRegionInfo info)
        {
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(ConnStrHelper.getConnStr(), RegionCommand("select count(*) from print_region", info)));
        }

        public int GetId(PrintRegionInfo info)
        {
            object id = SQLiteHelper.ExecuteScalar(ConnStrHelper.getConnStr(), RegionCommand("select id from print_region", info));
            return id == null ? 0 : Convert.ToInt32(id);
        }

        public int Insert(PrintRegionInfo info)
        {
            return Write("insert into print_region (title_name, prov, city, district) values (@title, @prov, @city, @district)", info);
        }

        public int Update(PrintRegionInfo info)
        {
            return Write("update print_region set title_name = @title, prov = @prov, city = @city, district = @district where id = @id", info);
        }

        public string GetBigpen(SQLiteCommand cmd, string prov, string city, string district)
        {
            cmd.CommandText = "select title_name from print_region where prov = @prov and city = @city and district = @district";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@prov", prov);
            cmd.Parameters.AddWithValue("@city", city);
            cmd.Parameters.AddWithValue("@district", district);
            return Convert.ToString(cmd.ExecuteScalar());
        }

        private static SQLiteCommand RegionCommand(string select, PrintRegionInfo info)
        {
            SQLiteCommand cmd = new SQLiteCommand(select + " where prov = @prov and city = @city and district = @district");
            cmd.Parameters.AddWithValue("@prov", info.Prov);
            cmd.Parameters.AddWithValue("@city", info.City);
            cmd.Parameters.AddWithValue("@district", info.District);
            return cmd;
        }

        private int Write(string sql, PrintRegionInfo info)
        {
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql);
                cmd.Parameters.AddWithValue("@id", info.Id);
                cmd.Parameters.AddWithValue("@title", info.TitleName);
                cmd.Parameters.AddWithValue("@prov", info.Prov);
                cmd.Parameters.AddWithValue("@city", info.City);
                cmd.Parameters.AddWithValue("@district", info.District);
                return SQLiteHelper.ExecuteNonQuery(ConnStrHelper.getConnStr(), cmd);
            }
            catch (Exception ex)
            {
                log.WriteError(GetType().Name, ex.ToString());
                return -1;
            }
        }
    }

    public class RegionBizImpl : IRegionBiz
    {
        public DataTable GetProvRegion()
        {
            return Regions(1, "1 = 1");
        }

        public DataTable GetCityRegion(string where)
        {
            return Regions(2, where);
        }

        public DataTable GetDistrictRegion(string where)
        {
            return Regions(3, where);
        }

        /// <summary>The regions of one layer that match the dialog's filter.</summary>
        private static DataTable Regions(int layers, string where)
        {
            SQLiteCommand cmd = new SQLiteCommand("select region_name, full_path_name from region where layers = @layers and " + where + " order by code");
            cmd.Parameters.AddWithValue("@layers", layers);
            return SQLiteHelper.ExecuteDataSet(ConnStrHelper.getConnStr(), cmd).Tables[0];
        }
    }
}
