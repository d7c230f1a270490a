using System.Configuration;

namespace valbetor.Common
{
    /// <summary>The local database's connection string, from the "valbetor" entry of App.config.</summary>
    public static class ConnStrHelper
    {
        public static string getConnStr()
        {
            return ConfigurationManager.ConnectionStrings["valbetor"].ConnectionString;
        }
    }
}
