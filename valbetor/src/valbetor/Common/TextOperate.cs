using System;
using System.IO;

namespace valbetor.Common
{
    /// <summary>Small text files beside the program.</summary>
    public static class TextOperate
    {
        /// <summary>The file that keeps the version whose release notes the user asked not to see again.</summary>
        public static readonly string AgencyFundFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "agencyFund.txt");

        public static void SaveAgencyFund(string version)
        {
            File.WriteAllText(AgencyFundFile, version);
        }
    }
}
