using System.Data.SQLite;
using valbetor.Common;
using valbetor.DAL;

namespace valbetor.BLL.Biz.Impl
{
    public class MemoryBizImpl : IMemoryBiz
    {
        public string GetMemoryByName(string name)
        {
            SQLiteCommand cmd = new SQLiteCommand("select value from memory where name = @name");
            cmd.Parameters.AddWithValue("@name", name);
            return SQLiteHelper.ExecuteScalar(ConnStrHelper.getConnStr(), cmd) as string;
        }

        public void InsertOrUpdateMemory(string name, string value)
        {
            SQLiteCommand cmd = new SQLiteCommand("insert or replace into memory (name, value) values (@name, @value)");
            cmd.Parameters.AddWithValue("@name", name);
            cmd.Parameters.AddWithValue("@value", value);
            SQLiteHelper.ExecuteNonQuery(ConnStrHelper.getConnStr(), cmd);
        }
    }

    public class DestinationBizImpl : IDestinationBiz
    {
    }

    public class APullBSecretBizImpl : IAPullBSecretBiz
    {
    }
}
