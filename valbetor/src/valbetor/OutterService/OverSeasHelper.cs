/*
 * Sends stored orders that have no tracking number to an overseas order service one at a time,
 * then writes the returned numbers back. UploadOrder loads the matching rows from
 * ec_core_orderinfo and builds an orderTemp for each. For ioType "E" or "I", it can replace the
 * receiver's or the sender's address with a port route address found through region codes. Each
 * order is signed with parternId and posted with clientId, and a successful reply updates the
 * stored order with its mailNo and sorting details. Failures are collected in static collections
 * shared by every instance, keeping one entry per distinct reason, and are shown together in a
 * single message box at the end.
 */
using valbetor.Common;
using valbetor.ExtModel;
using valbetor.BLL.Biz;
using valbetor.BLL.Biz.Impl;
using valbetor.Model;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Net;
using System.Security.Cryptography;
using System.Web;

namespace valbetor.OutterService
{
    /// <summary>
    /// 海外标件
    /// </summary>
     public class OverSeasHelper
    {
        private LogHelper log = new LogHelper(); //日志操作
            
        private IOrderInfoBiz orderInfoBiz = new OrderInfoBizImpl();//订单信息处理层
           
        private IProductInfoBiz productInfoBiz = new ProductInfoBizImpl();//产品信息处理层

        private XmlOperation xmlOperation = new XmlOperation();//xml操作

        /// <summary>
        /// Resolves province and city names to codes that are then used to look up port routes.
        /// </summary>
        private IGbRegionBiz gbRegionBiz = new GbRegionBizImpl();//海关码处理层

        /// <summary>
        /// Appended to each request XML before SecurityHelper.DoSign; it is never sent itself.
        /// </summary>
        public string parternId = "";//秘钥
        /// <summary>
        /// Sent as the clientId field of every request. The orders' own ClientId comes from the
        /// cached userName instead.
        /// </summary>
        public string clientId = "";//注册的用户代码
        public string customerId="";//客户代码
        /// <summary>
        /// Set by the first "not enough waybills" reply in a run, so later orders with the same
        /// reply are skipped without another message box. It is reset at the start of each
        /// UploadOrder.
        /// </summary>
        private bool IsNoWaybillnos = false;//提示无订单号

        public OverSeasHelper() { }

        /// <summary>
        /// tx_logistic_ids is a comma-separated id list, and quoted ids are allowed. Only rows with
        /// no mailNo and is_print 'n' are sent. ioType "E" or "I" selects which side's address may
        /// be replaced; any other value leaves addresses as stored.
        /// </summary>
        public void UploadOrder(string tx_logistic_ids, string productcode, string ioType)
        {

            // dictError and listErrorReason are static, so both are cleared first to drop failures
            // left by an earlier call from any instance.
            dictError.Clear();
            listErrorReason.Clear();
            string dbpath = ConnStrHelper.getConnStr();
            IsNoWaybillnos = false;
            // Turns off the Expect: 100-continue handshake for the whole process, so POST bodies
            // go out together with the headers.
            System.Net.ServicePointManager.Expect100Continue = false;
            List<orderTemp> listOrder = new List<orderTemp>();
            string urlOverSeas = ConfigurationManager.AppSettings["OverSeasServletURL"];

            //从数据库中取得订单数据
            string sql = @"select tx_logistic_id, ifnull(item_name,'0'), ifnull(item_number,0), ifnull(buy_name,'0'), ifnull(buy_prov,'0'), ifnull(buy_city,'0'),
ifnull(buy_district,'0'), ifnull(buy_address,'0'), ifnull(buy_mobile,'0'), ifnull(sale_name,'0'), ifnull(sale_prov,'0'), ifnull(sale_city,'0'), ifnull(sale_district,'0'), 
ifnull(sale_address,'0'), ifnull(sale_postcode,'0'), ifnull(remark,''), buy_postcode, ifnull(buy_telphone,'0'), ifnull(sale_mobile,'0'),
weight
from ec_core_orderinfo where mailNo is null and is_print='n' and tx_logistic_id in(";
            // ifnull turns missing text into '0' (and a missing remark into ''), so the ToString
            // calls below never see DBNull for those columns. buy_postcode and weight are not
            // wrapped, and a null in either becomes an empty string.
            System.Data.DataTable dbDt = new System.Data.DataTable();
            using (SQLiteConnection conn = new SQLiteConnection(dbpath))
            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                // Each id becomes its own parameter joined into the IN list. For three ids the
                // statement ends "in(@id0,@id1,@id2);".
                List<string> idList = SplitIdList(tx_logistic_ids);
                StringBuilder inClause = new StringBuilder();
                for (int k = 0; k < idList.Count; k++)
                {
                    if (k > 0)
                        inClause.Append(",");
                    inClause.Append("@id").Append(k);
                    cmd.Parameters.AddWithValue("@id" + k, idList[k]);
                }
                sql += inClause.ToString();
                sql += ");";
                cmd.CommandText = sql;
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    // Fill opens and closes the connection itself, which is why no explicit Open
                    // is needed here.
                    adapter.Fill(dbDt);
                }
            }
            for (int i = 0; i < dbDt.Rows.Count; i++)
            {
                orderTemp order = new orderTemp();
                // Column positions follow the select list: 0 is tx_logistic_id, 1 to 13 are item,
                // buyer and seller fields, and 14 to 19 are the sender postcode, remark, buyer
                // postcode, phones and weight.
                order.Tx_logistic_id = dbDt.Rows[i][0].ToString();
                order.Item_name = dbDt.Rows[i][1].ToString();
                order.Item_number = Convert.ToInt32(dbDt.Rows[i][2]);
                order.Buy_name = dbDt.Rows[i][3].ToString();                
                    
                order.Buy_prov = dbDt.Rows[i][4].ToString();
                order.Buy_city = dbDt.Rows[i][5].ToString();
                order.Buy_district = dbDt.Rows[i][6].ToString();
                order.Buy_address = dbDt.Rows[i][7].ToString();
                order.Buy_mobile = dbDt.Rows[i][8].ToString();
                order.Sale_name = dbDt.Rows[i][9].ToString();
                order.Sale_prov = dbDt.Rows[i][10].ToString();
                order.Sale_city = dbDt.Rows[i][11].ToString();
                order.Sale_district = dbDt.Rows[i][12].ToString();
                order.Sale_address = dbDt.Rows[i][13].ToString();
                

                #region 进出口转换
                    
                // With "E", the sender's province and city are resolved. When a route matches, the
                // receiver's address fields are replaced with the route's og_ values, while the
                // receiver's name and phones are kept.
                if (ioType == "E")
                {
                IList<GbRegion> lstProv = null;
                IList<GbRegion> lstCity = null;

                //海外海关商品备案码转换
                    lstProv = gbRegionBiz.GetProvByLikeName(order.Sale_prov);
                    
                    if (null != lstProv)
                    {
                        order.Sale_city = dbDt.Rows[i][11].ToString();
                        // Only the first province match and the first city match are used, and the
                        // city search is limited to that province's code.
                        lstCity = gbRegionBiz.GetGbRegionByLikeName(order.Sale_city, lstProv[0].Code);
                        if (null != lstCity)
                        {
                            StringBuilder codeArray = new StringBuilder();

                            #region 国标转海关码去掉							
                            // The route key is "provinceCode,cityCode", matched together with
                            // productcode and ioType.
                            codeArray.Append(lstProv[0].Code);
                            codeArray.Append(",");
                            codeArray.Append(lstCity[0].Code);

                            EIPortRoute route = productInfoBiz.GetEIPortRoutByCodeAndProductCode(codeArray.ToString(), productcode, ioType);
                            if (route != null)
                            {
                                order.Buy_prov = route.og_province;
                                order.Buy_city = route.og_city;
                                order.Buy_district = route.og_district;
                                order.Buy_address = route.og_street;
                            }
                            #endregion

                        }
                    }
                }
                else if (ioType == "I")
                {
                    // With "I", the steps mirror the branch above but start from the buyer's
                    // province and city, and they overwrite the sender's address.
                    IList<GbRegion> lstProv = null;
                    IList<GbRegion> lstCity = null;

                    //海外海关商品备案码转换
                    lstProv = gbRegionBiz.GetProvByLikeName(order.Buy_prov);
                    if (null != lstProv)
                    {
                        lstCity = gbRegionBiz.GetGbRegionByLikeName(order.Buy_city, lstProv[0].Code);
                        if (null != lstCity)
                        {
                            StringBuilder codeArray = new StringBuilder();

                            #region 国标转海关码去掉							
                            codeArray.Append(lstProv[0].Code);
                            codeArray.Append(",");
                            codeArray.Append(lstCity[0].Code);

                            EIPortRoute route = productInfoBiz.GetEIPortRoutByCodeAndProductCode(codeArray.ToString(), productcode, ioType);
                            if (route == null)
                            {
                                // When no route exists for the buyer's region, this falls back to
                                // a route chosen by productcode and ioType alone. The "E" branch
                                // has no such fallback.
                                route = productInfoBiz.GetEIPortRoutByCodeAndIoType(productcode, ioType);
                            }
                            if (route != null)
                            {
                                order.Sale_prov = route.og_province;
                                order.Sale_city = route.og_city;
                                order.Sale_district = route.og_district;
                                order.Sale_address = route.og_street;
                            }
                            #endregion

                        }
                    }
                }					
				#endregion 进出口转换					

                // These fields are read after the conversion block, so a route never replaces
                // them.
                order.Sale_postcode = dbDt.Rows[i][14].ToString();                
                order.Remark = dbDt.Rows[i][15].ToString();
                order.Buy_postcode = dbDt.Rows[i][16].ToString();
                order.Buy_telphone = dbDt.Rows[i][17].ToString();
                order.Sale_mobile = dbDt.Rows[i][18].ToString();
                order.Cost_weight = dbDt.Rows[i][19].ToString();
                order.Agency_fund = 0;
                order.InsuranceValue = 0;
                // Type 5 matches the type written back by UpdateOrderAfterPullingTrackingNo below.
                order.Order_Type = 5;
                // Both ClientId and CustomerId come from the cached userName, not from the
                // clientId and customerId fields.
                string userName = CacheManager.cache["userName"] as string;
                order.ClientId = userName;
                order.CustomerId = userName;
                

                listOrder.Add(order);
            }
            // Orders are sent one at a time. A failure in one is caught and the loop moves on to
            // the next.
            for (int i = 0; i < listOrder.Count; i++)
            {
                try
                {
                    //条码总成接口方法
                    string data = listOrder[i].GetRequestXml();

                    log.WriteInfo(typeof(OverSeasHelper).Name, "-------------------海外订单请求报文--------------\r\n" + data);
                    IDictionary<string, string> dict = new Dictionary<string, string>();
                    //****秘钥，正式的客户交由贵司提供。         
                    string beforeSignValue = new StringBuilder().Append(data).Append(parternId).ToString();//秘钥
                    string afterEncryptValue = SecurityHelper.DoSign(beforeSignValue, System.Text.Encoding.UTF8);
                    dict.Add("logistics_interface", data.ToString());
                    dict.Add("data_digest", afterEncryptValue);
                    dict.Add("clientId", clientId);


                    // A null reply skips the order without a log entry or message.
                    string result = RequestHelper.Send(urlOverSeas, dict, 5000, 5000);

                    if (result != null)
                    {
                        // The first "not enough waybills" reply in a run shows a message box and
                        // sets IsNoWaybillnos, and later orders with that reply are skipped
                        // quietly. Neither case is added to dictError.
                        if (result.Contains("you don’t have enough waybills.") && IsNoWaybillnos)
                        {
                            continue;
                        }
                        else if (result.Contains("you don’t have enough waybills."))
                        {
                            IsNoWaybillnos = true;
                            System.Windows.Forms.MessageBox.Show("订单号："+listOrder[i].Tx_logistic_id+"\r\n"+result);
                            continue;
                        }
                        int indexStart = result.IndexOf("<success>");
                        int indexEnd = result.IndexOf("</success>");
                        // This uses the same fixed offset, 9 being the length of "<success>". A
                        // reply without the tag throws and ends in the catch below.
                        string success = result.Substring(indexStart + 9, indexEnd - indexStart - 9);        
                        // LoadXml runs before the success test, so any reply that is not
                        // well-formed XML throws into the catch, whether it reports success or
                        // failure.
                        xmlOperation.LoadXml(result);
                        if (success == "true")
                        {
                            string tx_logistic_id = xmlOperation.GetNodeValue("txLogisticID");
                            string mailNo = xmlOperation.GetNodeValue("mailNo");

                            string shortAddress = "";
                            string packageCenterCode = "";
                            string packageCenterName = "";
                            string address = "";

                            // Optional elements are read only when their tag names appear in the
                            // raw reply. Absent ones reach the update as empty strings.
                            if (result.Contains("shortAddress"))
                            {
                                shortAddress = xmlOperation.GetNodeValue("shortAddress");
                            }
                            if (result.Contains("packageCenterCode") && result.Contains("packageCenterName"))
                            {
                                packageCenterCode = xmlOperation.GetNodeValue("packageCenterCode");
                                packageCenterName = xmlOperation.GetNodeValue("packageCenterName");
                                address = packageCenterCode + "," + packageCenterName;
                            }
                            
                            // The row updated is the one whose tx_logistic_id the reply names. It
                            // receives mailNo, shortAddress and the center code and name, with
                            // order type 5.
                            orderInfoBiz.UpdateOrderAfterPullingTrackingNo(tx_logistic_id, mailNo, shortAddress, packageCenterCode, packageCenterName, 5);
                            log.WriteInfo(typeof(OverSeasHelper).Name, "海外订单更新表ec_core_orderinfo订单类型更改成功：tx_logistic_id：" + tx_logistic_id + ",mailNo:" + mailNo);
                        }
                        else
                        {

                            log.WriteError(typeof(OverSeasHelper).Name, "海外订单拉取单号失败，订单号：" + listOrder[i].Tx_logistic_id + "\r\n" + result);
                            // The reason element is the dedupe key: only the first order failing
                            // with a given reason goes into dictError. The summary therefore shows
                            // one example per reason, while every failure is still logged above.
                            string err = xmlOperation.GetNodeValue("reason");
                            if (dictError.Count == 0)
                            {
                                dictError.Add(listOrder[i].Tx_logistic_id, result);
                                listErrorReason.Add(err);
                            }
                            else
                            {
                                if (listErrorReason.Contains(err))
                                {
                                    continue;
                                }
                                dictError.Add(listOrder[i].Tx_logistic_id, result);
                                listErrorReason.Add(err);
                            }

                        }

                    }
                }
                catch (Exception e)
                {
                    // An exception shows its own message box straight away, separate from the
                    // summary, and is not added to dictError.
                    System.Windows.Forms.MessageBox.Show("海外订单拉取单号失败，订单号：" + listOrder[i].Tx_logistic_id + "\r\n" + e.Message);
                    log.WriteError(typeof(BUploadOrderHelper).Name, "海外订单拉取单号出错，订单号：" + listOrder[i].Tx_logistic_id + "\r\n" + e.Message);
                }
            }
            // Joins the collected failures with a blank line between entries and none after the
            // last. With two entries, the text is entry one, a blank line, then entry two.
            if (dictError.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                int i = 0;
                foreach (string key in dictError.Keys)
                {
                    sb.Append("海外订单拉取单号失败，订单号：" + key + "\r\n" + dictError[key]);
                    i++;
                    if (i == dictError.Count)
                    {
                    }
                    else
                        sb.Append("\r\n\r\n");
                }
                System.Windows.Forms.MessageBox.Show(sb.ToString());
            }
             
        }

        /// <summary>
        /// Splits on commas, trims each part, and strips one pair of surrounding single quotes,
        /// turning doubled quotes inside into one. Empty parts are dropped. "'A1', 'B''2',,C3"
        /// gives A1, B'2 and C3, and null or empty input gives an empty list.
        /// </summary>
        private static List<string> SplitIdList(string ids)
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(ids))
                return list;
            foreach (string part in ids.Split(','))
            {
                string v = part.Trim();
                // The length check stops a lone "'" from matching both ends and being cut to a
                // negative length; such a part is kept as it is.
                if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
                    v = v.Substring(1, v.Length - 2).Replace("''", "'");
                if (v.Length > 0)
                    list.Add(v);
            }
            return list;
        }

        /// <summary>
        /// Static, so it is shared by all OverSeasHelper instances. Keys are tx_logistic_ids, and
        /// values are the raw failure replies.
        /// </summary>
        private static Dictionary<string, string> dictError = new Dictionary<string, string>();
        /// <summary>
        /// Holds the reasons already reported, added in step with dictError.
        /// </summary>
        private static List<string> listErrorReason = new List<string>();
         public static Object LockCOD = new Object();
        public static Dictionary<string, string> ListCOD = new Dictionary<string, string>();
    }
}
