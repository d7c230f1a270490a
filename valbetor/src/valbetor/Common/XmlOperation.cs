using System.Xml;

namespace valbetor.Common
{
    /// <summary>Holds one loaded XML reply and reads node texts from it by path below the root element.</summary>
    public class XmlOperation
    {
        private readonly XmlDocument document = new XmlDocument();

        public void LoadXml(string xml)
        {
            document.LoadXml(xml);
        }

        /// <summary>The text of the node at path (such as "sender/name"), or "" when there is none.</summary>
        public string GetNodeValue(string path)
        {
            XmlNode node = document.DocumentElement?.SelectSingleNode(path);
            return node == null ? "" : node.InnerText;
        }
    }
}
