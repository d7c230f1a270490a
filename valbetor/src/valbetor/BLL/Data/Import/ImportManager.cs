using System;
using System.Collections.Generic;
using valbetor.BLL.Data.Import.Biz;
using valbetor.Common;
using valbetor.Model;
using valbetor.Model.Dto;

namespace valbetor.BLL.Data.Import
{
    /// <summary>
    /// Hands out the import business object of a template: the class named by the template's
    /// configuration (excelImportConfig.xml for the built-in templates, custom_ExcelImportConfig.xml
    /// for the user's), kept by ConfigId in the cached "excelImportConfigs" dictionary.
    /// </summary>
    public class ImportManager
    {
        private static readonly ImportManager instance = new ImportManager();

        public static ImportManager GetInstance()
        {
            return instance;
        }

        public IImportFileDataBiz GetImportFileDataBiz(string configId)
        {
            ExcelConfiguration config = GetConfiguration(configId);
            Type type = typeof(ImportManager).Assembly.GetType(config.ClassName, false);
            if (type == null)
            {
                throw new BusinessException("导入模板的处理类不存在：" + config.ClassName, null);
            }
            return (IImportFileDataBiz)Activator.CreateInstance(type);
        }

        /// <summary>The configuration of the template, read from the cache, which is built from both files when it is missing or lacks the ID.</summary>
        public ExcelConfiguration GetConfiguration(string configId)
        {
            IDictionary<string, ExcelConfiguration> configs = CacheManager.cache["excelImportConfigs"] as IDictionary<string, ExcelConfiguration>;
            if (configs == null || configId == null || !configs.ContainsKey(configId))
            {
                configs = new Dictionary<string, ExcelConfiguration>();
                foreach (string file in new[] { "excelImportConfig.xml", "custom_ExcelImportConfig.xml" })
                {
                    ExcelXmlConfig xmlConfig = XmlHelper.DeserializeXml<ExcelXmlConfig>(file);
                    if (xmlConfig == null || xmlConfig.ExcelConfigurations == null) continue;
                    foreach (ExcelConfiguration conf in xmlConfig.ExcelConfigurations)
                    {
                        configs[conf.ConfigId] = conf;
                    }
                }
                CacheManager.cache.Insert("excelImportConfigs", configs);
            }
            if (configId == null || !configs.ContainsKey(configId))
            {
                throw new BusinessException("未找到导入模板：" + configId, null);
            }
            return configs[configId];
        }
    }
}

namespace valbetor.BLL.Data.Import.Biz
{
    /// <summary>Reads a file with the importer, stores the valid orders and returns the rejected rows.</summary>
    public interface IImportFileDataBiz
    {
        IList<object> importDatas(BaseImporter importer, string templateId, string filePath, IDictionary<string, object> dicParam);
    }
}
