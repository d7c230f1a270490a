using System.Data.SQLite;
using valbetor.Model;

namespace valbetor.BLL
{
    /// <summary>How many times a customer asked for its waybill stock on a day, through the caller's command and transaction.</summary>
    public interface IFindWabillNumBiz
    {
        /// <summary>The count for clientId on date (yyyy-MM-dd), 0 when none is stored.</summary>
        int GetFindNum(SQLiteCommand cmd, string clientId, string date);
        void InsertFindWabillNum(SQLiteCommand cmd, Allowance allowance);
        void UpdateFindWabillNum(SQLiteCommand cmd, string clientId, int num, string date);
    }
}
