using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace valbetor.DAL
{
    /// <summary>Runs a command on its own connection to the database that connStr names.</summary>
    public static class SQLiteHelper
    {
        /// <summary>Creates the tables that are missing and adds the seed rows (Data/schema.sql, Data/seed.sql beside the program).</summary>
        public static void EnsureDatabase(string connStr)
        {
            string dataDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            using (SQLiteConnection conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                foreach (string file in new[] { "schema.sql", "seed.sql" })
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(dataDirectory, file)), conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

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

        public static int ExecuteNonQuery(string connStr, SQLiteCommand cmd)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                cmd.Connection = conn;
                return cmd.ExecuteNonQuery();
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
