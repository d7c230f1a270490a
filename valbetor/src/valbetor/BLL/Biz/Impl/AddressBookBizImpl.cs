using System;
using System.Data;
using System.Data.SQLite;
using valbetor.Common;
using valbetor.DAL;
using valbetor.Model;

namespace valbetor.BLL.Biz.Impl
{
    /// <summary>Inserts and updates address-book entries of one table; failures are logged and answer false.</summary>
    public abstract class AddressBookStore
    {
        private readonly string table;
        private readonly LogHelper log = new LogHelper();

        protected AddressBookStore(string table)
        {
            this.table = table;
        }

        protected bool InsertEntry(AddressInfo address)
        {
            return Execute("insert into " + table + " (user_name, prov, city, district, detail_address, mobile, telephone, is_default_address) values (@userName, @prov, @city, @district, @detailAddress, @mobile, @telephone, @isDefault)", address);
        }

        protected bool UpdateEntry(AddressInfo address)
        {
            return Execute("update " + table + " set user_name = @userName, prov = @prov, city = @city, district = @district, detail_address = @detailAddress, mobile = @mobile, telephone = @telephone, is_default_address = @isDefault where id = @id", address);
        }

        /// <summary>The newest entry marked default ("是"), or null when there is none.</summary>
        public AddressInfo GetDefaultEntry()
        {
            SQLiteCommand cmd = new SQLiteCommand("select user_name, prov, city, district, detail_address, mobile, telephone from " + table + " where is_default_address = @isDefault order by id desc limit 1");
            cmd.Parameters.AddWithValue("@isDefault", "是");
            DataTable rows = SQLiteHelper.ExecuteDataSet(ConnStrHelper.getConnStr(), cmd).Tables[0];
            if (rows.Rows.Count == 0) return null;
            DataRow row = rows.Rows[0];
            return new AddressInfo { UserName = row[0] as string, Prov = row[1] as string, City = row[2] as string, District = row[3] as string, DetailAddress = row[4] as string, Mobile = row[5] as string, Telephone = row[6] as string };
        }

        protected object Scalar(string sql, string name, object value)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql.Replace("{table}", table));
            if (name != null) cmd.Parameters.AddWithValue(name, value);
            return SQLiteHelper.ExecuteScalar(ConnStrHelper.getConnStr(), cmd);
        }

        private bool Execute(string sql, AddressInfo address)
        {
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql);
                cmd.Parameters.AddWithValue("@id", address.Id);
                cmd.Parameters.AddWithValue("@userName", address.UserName);
                cmd.Parameters.AddWithValue("@prov", address.Prov);
                cmd.Parameters.AddWithValue("@city", address.City);
                cmd.Parameters.AddWithValue("@district", address.District);
                cmd.Parameters.AddWithValue("@detailAddress", address.DetailAddress);
                cmd.Parameters.AddWithValue("@mobile", address.Mobile);
                cmd.Parameters.AddWithValue("@telephone", address.Telephone);
                cmd.Parameters.AddWithValue("@isDefault", address.IsDefaultAddress);
                return SQLiteHelper.ExecuteNonQuery(ConnStrHelper.getConnStr(), cmd) == 1;
            }
            catch (Exception ex)
            {
                log.WriteError(GetType().Name, ex.ToString());
                return false;
            }
        }
    }

    public class AddressBookBizImpl : AddressBookStore, IAddressBookBiz
    {
        public AddressBookBizImpl() : base("address_book") { }

        public bool Insert(SenderAddress address) { return InsertEntry(address); }

        public bool Update(SenderAddress address) { return UpdateEntry(address); }
    }

    public class BuyAddressBookBizImpl : AddressBookStore, IBuyAddressBookBiz
    {
        public BuyAddressBookBizImpl() : base("buy_address_book") { }

        public bool Insert(ReceiverAddress address) { return InsertEntry(address); }

        public bool Update(ReceiverAddress address) { return UpdateEntry(address); }

        public int GetCount()
        {
            return Convert.ToInt32(Scalar("select count(*) from {table}", null, null));
        }

        public void DeleteInfo(int count)
        {
            Scalar("delete from {table} where id in (select id from {table} order by id limit @excess)", "@excess", count - 999);
        }

        public int FindCountByName(string userName)
        {
            return Convert.ToInt32(Scalar("select count(*) from {table} where user_name = @userName", "@userName", userName));
        }
    }
}
