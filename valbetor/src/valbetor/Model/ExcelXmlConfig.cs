using System.Collections.Generic;
using System.Xml.Serialization;

namespace valbetor.Model.Dto
{
    /// <summary>An import-template file (excelImportConfig.xml, custom_ExcelImportConfig.xml): &lt;config&gt;&lt;excel-configurations&gt;…</summary>
    [XmlRoot("config")]
    public class ExcelXmlConfig
    {
        [XmlArray("excel-configurations")]
        [XmlArrayItem("excel-configuration")]
        public List<ExcelConfiguration> ExcelConfigurations { get; set; }
    }

    /// <summary>One import template: which business class reads it, from which row, and its columns.</summary>
    public class ExcelConfiguration
    {
        [XmlElement("description")]
        public string Description { get; set; }
        [XmlElement("configId")]
        public string ConfigId { get; set; }
        [XmlElement("className")]
        public string ClassName { get; set; }
        [XmlElement("startRow")]
        public int StartRow { get; set; }
        [XmlElement("idField")]
        public string IdField { get; set; }
        [XmlElement("idFieldName")]
        public string IdFieldName { get; set; }
        [XmlElement("stopOnError")]
        public bool StopOnError { get; set; }
        [XmlElement("sendDefault")]
        public bool SendDefault { get; set; }
        [XmlElement("receiveDefault")]
        public bool ReceiveDefault { get; set; }
        [XmlElement("sendAnalyze")]
        public bool SendAnalyze { get; set; }
        [XmlElement("receiveAnalyze")]
        public bool ReceiveAnalyze { get; set; }
        [XmlArray("columns")]
        [XmlArrayItem("column")]
        public List<ExcelConfigurationColumn> Columns { get; set; }
    }

    /// <summary>One column of a template: its position, label, order field and checks.</summary>
    public class ExcelConfigurationColumn
    {
        [XmlAttribute("number")]
        public int Number { get; set; }
        [XmlAttribute("name")]
        public string Name { get; set; }
        [XmlAttribute("field")]
        public string Field { get; set; }
        [XmlAttribute("type")]
        public string Type { get; set; }
        [XmlAttribute("required")]
        public string Required { get; set; }
        [XmlAttribute("maxlength")]
        public string Maxlength { get; set; }
        [XmlAttribute("minlength")]
        public string Minlength { get; set; }
        [XmlAttribute("max")]
        public string Max { get; set; }
        [XmlAttribute("min")]
        public string Min { get; set; }
        [XmlAttribute("pattern")]
        public string Pattern { get; set; }
    }
}
