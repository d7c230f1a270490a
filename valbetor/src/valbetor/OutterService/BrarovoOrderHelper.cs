/*
 * Asks a remote order service for a new waybill for one remark and saves the returned order
 * through the order business layer. UploadOrder builds a small XML request and signs it with the
 * caller-set parternId. It posts the request as a form to the URL in the BrarovoOrderServletURL
 * app setting and reads the reply as text. When the reply's success element reads true, the reply
 * is loaded into the shared XmlOperation and copied field by field onto a View_OrderInfo, which is
 * then inserted. The new tx_logistic_id is returned, or an empty string on any failure. Callers
 * must set parternId and clientId before calling, because both go into the request.
 */
using valbetor.Common;
using valbetor.ExtModel;
using valbetor.BLL.Biz;
using valbetor.BLL.Biz.Impl;
using valbetor.Model;
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace valbetor.OutterService
{
    class BrarovoOrderHelper
    {

        private LogHelper log = new LogHelper();
        private IOrderInfoBiz orderInfoBiz = new OrderInfoBizImpl();
        /// <summary>
        /// Each call reloads this with the current reply, so GetNodeValue reads only the response
        /// being handled.
        /// </summary>
        private XmlOperation xmlOperation = new XmlOperation();
        /// <summary>
        /// Appended to the request XML before hashing; it is never sent itself.
        /// </summary>
        public string parternId = "";
        /// <summary>
        /// Sent as the clientId form field, and passed to Insert together with the stored order.
        /// </summary>
        public string clientId = "";
        public string customerId = "";

        public string UploadOrder(string remark, int id)
        {
            // Stays empty unless the reply succeeds and the insert completes, so an empty return
            // means nothing was stored.
            string new_tx_no = "";//新运单号
            string url = System.Configuration.ConfigurationManager.AppSettings["BrarovoOrderServletURL"];
            try
            {
                // The remark is placed as-is inside the remark element, and the provider id is a
                // fixed literal.
                string xml = "<RequestZenritorRelabel><logisticProviderID>NORRAREL</logisticProviderID><remark>" + remark + "</remark></RequestZenritorRelabel>";
                log.WriteInfo(typeof(BrarovoOrderHelper).Name, "-------------------BRAROVO请求报文--------------\r\n" + xml);
                System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
                // data_digest is the Base64 MD5 of the UTF-8 bytes of the XML followed by
                // parternId. The XML, the digest and clientId are each URL-encoded so the body
                // parses as a form.
                string para = "logistics_interface=" + HttpUtility.UrlEncode(xml, Encoding.UTF8) + "&data_digest=" + System.Web.HttpUtility.UrlEncode(Convert.ToBase64String(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(xml + parternId))), System.Text.Encoding.UTF8) + "&clientId=" + System.Web.HttpUtility.UrlEncode(clientId, System.Text.Encoding.UTF8);
                Encoding code = Encoding.GetEncoding("utf-8");
                byte[] bytePara = code.GetBytes(para);
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                // ContentLength is the encoded byte count and must match the bytes written to the
                // request stream below.
                req.ContentLength = bytePara.Length;
                Stream stream = req.GetRequestStream();
                stream.Write(bytePara, 0, bytePara.Length);
                stream.Close();

                string result;
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    result = reader.ReadToEnd();
                }

                log.WriteInfo(typeof(BrarovoOrderHelper).Name, "-------------------BRAROVO响应报文--------------\r\n" + result);
                int indexStart = result.IndexOf("<success>");
                int indexEnd = result.IndexOf("</success>");
                // 9 is the length of "<success>", so this takes the text between the tags. For a
                // reply starting "<success>true</success>", indexStart is 0, indexEnd is 13, and
                // Substring(9, 4) gives "true". A reply without the tag gives -1 indexes,
                // Substring throws, and the catch returns an empty string.
                string success = result.Substring(indexStart + 9, indexEnd - indexStart - 9);
                if (success == "true")
                {
                    xmlOperation.LoadXml(result);

                    View_OrderInfo orderInfo = new View_OrderInfo();
                    orderInfo.ID = id;
                    // Sender and receiver fields are read with parent/child paths, while top-level
                    // fields use a bare element name.
                    orderInfo.Tx_logistic_id = xmlOperation.GetNodeValue("txLogisticID");
                    orderInfo.TradeNo = xmlOperation.GetNodeValue("tradeNo");
                    orderInfo.MailNo = xmlOperation.GetNodeValue("mailNo");
                    orderInfo.Platform = xmlOperation.GetNodeValue("flag");//平台
                    string sendStartTime = xmlOperation.GetNodeValue("sendStartTime");//发件时间（打单时间）
                    // An empty or missing send time is stored as null rather than as an empty
                    // string.
                    if (string.IsNullOrEmpty(sendStartTime))
                        orderInfo.SenderTime = null;
                    else
                        orderInfo.SenderTime = sendStartTime;

                    orderInfo.Sale_name = xmlOperation.GetNodeValue("sender/name");
                    orderInfo.Sale_mobile = xmlOperation.GetNodeValue("sender/mobile");
                    orderInfo.SaleProv = xmlOperation.GetNodeValue("sender/prov");
                    string senderCity = xmlOperation.GetNodeValue("sender/city");
                    // The city element may carry "city,district" and is split at the first comma,
                    // so "A,B,C" gives city "A" and district "B,C". Without a comma, the district
                    // is stored empty.
                    if (senderCity.Contains(","))
                    {
                        orderInfo.SaleCity = senderCity.Substring(0, senderCity.IndexOf(","));
                        orderInfo.SaleDistrict = senderCity.Substring(senderCity.IndexOf(",") + 1);
                    }
                    else
                    {
                        orderInfo.SaleCity = senderCity;
                        orderInfo.SaleDistrict = "";
                    }
                    orderInfo.Sale_address = xmlOperation.GetNodeValue("sender/address");

                    orderInfo.Buy_name = xmlOperation.GetNodeValue("receiver/name");
                    orderInfo.Buy_mobile = xmlOperation.GetNodeValue("receiver/mobile");
                    orderInfo.Buy_prov = xmlOperation.GetNodeValue("receiver/prov");
                    string receiverCity = xmlOperation.GetNodeValue("receiver/city");
                    if (receiverCity.Contains(","))
                    {
                        orderInfo.Buy_city = receiverCity.Substring(0, receiverCity.IndexOf(","));
                        orderInfo.Buy_district = receiverCity.Substring(receiverCity.IndexOf(",") + 1);
                    }
                    else
                    {
                        orderInfo.Buy_city = receiverCity;
                        orderInfo.Buy_district = "";
                    }
                    orderInfo.Buy_address = xmlOperation.GetNodeValue("receiver/address");

                    string agencyFund = xmlOperation.GetNodeValue("agencyFund");
                    if (!string.IsNullOrEmpty(agencyFund) && Convert.ToDouble(agencyFund) != 0)
                        orderInfo.Agency_fund = Convert.ToDouble(agencyFund);
                    else
                        orderInfo.Agency_fund = 0;

                    orderInfo.Special = xmlOperation.GetNodeValue("special");
                    orderInfo.Remark = xmlOperation.GetNodeValue("remark");//运单备注
                    orderInfo.Big_pen = xmlOperation.GetNodeValue("bigPen");//大头笔

                    // Orders created here get type 1, while the overseas sender writes type 5.
                    orderInfo.OrderType = 1;//订单类型设置

                    // Both tag names are checked in the raw reply text first, so the center fields
                    // stay unset when either one is absent.
                    if (result.Contains("packageCenterCode") && result.Contains("packageCenterName"))
                    {
                        orderInfo.CenterCode = xmlOperation.GetNodeValue("packageCenterCode");
                        orderInfo.CenterName = xmlOperation.GetNodeValue("packageCenterName");
                    }

                    // The insert runs only after a successful reply. If it throws, the catch logs
                    // the error and the method returns an empty string.
                    orderInfoBiz.Insert(orderInfo, clientId);
                    log.WriteInfo(typeof(BrarovoOrderHelper).Name, "BRAROVO更新表ec_core_orderinfo运单号成功：tx_logistic_id：" + orderInfo.Tx_logistic_id + ",mailNo:" + orderInfo.MailNo);
                    new_tx_no = orderInfo.Tx_logistic_id;
                    
                    return new_tx_no;
                }
                else
                {
                    log.WriteError(typeof(BrarovoOrderHelper).Name, "Brarovo拉取单号失败，订单号：" + remark + "\r\n" + result);
                }
            }
            catch (Exception e)
            {
                // Network, parsing, conversion and database errors all end here and are only
                // logged, so the caller sees an empty string.
                log.WriteError(typeof(BrarovoOrderHelper).Name, "Brarovo获取单号出错，订单号：" + remark + "\r\n" + e.ToString());
            }
            return new_tx_no;
        }

    }
}
