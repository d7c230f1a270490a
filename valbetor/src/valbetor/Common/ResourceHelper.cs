using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace valbetor.Common
{
    /// <summary>
    /// Named settings of the outside services (addresses, message types, keys), read from
    /// Resources/&lt;culture&gt;.xml beside the program, or Resources/zh-CN.xml when the culture has
    /// none: &lt;resources&gt;&lt;add key=".." value=".."/&gt;…
    /// </summary>
    public static class ResourceHelper
    {
        private static string lang = "zh-CN";
        private static Dictionary<string, string> resources;

        public static void SelectLang(string cultureName)
        {
            lang = File.Exists(FileOf(cultureName)) ? cultureName : "zh-CN";
            resources = null;
        }

        public static void LoadResourceInfos()
        {
            Dictionary<string, string> loaded = new Dictionary<string, string>();
            XmlDocument doc = new XmlDocument();
            doc.Load(FileOf(lang));
            foreach (XmlElement add in doc.SelectNodes("/resources/add"))
            {
                loaded[add.GetAttribute("key")] = add.GetAttribute("value");
            }
            resources = loaded;
        }

        /// <summary>The setting's value, or null when it has none; the file is loaded on first use.</summary>
        public static string GetString(string key)
        {
            if (resources == null) LoadResourceInfos();
            string value;
            return resources.TryGetValue(key, out value) ? value : null;
        }

        private static string FileOf(string cultureName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", (string.IsNullOrEmpty(cultureName) ? "zh-CN" : cultureName) + ".xml");
        }
    }
}
