using System;
using System.IO;
using System.Xml.Serialization;

namespace valbetor.Common
{
    public static class XmlHelper
    {
        /// <summary>Reads the file of that name beside the program; null when it is missing or does not fit T.</summary>
        public static T DeserializeXml<T>(string fileName) where T : class
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (!File.Exists(path)) return null;
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>Reads T from XML text, such as a service's reply.</summary>
        public static T XmlDeserialize<T>(string xml) where T : class
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
