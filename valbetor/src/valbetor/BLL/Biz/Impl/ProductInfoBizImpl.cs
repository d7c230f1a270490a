using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using valbetor.Common;
using valbetor.DAL;
using valbetor.Model;

namespace valbetor.BLL.Biz.Impl
{
    public class ProductInfoBizImpl : IProductInfoBiz
    {
        private const string RouteColumns = "select code, product_code, io_type, og_province, og_city, og_district, og_street from ei_port_route where product_code = @productCode and io_type = @ioType";

        public EIPortRoute GetEIPortRoutByCodeAndProductCode(string code, string productCode, string ioType)
        {
            SQLiteCommand cmd = new SQLiteCommand(RouteColumns + " and code = @code limit 1");
            cmd.Parameters.AddWithValue("@code", code);
            return FirstRoute(cmd, productCode, ioType);
        }

        public EIPortRoute GetEIPortRoutByCodeAndIoType(string productCode, string ioType)
        {
            return FirstRoute(new SQLiteCommand(RouteColumns + " order by code limit 1"), productCode, ioType);
        }

        public void ReplaceProducts(IList<KeyValuePair<string, string>> products)
        {
            Replace("delete from product_info", "insert into product_info (product_code, product_name) values (@p0, @p1)", products, p => new object[] { p.Key, p.Value });
        }

        public void ReplaceEIPortRoutes(IList<EIPortRoute> routes)
        {
            Replace("delete from ei_port_route", "insert into ei_port_route (code, product_code, io_type, og_province, og_city, og_district, og_street) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                routes, r => new object[] { r.code, r.product_code, r.io_type, r.og_province, r.og_city, r.og_district, r.og_street });
        }

        private static EIPortRoute FirstRoute(SQLiteCommand cmd, string productCode, string ioType)
        {
            cmd.Parameters.AddWithValue("@productCode", productCode);
            cmd.Parameters.AddWithValue("@ioType", ioType);
            DataTable table = SQLiteHelper.ExecuteDataSet(ConnStrHelper.getConnStr(), cmd).Tables[0];
            if (table.Rows.Count == 0) return null;
            DataRow row = table.Rows[0];
            return new EIPortRoute { code = row[0] as string, product_code = row[1] as string, io_type = row[2] as string, og_province = row[3] as string, og_city = row[4] as string, og_district = row[5] as string, og_street = row[6] as string };
        }

        /// <summary>Empties the table and inserts the rows, in one transaction.</summary>
        private static void Replace<T>(string deleteSql, string insertSql, IList<T> rows, System.Func<T, object[]> values)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnStrHelper.getConnStr()))
            {
                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    new SQLiteCommand(deleteSql, conn, trans).ExecuteNonQuery();
                    foreach (T row in rows)
                    {
                        SQLiteCommand cmd = new SQLiteCommand(insertSql, conn, trans);
                        object[] rowValues = values(row);
                        for (int i = 0; i < rowValues.Length; i++) cmd.Parameters.AddWithValue("@p" + i, rowValues[i]);
                        cmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                }
            }
        }
    }
}
