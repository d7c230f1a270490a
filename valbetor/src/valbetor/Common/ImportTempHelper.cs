namespace valbetor.Common
{
    public static class ImportTempHelper
    {
        /// <summary>
        /// The template family of a template ID, which names its result form
        /// (&lt;family&gt;ImportResultFrm): the analyze templates, the user's custom templates
        /// (IDs "Custom…"), then the business and the standard templates; any other ID is its own.
        /// </summary>
        public static string getConfigId(string templateId)
        {
            if (string.IsNullOrEmpty(templateId)) return templateId;
            if (templateId.Contains("Analyze")) return "WechatBusinessAnalyze";
            foreach (string family in new[] { "Custom", "WechatBusiness", "Standard" })
            {
                if (templateId.StartsWith(family)) return family;
            }
            return templateId;
        }
    }
}
