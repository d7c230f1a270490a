/*
 * Downloads orders created in a time window from the web order service and saves the new ones to
 * the local order table. DownloadOrder posts form-encoded, signed request XML and logs the raw
 * reply. It deserializes the reply and, if the success flag is "true", maps each order to a
 * View_OrderInfo, skipping ids already stored, then batch-inserts the rest. Results go back
 * through ref parameters: IsRefresh tells the caller whether to reload, downloadCount holds the
 * number of orders returned, and downloaded is incremented once per duplicate. Errors are shown in
 * message boxes rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using valbetor.BLL.Biz;
using valbetor.BLL.Biz.Impl;
using System.Net;
using System.Security.Cryptography;
using System.IO;
using System.Web;
using valbetor.Common;
using System.Configuration;
using valbetor.Model;
using valbetor.ExtModel;
using System.Windows.Forms;

namespace valbetor.OutterService
{
    /// <summary>
    /// 下载订单服务器端帮助类
    /// </summary>
    public class DownloadOrderHelper
    {
        /// <summary>
        /// 业务逻辑实现类
        /// </summary>
        public IOrderInfoBiz orderInfoBiz = new OrderInfoBizImpl();

        /// <summary>
        /// 错误日志对象
        /// </summary>
        private LogHelper log = new LogHelper();

        /// <summary>
        /// Appended to the request XML before hashing to form the data digest.
        /// </summary>
        public string parternId = "";

        /// <summary>
        /// 服务提供方ClientId
        /// </summary>
        public string clientId = "";

        /// <summary>
        /// 服务提供方CustomerId
        /// </summary>
        public string customerId = "";
        
        /// <summary>
        /// 下载订单
        /// </summary>
        public void DownloadOrder(ref bool IsRefresh, ref int downloadCount, ref int downloaded,DateTime startTime,DateTime endTime)
        {
            // The cached user name is used both as customerId in the XML and as the clientId form
            // field; the "as" cast gives null if the cache holds no string.
            string client_id = CacheManager.cache["userName"] as string;
            //关闭HTTP100 Continue响应
            System.Net.ServicePointManager.Expect100Continue = false;

            List<orderTemp> list = new List<orderTemp>();

            string connstr = ConnStrHelper.getConnStr();

            // Endpoint URL read from the DownloadOrder app setting.
            string downloadOrder = ConfigurationManager.AppSettings["DownloadOrder"];

            //已处理的订单行数
            int index = 0;

            try
            {
                // Both times are formatted as "yyyy-MM-dd HH:mm:ss"; the client id is inserted
                // into the XML as is.
                string requestOrderXml = "<RequestSearchOrder><customerId>"+ client_id +"</customerId><startTime>" + startTime.ToString("yyyy-MM-dd HH:mm:ss") + "</startTime><endTime>" + endTime.ToString("yyyy-MM-dd HH:mm:ss") + "</endTime></RequestSearchOrder>";

                #region 生成摘要

                System.Security.Cryptography.MD5 md5Value = System.Security.Cryptography.MD5.Create();
                // Digest is the MD5 of the UTF-8 bytes of XML plus parternId, Base64-encoded.
                // Every field is URL-encoded in UTF-8, so the "+", "/" and "=" of Base64 survive
                // form decoding.
                string requestForListAccreditXml = "logistics_interface=" + HttpUtility.UrlEncode(requestOrderXml, Encoding.UTF8)
                                                + "&data_digest=" + System.Web.HttpUtility.UrlEncode(Convert.ToBase64String(md5Value.ComputeHash(Encoding.UTF8.GetBytes(requestOrderXml + parternId))), Encoding.UTF8)
                                                + "&clientId=" + System.Web.HttpUtility.UrlEncode(client_id, Encoding.UTF8);

                #endregion

                //模拟异步请求
                Encoding encoding = Encoding.UTF8;
                byte[] bs_requestOrderXml = encoding.GetBytes(requestForListAccreditXml);

                //创建HttpWebRequest对象
                HttpWebRequest req_requestDownloadOrderXml = (HttpWebRequest)WebRequest.Create(downloadOrder);
                req_requestDownloadOrderXml.Method = "POST";
                req_requestDownloadOrderXml.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                // ContentLength is the UTF-8 byte count, not the character count, so multi-byte
                // characters are counted correctly.
                req_requestDownloadOrderXml.ContentLength = bs_requestOrderXml.Length;
                //写入请求流
                Stream newStream_requestDownloadOrderXml = req_requestDownloadOrderXml.GetRequestStream();
                newStream_requestDownloadOrderXml.Write(bs_requestOrderXml, 0, bs_requestOrderXml.Length);
                // The request stream is closed before GetResponse sends the request.
                newStream_requestDownloadOrderXml.Close();

                //发送请求和获取响应
                string responseOrderXml;
                using (HttpWebResponse res_requestDownloadOrderXml = (HttpWebResponse)req_requestDownloadOrderXml.GetResponse())
                using (StreamReader sr_responseOrderXml = new StreamReader(res_requestDownloadOrderXml.GetResponseStream(), Encoding.UTF8))
                {
                    responseOrderXml = sr_responseOrderXml.ReadToEnd();
                }

                // The log entry is named from today's date plus the start and end of the window,
                // so each window's reply is kept separately.
                log.WriteInfo(this.GetType().Name, responseOrderXml, DateTime.Now.ToString("yyyyMMdd")+"_"+startTime.ToString("yyyyMMddHHmmss")+"_"+endTime.ToString("yyyyMMddHHmmss"));

                // The reply is deserialized before the success check, so a malformed reply goes to
                // the catch block.
                SearchOrder searchOrder = XmlHelper.XmlDeserialize<SearchOrder>(responseOrderXml);

                int StartIndex = responseOrderXml.IndexOf("<success>");
                int EndIndex = responseOrderXml.IndexOf("</success>");
                // Same extraction as the other helpers: text between "<success>" and "</success>",
                // with 9 being the opening tag's length.
                string ReturnResult = responseOrderXml.Substring(StartIndex + 9, EndIndex - StartIndex - 9);
                if (ReturnResult == "true")
                {
                    Order[] orders = searchOrder.noticeMessage;

                    // An empty list sets IsRefresh to false and returns before anything is stored.
                    if (orders.Length == 0)
                    {
                        IsRefresh = false;
                        MessageBox.Show("没有订单可以下载，请稍后再试！");
                        return;
                    }

                    List<View_OrderInfo> OrderInfos = new List<View_OrderInfo>();
                    // -1 is treated as a failed query and the method returns silently, leaving the
                    // ref values unchanged. New IDs count up from the current maximum.
                    int maxId = orderInfoBiz.GetMaxId();
                    if (maxId == -1) return;
                    View_OrderInfo orderInfo = null;
                    foreach (Order order in orders)
                    {
                        index++;
                        orderInfo = new View_OrderInfo();
                        // The ID is taken even for orders skipped as duplicates, e.g. maxId 10
                        // with three orders where the second exists gives IDs 11 and 13.
                        orderInfo.ID = ++maxId;
                        //通过订单号查询本地是否存在如果存在就过滤掉
                        int txlogisticIdCount = orderInfoBiz.GetCountByTxlogisticId(order.txLogisticID);
                        // -1 aborts the whole download; orders collected so far are not inserted.
                        if (txlogisticIdCount == -1) return;
                        if (txlogisticIdCount > 0)
                        {
                            downloaded = downloaded + 1;
                        }
                        else
                        {
                            orderInfo.Customer_id = client_id;
                            orderInfo.Client_id = client_id;

                            orderInfo.Tx_logistic_id = order.txLogisticID;
                            orderInfo.MailNo = order.mailNo;
                            orderInfo.Big_pen = order.bigPen;
                            orderInfo.CenterCode = order.packageCenterCode;
                            orderInfo.CenterName = order.packageCenterName;
                            orderInfo.CreateTime = order.createTime;
                            orderInfo.OrderType = order.orderType;
                            orderInfo.InsuranceValue = order.insuranceValue;
                            // Negative cash-on-delivery and collect amounts are stored as 0.
                            orderInfo.Agency_fund = order.codValue > 0 ? order.codValue : 0;
                            orderInfo.Buy_service_fee = order.collectValue > 0 ? order.collectValue : 0;
                            orderInfo.Sale_name = order.sender.name;
                            orderInfo.SalePostcode = order.sender.postCode;
                            orderInfo.Sale_mobile = order.sender.mobile;
                            orderInfo.Sale_telphone = order.sender.phone;
                            orderInfo.SaleProv = order.sender.prov;

                            // "city,district" is split only when the comma is neither first nor
                            // last after trimming, e.g. "A,B" gives city A and district B, while
                            // "A," and ",B" are stored whole as the city.
                            if (order.sender.city.Contains(",") && order.sender.city.IndexOf(',') != 0 && order.sender.city.Trim().Length != (order.sender.city.Trim().IndexOf(",") + 1))
                            {
                                orderInfo.SaleCity = order.sender.city.Substring(0, order.sender.city.IndexOf(","));
                                orderInfo.SaleDistrict = order.sender.city.Substring(order.sender.city.IndexOf(",") + 1);
                            }
                            else
                            {
                                orderInfo.SaleCity = order.sender.city;
                            }

                            orderInfo.Sale_address = order.sender.address;
                            orderInfo.Buy_name = order.receiver.name;
                            orderInfo.Buy_postcode = order.receiver.postCode;
                            orderInfo.Buy_mobile = order.receiver.mobile;
                            orderInfo.Buy_telphone = order.receiver.phone;
                            orderInfo.Buy_prov = order.receiver.prov;

                            if (order.receiver.city.Contains(",") && order.receiver.city.IndexOf(',') != 0 && order.receiver.city.Trim().Length != (order.receiver.city.Trim().IndexOf(",") + 1))
                            {
                                orderInfo.Buy_city = order.receiver.city.Substring(0, order.receiver.city.IndexOf(","));
                                orderInfo.Buy_district = order.receiver.city.Substring(order.receiver.city.IndexOf(",") + 1);
                            }
                            else
                            {
                                orderInfo.Buy_city = order.receiver.city;
                            }


                            orderInfo.Buy_address = order.receiver.address;

                            // One item gives its number and name directly. Several items have
                            // their numbers summed and their names joined as "A(2),B(3)", and an
                            // empty number is skipped in the sum but still shown as "()".
                            if (order.items != null && order.items.Length > 0)
                            {
                                if (order.items.Length == 1)
                                {
                                    if (!string.IsNullOrEmpty(order.items[0].number)) orderInfo.Item_number = Convert.ToInt32(order.items[0].number);
                                    orderInfo.Item_name = order.items[0].itemName;
                                }
                                else
                                {
                                    for (int i = 0; i < order.items.Length; i++)
                                    {
                                        if (!string.IsNullOrEmpty(order.items[i].number)) orderInfo.Item_number = orderInfo.Item_number + Convert.ToInt32(order.items[i].number);
                                        if (i + 1 == order.items.Length)
                                        {
                                            orderInfo.Item_name += order.items[i].itemName + "(" + order.items[i].number + ")";
                                        }
                                        else
                                        {
                                            orderInfo.Item_name += order.items[i].itemName + "(" + order.items[i].number + "),";
                                        }
                                    }
                                }
                            }

                            orderInfo.Remark = order.remark;
                            orderInfo.Cost_weight = order.itemsWeight;



                            OrderInfos.Add(orderInfo);
                            orderInfo = null;
                        }
                    }

                    // All new orders are inserted in one batch after the loop, so an exception
                    // during mapping stores none of them.
                    orderInfoBiz.BatchInsertOrderInfos(OrderInfos);
                    // downloadCount counts every returned order, including duplicates that were
                    // skipped.
                    downloadCount = orders.Length;
                    IsRefresh = true;

                }
                else
                {
                    IsRefresh = false;
                    // A non-"true" flag shows the raw reply to the user.
                    MessageBox.Show(responseOrderXml);
                }
            }
            catch (Exception ex)
            {
                // A BusinessException shows its AppMsg. Any other exception shows index, the
                // 1-based position of the order being mapped, or 0 if the failure came before the
                // loop.
                if (ex is BusinessException)
                {
                    log.WriteError(this.GetType().Name, "订单保存失败");
                    MessageBox.Show(((BusinessException)ex).AppMsg);
                }
                else
                {
                    MessageBox.Show("下载订单出错(" + index + "行)");
                    log.WriteError(this.GetType().Name, "下载订单出错(" + index + "行)：" + ex.ToString());
                }
            }

        }
    }
}
