using System.Data;
using System.Data.SQLite;
using valbetor.Common;
using valbetor.DAL;
using valbetor.Model;

namespace valbetor.BLL.Biz.Impl
{
    public class CustomerConfigBizImpl : ICustomerConfigBiz
    {
        public CustomerConfig GetCustomerConfigByCode(string customerCode)
        {
            SQLiteCommand cmd = new SQLiteCommand("select customer_code, config_data from customer_config where customer_code = @code");
            cmd.Parameters.AddWithValue("@code", customerCode);
            DataTable table = SQLiteHelper.ExecuteDataSet(ConnStrHelper.getConnStr(), cmd).Tables[0];
            if (table.Rows.Count == 0) return null;
            return new CustomerConfig { CustomerCode = table.Rows[0][0] as string, ConfigData = table.Rows[0][1] as string };
        }

        public void InsertOrUpdateCustomerConfig(CustomerConfig config)
        {
            SQLiteCommand cmd = new SQLiteCommand("insert or replace into customer_config (customer_code, config_data) values (@code, @data)");
            cmd.Parameters.AddWithValue("@code", config.CustomerCode);
            cmd.Parameters.AddWithValue("@data", config.ConfigData);
            SQLiteHelper.ExecuteNonQuery(ConnStrHelper.getConnStr(), cmd);
        }
    }
}
