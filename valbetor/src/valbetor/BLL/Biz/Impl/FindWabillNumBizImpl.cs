using System;
using System.Data.SQLite;
using valbetor.Model;

namespace valbetor.BLL.Biz.Impl
{
    public class FindWabillNumBizImpl : IFindWabillNumBiz
    {
        public int GetFindNum(SQLiteCommand cmd, string clientId, string date)
        {
            Prepare(cmd, "select ifnull(max(find_num), 0) from find_waybill_num where client_id = @clientId and find_date = @date", clientId, date);
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        public void InsertFindWabillNum(SQLiteCommand cmd, Allowance allowance)
        {
            Prepare(cmd, "insert into find_waybill_num (client_id, find_date, find_num) values (@clientId, @date, @num)", allowance.ClientID, allowance.FindDate);
            cmd.Parameters.AddWithValue("@num", allowance.FindNum);
            cmd.ExecuteNonQuery();
        }

        public void UpdateFindWabillNum(SQLiteCommand cmd, string clientId, int num, string date)
        {
            Prepare(cmd, "update find_waybill_num set find_num = @num where client_id = @clientId and find_date = @date", clientId, date);
            cmd.Parameters.AddWithValue("@num", num);
            cmd.ExecuteNonQuery();
        }

        private static void Prepare(SQLiteCommand cmd, string sql, string clientId, string date)
        {
            cmd.CommandText = sql;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@clientId", clientId);
            cmd.Parameters.AddWithValue("@date", date);
        }
    }
}
