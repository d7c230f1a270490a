/*
 * Requests waybill numbers for pending local orders and writes them back to the order table.
 * UploadOrder takes a comma-separated list of order ids and loads the matching orders that still
 * have no mailNo, are not printed and are not type 7. Each order is checked locally, turned into
 * request XML, signed with parternId and posted on its own. A successful response updates that
 * order, and any rejection or exception is collected in the static dictError and shown in one
 * message box at the end. The caller must set parternId, clientId and customerId first, because
 * they feed the signature and every order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using valbetor.ExtModel;
using System.Configuration;
using valbetor.Common;
using valbetor.BLL.Biz.Impl;
using valbetor.BLL.Biz;

namespace valbetor.OutterService
{
    /// <summary>
    /// B模式下单接口服务端帮助类
    /// </summary>
    public class BUploadOrderHelper
    {
        /// <summary>
        /// 错误日志对象
        /// </summary>
        private LogHelper log = new LogHelper();

        /// <summary>
        /// Used both for the batch select of pending orders and for the per-order update after a
        /// waybill number comes back.
        /// </summary>
        public IOrderInfoBiz orderInfoBiz = new OrderInfoBizImpl();
        /// <summary>
        /// Static lock shared by all instances; it guards ListCOD, which the loop below writes
        /// while holding it.
        /// </summary>
        public static object LockCOD = new object();
        /// <summary>
        /// Maps logistic id to waybill number for returned numbers that contain "DD"; static, so it
        /// outlives each call, and only the first number stored for an id is kept.
        /// </summary>
        public static Dictionary<string, string> ListCOD = new Dictionary<string, string>();

        /// <summary>
        /// 失败订单及原因
        /// </summary>
        private static Dictionary<string, string> dictError = new Dictionary<string, string>();

        /// <summary>
        /// xml节点操作工具类
        /// </summary>
        private XmlOperation xmlOperation = new XmlOperation();

        /// <summary>
        /// 服务提供方ID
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
        /// 是否没单号标识
        /// </summary>
        private bool IsNoWaybillnos = false;

        /// <summary>
        /// api地址
        /// </summary>
        private string apiUrl = ConfigurationManager.AppSettings["CommonOrderModeBPlusServletURL"];


        /// <summary>
        /// 下单接口调用
        /// </summary>
        /// <param name="tx_logistic_ids"></param>
        public void UploadOrder(string tx_logistic_ids)
        {
            // dictError is static and shared by every instance, so it is cleared first so that
            // failures from an earlier run are not reported again.
            dictError.Clear();
            string connstr = ConnStrHelper.getConnStr();
            // Reset per call so the out-of-stock dialog is shown at most once per UploadOrder
            // call.
            this.IsNoWaybillnos = false;
            //关闭HTTP100 Continue响应
            System.Net.ServicePointManager.Expect100Continue = false;
            List<orderTemp> list_ot = new List<orderTemp>();

            //构造sql批量查询
            string tx_logistic_id_sql = "select ifnull(tx_logistic_id,''), ifnull(item_name,'0'), ifnull(item_number,0), ifnull(buy_name,'0'), " +
                                        "ifnull(buy_prov,'0'), ifnull(buy_city,'0'), ifnull(buy_district,'0'), ifnull(buy_address,'0'), " +
                                        "ifnull(buy_mobile,'0'), ifnull(sale_name,'0'), ifnull(sale_prov,'0'), ifnull(sale_city,'0'), " +
                                        "ifnull(sale_district,'0'), ifnull(sale_address,'0'), ifnull(sale_postcode,'0'), ifnull(agency_fund,0), " +
                                        "ifnull(remark,''), ifnull(buy_postcode,'0'), ifnull(buy_telphone,'0'), ifnull(sale_mobile,'0'),weight,ifnull(insurance_value,0), "+
                                        " ifnull(order_type,1), ifnull(sale_telphone, ''),  ifnull(buy_service_fee, 0) from ec_core_orderinfo " +
                                        "where mailNo is null and is_print='n' and order_type <> 7 and tx_logistic_id in(";


            // BuildInList quotes every id, e.g. " A1 ,'B2'" becomes "'A1','B2'", and the closing
            // parenthesis is appended next.
            tx_logistic_id_sql += BuildInList(tx_logistic_ids);

            tx_logistic_id_sql += ");";

            // The where clause means orders already holding a mailNo, already printed or of type 7
            // are left out, so ids that match nothing are silently skipped.
            DataTable dt_order = orderInfoBiz.GetDataTable(tx_logistic_id_sql);

            // Column indices below must follow the select's column order. The ifnull defaults turn
            // missing text into "0" and missing numbers into 0, and weight has no default, so a
            // NULL weight becomes an empty string. This loop is outside any try, so a value that
            // fails to convert ends the whole call.
            for (int i = 0; i < dt_order.Rows.Count; i++)
            {
                orderTemp order = new orderTemp();

                order.Tx_logistic_id = dt_order.Rows[i][0].ToString();
                order.Item_name = dt_order.Rows[i][1].ToString();
                order.Item_number = Convert.ToInt32(dt_order.Rows[i][2]);
                order.Buy_name = dt_order.Rows[i][3].ToString();
                order.Buy_prov = dt_order.Rows[i][4].ToString();
                order.Buy_city = dt_order.Rows[i][5].ToString();
                order.Buy_district = dt_order.Rows[i][6].ToString();
                order.Buy_address = dt_order.Rows[i][7].ToString();
                order.Buy_mobile = dt_order.Rows[i][8].ToString();
                order.Sale_name = dt_order.Rows[i][9].ToString();
                order.Sale_prov = dt_order.Rows[i][10].ToString();
                order.Sale_city = dt_order.Rows[i][11].ToString();
                order.Sale_district = dt_order.Rows[i][12].ToString();
                order.Sale_address = dt_order.Rows[i][13].ToString();
                order.Sale_postcode = dt_order.Rows[i][14].ToString();
                // Agency_fund and Buy_service_fee are parsed from trimmed text, so surrounding
                // spaces in the stored value are accepted.
                order.Agency_fund = Convert.ToDouble(dt_order.Rows[i][15].ToString().Trim());
                order.Remark = dt_order.Rows[i][16].ToString();
                order.Buy_postcode = dt_order.Rows[i][17].ToString();
                order.Buy_telphone = dt_order.Rows[i][18].ToString();
                order.Sale_mobile = dt_order.Rows[i][19].ToString();
                order.Cost_weight = dt_order.Rows[i][20].ToString();
                order.InsuranceValue = Convert.ToInt32(dt_order.Rows[i][21]);
                order.Order_Type = Convert.ToInt32(dt_order.Rows[i][22]);
                order.Sale_telphone = Convert.ToString(dt_order.Rows[i][23]);
                order.Buy_service_fee = Convert.ToDouble(dt_order.Rows[i][24].ToString().Trim());
                order.ClientId = clientId;
                order.CustomerId = customerId;
                list_ot.Add(order);
            }

            if (dictError.Count > 0)
            {
                dictError.Clear();
            }

            string responseResult = null;
            string requestXml = null;
            for (int i = 0; i < list_ot.Count; i++)
            {
                try
                {
                    // Local rule checked before any request: a positive Buy_service_fee cannot be
                    // combined with a positive agency fund or a positive insurance value. Such
                    // orders are recorded with a reason and never sent.
                    if (list_ot[i].Buy_service_fee > 0 && list_ot[i].Agency_fund > 0)
                    {
                        if (!dictError.ContainsKey(list_ot[i].Tx_logistic_id))
                            dictError.Add(list_ot[i].Tx_logistic_id, "A网不能同时支持到付和代收");
                        continue;
                    }
                    if (list_ot[i].Buy_service_fee > 0 && list_ot[i].InsuranceValue > 0)
                    {
                        if (!dictError.ContainsKey(list_ot[i].Tx_logistic_id))
                            dictError.Add(list_ot[i].Tx_logistic_id, "A网不能同时支持到付和保价");
                        continue;
                    }
                    //组装报文
                    requestXml = list_ot[i].GetRequestXml();
                    log.WriteInfo(this.GetType().Name, "-------------------B模式请求报文--------------\r\n" + requestXml, 1);
                    IDictionary<string, string> parameters = new Dictionary<string, string>();
                    // Signature input is the request XML followed directly by parternId, e.g.
                    // "<x/>" and "P1" give "<x/>P1".
                    string content = new StringBuilder().Append(requestXml).Append(parternId).ToString();
                    string digest = SecurityHelper.DoSign(content, Encoding.UTF8);
                    parameters.Add("logistics_interface", requestXml.ToString());
                    parameters.Add("data_digest", digest);
                    parameters.Add("clientId", clientId);
                    // Both timeouts are 5000. A null result records no error and leaves the order
                    // pending.
                    responseResult = RequestHelper.Send(apiUrl, parameters, 5000, 5000);

                    if (null != responseResult)
                    {
                        log.WriteInfo(this.GetType().Name, "-------------------B模式响应报文--------------\r\n" + responseResult, 1);
                        // After the first out-of-stock reply in this call, later ones are skipped
                        // with no dialog and no entry in dictError.
                        if (responseResult.Contains("you don’t have enough waybills.") && IsNoWaybillnos == true)
                        {
                            continue;
                        }
                        if (responseResult.Contains("you don’t have enough waybills."))
                        {
                            IsNoWaybillnos = true;
                            MessageBox.Show("订单号：" + list_ot[i].Tx_logistic_id + "\r\n" + responseResult);
                            continue;
                        }

                        // The success flag is cut from the raw text, with 9 being the length of
                        // "<success>". For "<success>true</success>", StartIndex is 0 and EndIndex
                        // is 13, so Substring(9, 4) gives "true". If the tag is absent, Substring
                        // throws and the catch below records the order as failed.
                        int StartIndex = responseResult.IndexOf("<success>");

                        int EndIndex = responseResult.IndexOf("</success>");

                        string ReturnResult = responseResult.Substring(StartIndex + 9, EndIndex - StartIndex - 9);

                        //将XML转为XmlDocument对象
                        xmlOperation.LoadXml(responseResult);
                        // Only the exact text "true" counts as success; any other value takes the
                        // failure branch and reads the reason node.
                        if (ReturnResult == "true")
                        {
                            //获取运单号
                            string TxLogisticId = xmlOperation.GetNodeValue("txLogisticID");
                            // The update below uses the txLogisticID returned in the response, not
                            // the id of list_ot[i].
                            string mailNo = xmlOperation.GetNodeValue("mailNo");

                            if (mailNo.Contains("DD"))
                            {
                                lock (LockCOD)
                                {
                                    if (!ListCOD.ContainsKey(TxLogisticId)) ListCOD.Add(TxLogisticId, mailNo);
                                }
                            }

                            //短地址标识,网点码,网点名字字段
                            string shortAddress = "";
                            string siteInfo = "";
                            string packageCenterCode = "";
                            string packageCenterName = "";

                            // The raw text is checked before reading nodes, so optional nodes that
                            // are absent leave empty strings for the update.
                            if (responseResult.Contains("shortAddress"))
                            {
                                shortAddress = xmlOperation.GetNodeValue("shortAddress");
                            }

                            // Routing code and name are read only when both appear; otherwise both
                            // stay empty.
                            if (responseResult.Contains("packageCenterCode") && responseResult.Contains("packageCenterName"))
                            {
                                packageCenterCode = xmlOperation.GetNodeValue("packageCenterCode");
                                packageCenterName = xmlOperation.GetNodeValue("packageCenterName");
                                siteInfo = packageCenterCode + "," + packageCenterName;
                            }

                            //更新数据库中的运单号

                            orderInfoBiz.UpdateOrderAfterPullingTrackingNo(TxLogisticId, mailNo, shortAddress, packageCenterCode, packageCenterName, list_ot[i].Order_Type);
                            log.WriteInfo(this.GetType().Name, "B模式更新表ec_core_orderinfo运单号成功：tx_logistic_id：" + TxLogisticId + ",mailNo:" + mailNo);
                        }
                        else
                        {
                            log.WriteError(GetType().Name, "B模式拉取单号失败，订单号：" + list_ot[i].Tx_logistic_id + "\r\n" + responseResult);
                            // The server's reason text becomes the message for this order; the
                            // first reason recorded for an id is kept.
                            string reason = xmlOperation.GetNodeValue("reason");
                            if (!dictError.ContainsKey(list_ot[i].Tx_logistic_id)) dictError.Add(list_ot[i].Tx_logistic_id, reason);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in one order is recorded and the loop moves on to the next order.
                    if (!dictError.ContainsKey(list_ot[i].Tx_logistic_id)) dictError.Add(list_ot[i].Tx_logistic_id, ex.Message);
                    log.WriteError(this.GetType().Name, "B模式拉取单号出错，订单号：" + list_ot[i].Tx_logistic_id + "\r\n" + ex.Message);

                }
            }

            // Entries are joined with a blank line between them; ii stops a separator after the
            // last one, e.g. two failures give "msg1\r\n\r\nmsg2".
            if (dictError.Count > 0)
            {
                StringBuilder sbMsg = new StringBuilder();
                int ii = 0;
                foreach (string id in dictError.Keys)
                {
                    sbMsg.Append("B模式拉取单号失败，订单号：" + id + "\r\n" + dictError[id]);
                    if (ii < dictError.Count - 1) sbMsg.Append("\r\n\r\n");
                    ii++;
                }

                MessageBox.Show(sbMsg.ToString());
            }
        }

        /// <summary>
        /// 将id集合字符串转换为带引号的in列表
        /// </summary>
        private static string BuildInList(string ids)
        {
            // Each piece is trimmed of spaces and then of single quotes, any inner quote is
            // doubled, and the result is wrapped in quotes. "O'K" becomes "'O''K'". A null or
            // empty input yields "''".
            List<string> items = new List<string>();
            foreach (string id in (ids ?? "").Split(','))
            {
                string value = id.Trim().Trim('\'');
                items.Add("'" + value.Replace("'", "''") + "'");
            }
            return string.Join(",", items.ToArray());
        }
    }
}
