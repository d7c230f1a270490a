using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using valbetor.BLL.Biz;
using valbetor.BLL.Biz.Impl;
using valbetor.Model;

namespace valbetor.Common
{
    /// <summary>Downloads the product list (App.config UpdateProductInfoURL, reply &lt;products&gt;&lt;product code=".." name=".."/&gt;…) and replaces the stored one.</summary>
    public class UpdateProductInfoHelper
    {
        private IProductInfoBiz productInfoBiz = new ProductInfoBizImpl();

        public void updateProductInfo()
        {
            List<KeyValuePair<string, string>> products = new List<KeyValuePair<string, string>>();
            foreach (XmlElement product in BaseDataDownload.Fetch("UpdateProductInfoURL", "/products/product"))
            {
                products.Add(new KeyValuePair<string, string>(product.GetAttribute("code"), product.GetAttribute("name")));
            }
            productInfoBiz.ReplaceProducts(products);
        }
    }

    /// <summary>Downloads the port routes (App.config UpdateEIPortRouteURL, reply &lt;routes&gt;&lt;route code productCode ioType og_province og_city og_district og_street/&gt;…) and replaces the stored ones.</summary>
    public class UpdateEIPortRouteHelper
    {
        private IProductInfoBiz productInfoBiz = new ProductInfoBizImpl();

        public void updateEIPortRoute()
        {
            List<EIPortRoute> routes = new List<EIPortRoute>();
            foreach (XmlElement route in BaseDataDownload.Fetch("UpdateEIPortRouteURL", "/routes/route"))
            {
                routes.Add(new EIPortRoute { code = route.GetAttribute("code"), product_code = route.GetAttribute("productCode"), io_type = route.GetAttribute("ioType"), og_province = route.GetAttribute("og_province"), og_city = route.GetAttribute("og_city"), og_district = route.GetAttribute("og_district"), og_street = route.GetAttribute("og_street") });
            }
            productInfoBiz.ReplaceEIPortRoutes(routes);
        }
    }

    internal static class BaseDataDownload
    {
        /// <summary>The elements at path of the reply from the URL in the named setting; throws when there is no reply.</summary>
        public static XmlNodeList Fetch(string urlSetting, string path)
        {
            string reply = RequestHelper.Send(ConfigurationManager.AppSettings[urlSetting], new Dictionary<string, string>(), 5000, 5000);
            if (reply == null) throw new BusinessException("基础数据下载失败：" + urlSetting, null);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(reply);
            return doc.SelectNodes(path);
        }
    }
}
