using System.Configuration;

namespace valbetor.ExtModel
{
    /// <summary>Settings kept apart from the form code: the FTP password comes from App.config's ftp_password.</summary>
    public static class config
    {
        public static string ftp_password = ConfigurationManager.AppSettings["ftp_password"];
    }
}
