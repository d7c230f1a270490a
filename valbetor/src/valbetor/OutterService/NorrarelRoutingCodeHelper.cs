/*
 * Asks the carrier's service for the sorting code of a delivery address and stores the returned
 * short address on the order. The service settings are read from resources when an instance is
 * created. ApiExecute serializes the address to JSON, signs it with the secret key, posts the form
 * fields, deserializes the XML reply and looks only at the first result item. A null reply, an
 * unsuccessful response or an empty result list ends the call with no update and no log entry.
 */
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using valbetor.Common;
using valbetor.Model.Dto;
using valbetor.BLL.Biz;
using valbetor.BLL.Biz.Impl;
using Newtonsoft.Json;

namespace valbetor.OutterService
{
    /// <summary>
    /// 圆通获取路由编码服务
    /// </summary>
    public class NorrarelRoutingCodeHelper
    {
        private LogHelper log = new LogHelper();

        private IOrderInfoBiz orderInfoBiz = new OrderInfoBizImpl();

        /// <summary>
        /// These values are read once per helper instance, so a changed resource value takes effect
        /// only for helpers created afterwards.
        /// </summary>
        private string requestUrl = ResourceHelper.GetString("NORRAREL_ROUTING_CODE_URL");
        private string msgType = ResourceHelper.GetString("MSG_TYPE_NORRAREL_ROUTING_CODE");
        private string secretKey = ResourceHelper.GetString("SECRET_KEY_NORRAREL_ROUTING_CODEO_QUERY1");
        private string dataType = ResourceHelper.GetString("INPUT_DATA_TYPE");
        private string encodingCode = ResourceHelper.GetString("INPUT_ENCODING_CODE");

        /// <summary>
        /// The orderId names the order row that gets the short address, and routingAddress becomes
        /// the signed JSON payload.
        /// </summary>
        public void ApiExecute(int orderId, RoutingAddress routingAddress)
        {
            IDictionary<string, string> dataDictionary = new Dictionary<string, string>();
            // The same JSON string is both signed and sent as logistics_interface, so the digest
            // is computed over exactly the text that goes out.
            string addressJsonStr = JsonConvert.SerializeObject(routingAddress);

            //接口识别码 = logistics_interface + secretKey
            string checkCode = addressJsonStr + secretKey;
            
            //加密数据：签名验证
            string digest = SecurityHelper.DoSign(checkCode, Encoding.UTF8);

            /** 分配HTTP请求参数 **/
            dataDictionary.Add("_input_charset", encodingCode);
            dataDictionary.Add("input_data_type", dataType);
            dataDictionary.Add("logistics_interface", addressJsonStr);
            dataDictionary.Add("data_digest", digest);
            dataDictionary.Add("logistic_provider_id", "NORRAREL");
            dataDictionary.Add("msg_type", msgType);

            /** 发送请求 **/
            string responseXml = RequestHelper.Send(requestUrl, dataDictionary, 150, 150);
            
            // A null reply leaves the order untouched.
            if (responseXml != null)
            {
                NorrarelRoutingResponse routingResponse = XmlHelper.XmlDeserialize<NorrarelRoutingResponse>(responseXml);
                
                List<NorrarelRoutingResponseItem> routingResponseItemList = routingResponse.ResultList;

                // The response counts as usable only when Success is true and ErrorCode is blank;
                // either condition failing skips all later steps.
                if (routingResponse.Success && string.IsNullOrWhiteSpace(routingResponse.ErrorCode))
                {
                    if (routingResponseItemList != null && routingResponseItemList.Count > 0)
                    {
                        // Only the first item is read, even when the result list holds several.
                        NorrarelRoutingResponseItem routingResponseItem = routingResponseItemList[0];

                        if (routingResponseItem.Success)
                        {
                            NorrarelRoutingInfo distributInfo = routingResponseItem.DistributeInfo;
                            string shortAddress = distributInfo.ShortAddress;

                            // A blank short address leaves the order's stored value unchanged.
                            if (!string.IsNullOrWhiteSpace(shortAddress))
                            {
                                // Only ID and Big_pen are set on the view object that is passed to
                                // UpdateBigpen.
                                valbetor.ExtModel.View_OrderInfo orderInfo = new valbetor.ExtModel.View_OrderInfo();
                                orderInfo.ID = orderId;
                                orderInfo.Big_pen = shortAddress;

                                try
                                {
                                    // A BusinessException from the update is logged and not rethrown, so the
                                    // item error check below still runs.
                                    orderInfoBiz.UpdateBigpen(orderInfo);
                                }
                                catch (BusinessException ex)
                                {
                                    log.WriteError(typeof(NorrarelRoutingCodeHelper).Name, "------------更新短地址失败, 订单ID：" + orderId + ";错误原因：" + ex.Message);
                                }
                            }
                        }

                        // This check runs for every first item, so one item can
                        // both store a short address and log an error code.
                        if (!string.IsNullOrWhiteSpace(routingResponseItem.ErrorCode))
                        {
                            log.WriteError(typeof(NorrarelRoutingCodeHelper).Name, "------------未能正确匹配三段码, 错误编码：" + routingResponseItem.ErrorCode + ";错误原因："
                                + routingResponseItem.ErrorMsg);
                        }
                    }
                }
            }
        }
    }
}
