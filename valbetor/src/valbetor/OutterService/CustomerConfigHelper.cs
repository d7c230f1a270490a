/*
 * Fetches the logged-in customer's configuration from the courier API and stores it locally as
 * JSON. ApiExecute builds a small XML request with the cached user name as customer code, signs it
 * and posts it, then deserializes the reply. On a successful reply it inserts or updates the
 * CustomerConfig row for the returned customer code. Nothing is returned, and a null, unparsable
 * or unsuccessful reply leaves the database unchanged.
 */
using System.Collections.Generic;
using System.Text;

using valbetor.Common;
using valbetor.BLL.Biz.Impl;
using valbetor.BLL.Biz;
using valbetor.Model;
using valbetor.Model.Dto;

namespace valbetor.OutterService
{
    public class CustomerConfigHelper
    {
        /// <summary>
        /// 错误日志帮助类
        /// </summary>
        private LogHelper log = new LogHelper();

        private ICustomerConfigBiz customerConfigBiz = new CustomerConfigBizImpl();

        /// <summary>
        /// API地址
        /// </summary>
        private string apiUrl = ResourceHelper.GetString("API_URL");
        /// <summary>
        /// Message type, app key and secret key are read from resources, alongside the API URL.
        /// </summary>
        private string apiMsgType = ResourceHelper.GetString("MSG_TYPE_CIMS_CUSTOMER_INFO_QUERY");
        private string appKey = ResourceHelper.GetString("NORRAREL_EWPS_APP_KEY");
        private string secretKey = ResourceHelper.GetString("SECRET_KEY_CIMS_CUSTOMER_INFO_QUERY");

        public void ApiExecute()
        {
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            //构造XML
            StringBuilder xmlBuilder = new StringBuilder();
            xmlBuilder.Append("<Request>");
            object obj = CacheManager.cache["userName"];
            // A missing cached user name sends an empty customer code.
            xmlBuilder.AppendFormat("<customerCode>{0}</customerCode>", obj != null ? (string)obj : string.Empty);
            xmlBuilder.Append("<logisticProviderID>NORRAREL</logisticProviderID>");
            xmlBuilder.Append("</Request>");
            // Digest input order is XML, then secret key, then app key; the app key is also sent
            // in plain text as app_key.
            string content = new StringBuilder().Append(xmlBuilder).Append(secretKey).Append(appKey).ToString();
            string digest = SecurityHelper.DoSign(content, Encoding.UTF8);
            parameters.Add("logistics_interface", xmlBuilder.ToString());
            parameters.Add("data_digest", digest);
            parameters.Add("app_key", appKey);
            parameters.Add("msg_type", apiMsgType);
            string responseResult = RequestHelper.Send(apiUrl, parameters, 5000, 5000);
            if (null != responseResult)
            {
                CustomerConfigResponse cimsResponse = XmlHelper.XmlDeserialize<CustomerConfigResponse>(responseResult);
                if (null != cimsResponse && cimsResponse.Success)
                {
                    // The row is looked up by the customer code in the reply, not the one sent; a
                    // new CustomerConfig is created when none exists.
                    CustomerConfig dbData = customerConfigBiz.GetCustomerConfigByCode(cimsResponse.CustomerCode);
                    if (null == dbData)
                    {
                        dbData = new CustomerConfig();
                        dbData.CustomerCode = cimsResponse.CustomerCode;
                    }
                    // The whole ConfigInfo object is serialized and replaces any previous
                    // ConfigData.
                    string config = Newtonsoft.Json.JsonConvert.SerializeObject(cimsResponse.ConfigInfo);
                    dbData.ConfigData = config;
                    customerConfigBiz.InsertOrUpdateCustomerConfig(dbData);
                }
            }
        }       
    }
}
