using System.Data;
using System.Data.SQLite;

namespace valbetor.Common
{
    /// <summary>Runs a command on its own connection to the database that connStr names.</summary>
    public static class SQLiteHelper
    {
        public static DataSet ExecuteDataSet(string connStr, SQLiteCommand cmd)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                cmd.Connection = conn;
                DataSet ds = new DataSet();
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    adapter.Fill(ds);
                }
                return ds;
            }
        }

        public static object ExecuteScalar(string connStr, SQLiteCommand cmd)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                cmd.Connection = conn;
                return cmd.ExecuteScalar();
            }
        }
    }
}
