using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using valbetor.Common;
using valbetor.DAL;
using valbetor.Model;

namespace valbetor.BLL.Biz.Impl
{
    public class GbRegionBizImpl : IGbRegionBiz
    {
        public IList<GbRegion> GetProvByLikeName(string name)
        {
            SQLiteCommand cmd = new SQLiteCommand("select code, region_name as area_name, parent_code, layers from region where layers = 1 and region_name like '%' || @name || '%' order by code");
            cmd.Parameters.AddWithValue("@name", name);
            return Query(cmd);
        }

        public IList<GbRegion> GetGbRegionByLikeName(string name, string parentCode)
        {
            SQLiteCommand cmd = new SQLiteCommand("select code, region_name as area_name, parent_code, layers from region where region_name like '%' || @name || '%' and (parent_code = @parent or parent_code in (select code from region where parent_code = @parent)) order by layers, code");
            cmd.Parameters.AddWithValue("@name", name);
            cmd.Parameters.AddWithValue("@parent", parentCode);
            return Query(cmd);
        }

        public List<GbRegion> GetChildren(string parentCode)
        {
            SQLiteCommand cmd = new SQLiteCommand("select code, region_name as area_name, parent_code, layers from region where parent_code = @parent order by code");
            cmd.Parameters.AddWithValue("@parent", parentCode);
            return (List<GbRegion>)Query(cmd) ?? new List<GbRegion>();
        }

        public bool cityHasNoDistrict(string prov, string city)
        {
            SQLiteCommand cmd = new SQLiteCommand("select count(*) from region d join region c on d.parent_code = c.code join region p on c.parent_code = p.code where p.region_name = @prov and c.region_name = @city");
            cmd.Parameters.AddWithValue("@prov", prov);
            cmd.Parameters.AddWithValue("@city", city);
            return System.Convert.ToInt32(SQLiteHelper.ExecuteScalar(ConnStrHelper.getConnStr(), cmd)) == 0;
        }

        private static IList<GbRegion> Query(SQLiteCommand cmd)
        {
            DataTable table = SQLiteHelper.ExecuteDataSet(ConnStrHelper.getConnStr(), cmd).Tables[0];
            if (table.Rows.Count == 0) return null;
            List<GbRegion> list = new List<GbRegion>();
            foreach (DataRow row in table.Rows)
            {
                list.Add(new GbRegion { Code = row["code"].ToString(), AreaName = row["area_name"].ToString(), ParentCode = row["parent_code"].ToString(), Layers = System.Convert.ToInt32(row["layers"]) });
            }
            return list;
        }
    }
}
