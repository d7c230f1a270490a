/*
 * Requests waybill numbers for selected local orders from a remote freight endpoint and writes the
 * returned numbers and routing data back to the SQLite order table. Each public upload method
 * turns a comma-separated id string into a parameterised query through QueryOrdersByIds and
 * ParseIdList, copies the rows into order objects, then for each order builds an XML request,
 * signs it with an MD5 digest of the XML plus parternId, and posts it as a form to the configured
 * URL. Successful responses update the order row inside one transaction that is committed after
 * the loop. Failures are logged and collected, one per distinct reason, in static collections
 * shared by every instance, then shown together in a message box. clientId, customerId and
 * parternId go into every request, so callers assign them before uploading.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.IO;
using System.Configuration;
using System.Data;
using valbetor.BLL.Biz.Impl;
using valbetor.BLL.Biz;
using valbetor.Common;
using System.Data.SQLite;
using System.Net;
using System.Windows.Forms;

using System.Data.Common;
namespace valbetor.OutterService
{
    /// <summary>
    /// Instance state (credentials, the waybill-shortage flag, the XML reader) belongs to one
    /// helper, while the error collections and ListCOD are static and so shared by all helpers in
    /// the process.
    /// </summary>
    public class BNetOrderHelper
    {
        /// <summary>
        /// Receives the full request and response XML of each order as well as every failure, so
        /// the log holds a complete trace per order.
        /// </summary>
        LogHelper log = new LogHelper();

        public IOrderInfoBiz orderinfo = new OrderInfoBizImpl();
        
        /// <summary>
        /// Reused across orders; each successful or failed response is loaded with LoadXml before
        /// any GetNodeValue call, so reads follow the load of the current response.
        /// </summary>
        XmlOperation xmlOperation = new XmlOperation();
        
        /// <summary>
        /// Target of every POST, read once in the constructor from the BNetServletURL app setting.
        /// </summary>
        private string apiUrl;

        //记录B网创建订单不够运单号的异常
        private bool IsNoWaybillnos = false;

        #region 客户信息
        //加密的验证码
        public string parternId = "";

        // 申请的客户ID,A、B网客户ID不同
        public string clientId = "";

        /// <summary>
        /// Copied into the customerId element of each request; clientId goes both into the XML and
        /// into the form, and parternId is appended to the XML before hashing.
        /// </summary>
        public string customerId = "";
        #endregion

        /// <summary>
        /// Only reads the endpoint; the three credential fields stay empty strings until the caller
        /// assigns them.
        /// </summary>
        public BNetOrderHelper()
        {
            // A missing key leaves apiUrl null, and WebRequest.Create then throws for each order,
            // which the per-order catch shows and logs.
            apiUrl = ConfigurationManager.AppSettings["BNetServletURL"];
        }

        #region 上传失败订单记录字典
        /// <summary>
        /// Static, so shared by all helpers and both upload methods: maps order id to the raw
        /// failure response, and is cleared at the start of each upload.
        /// </summary>
        private static Dictionary<string, string> dictError = new Dictionary<string, string>();
        /// <summary>
        /// Reasons already reported in the current upload; a failure whose reason is listed here
        /// gets no entry in dictError, so each distinct reason appears once in the final message.
        /// </summary>
        private static List<string> listErrorReason = new List<string>();
        #endregion

        #region 重复订单号处理
        /// <summary>
        /// Guards ListCOD, which is static and public and can be reached from several helpers at
        /// once.
        /// </summary>
        public static object LockCOD = new object();
        /// <summary>
        /// Order id to mail number for successful responses whose mail number contains "DD"; the
        /// first number stored for an id stays and later ones for the same id are not added.
        /// </summary>
        public static Dictionary<string, string> ListCOD = new Dictionary<string, string>();
        #endregion

        #region 根据订单号上传B网,order_type 7代表预约订单，不会产生单号
        /// <summary>
        /// Fetches and records waybill numbers for the given ids, sending any collect-on-delivery
        /// amount as agencyFund. The ids string goes through ParseIdList, so "'A','B'" and "A, B"
        /// select the same rows. Rows that already have a mailNo, are printed, or have order_type 7
        /// are filtered out by the query and produce no request.
        /// </summary>
        public void UploadOrder(string tx_logistic_ids)
        {
            // The same connection string serves the read query and the update transaction, but
            // they run on two separate connections.
            string connStrLocal = ConnStrHelper.getConnStr();

            // Reset per call so the shortage dialog appears at most once per upload; after the
            // first shortage response later ones are skipped without a dialog.
            IsNoWaybillnos = false;
            // Process-wide default: POST bodies are sent without waiting for an HTTP 100-Continue
            // reply, which also applies to requests made elsewhere in the process afterwards.
            System.Net.ServicePointManager.Expect100Continue = false;
            List<valbetor.ExtModel.orderTemp> list_order = new List<valbetor.ExtModel.orderTemp>();

            DataTable dt;
            // Column order is fixed because the mapping loop reads by index: 21 is sale_mobile, 22
            // the raw weight (no ifnull, so NULL arrives as an empty string) and 23
            // insurance_value. The ifnull defaults of 0 on item_number and agency_fund keep
            // int.Parse and double.Parse from seeing an empty string.
            string strSql = @"select ifnull(tx_logistic_id,''), ifnull(mailNo,''), ifnull(item_name,''), ifnull(item_number,0), ifnull(buy_name,''), ifnull(buy_prov,''), 
ifnull(buy_city,''), ifnull(buy_district,''), ifnull(buy_address,''), ifnull(buy_mobile,''), ifnull(sale_name,''), ifnull(sale_prov,''), ifnull(sale_city,''), 
ifnull(sale_district,''), ifnull(sale_address,''), ifnull(sale_postcode,''), ifnull(big_pen,''), ifnull(agency_fund,0), ifnull(remark,''), ifnull(buy_postcode,''), 
ifnull(buy_telphone,''), ifnull(sale_mobile,''),weight,ifnull(insurance_value,0) from ec_core_orderinfo where mailNo is null and is_print='n' and order_type <> 7 and 
tx_logistic_id in(";

            // strSql is passed by ref and comes back with the placeholder list and closing
            // parenthesis, so the outer catch logs the exact query text.
            dt = QueryOrdersByIds(connStrLocal, ref strSql, tx_logistic_ids);

            // Blank text columns are replaced by "0" so later string calls such as Trim and
            // ToUpper always have a value; numeric columns are parsed, and the two district
            // columns keep their raw text.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                valbetor.ExtModel.orderTemp order = new valbetor.ExtModel.orderTemp();

                if (dt.Rows[i][0].ToString() == "")
                {
                    order.Tx_logistic_id = "0";
                }
                else
                {
                    order.Tx_logistic_id = dt.Rows[i][0].ToString();
                }

                if (dt.Rows[i][1].ToString() == "")
                {
                    order.MailNo = "0";
                }
                else
                {
                    order.MailNo = dt.Rows[i][1].ToString();
                }

                if (dt.Rows[i][2].ToString() == "")
                {
                    order.Item_name = "0";
                }
                else
                {
                    order.Item_name = dt.Rows[i][2].ToString();
                }

                // int.Parse throws on anything that is not a whole number; this loop is outside
                // every try, so such a row ends the method before any request is sent.
                order.Item_number = int.Parse(dt.Rows[i][3].ToString().Trim());

                if (dt.Rows[i][4].ToString() == "")
                {
                    order.Buy_name = "0";
                }
                else
                {
                    order.Buy_name = dt.Rows[i][4].ToString();
                }

                if (dt.Rows[i][5].ToString() == "")
                {
                    order.Buy_prov = "0";
                }
                else
                {
                    order.Buy_prov = dt.Rows[i][5].ToString();
                }

                if (dt.Rows[i][6].ToString() == "")
                {
                    order.Buy_city = "0";
                }
                else
                {
                    order.Buy_city = dt.Rows[i][6].ToString();
                }

                // District is not defaulted; when empty, the request city becomes "CityA," with a
                // trailing comma.
                order.Buy_district = dt.Rows[i][7].ToString();

                if (dt.Rows[i][8].ToString() == "")
                {
                    order.Buy_address = "0";
                }
                else
                {
                    order.Buy_address = dt.Rows[i][8].ToString();
                }

                if (dt.Rows[i][9].ToString() == "")
                {
                    order.Buy_mobile = "0";
                }
                else
                {
                    order.Buy_mobile = dt.Rows[i][9].ToString();
                }

                if (dt.Rows[i][10].ToString() == "")
                {
                    order.Sale_name = "0";
                }
                else
                {
                    order.Sale_name = dt.Rows[i][10].ToString();
                }

                // Sale mobile is read from column 21, after the buyer telephone, not from the next
                // index in sequence.
                if (dt.Rows[i][21].ToString() == "")
                {
                    order.Sale_mobile = "0";
                }
                else
                {
                    order.Sale_mobile = dt.Rows[i][21].ToString();
                }

                if (dt.Rows[i][11].ToString() == "")
                {
                    order.Sale_prov = "0";
                }
                else
                {
                    order.Sale_prov = dt.Rows[i][11].ToString();
                }

                if (dt.Rows[i][12].ToString() == "")
                {
                    order.Sale_city = "0";
                }
                else
                {
                    order.Sale_city = dt.Rows[i][12].ToString();
                }

                order.Sale_district = dt.Rows[i][13].ToString();

                if (dt.Rows[i][14].ToString() == "")
                {
                    order.Sale_address = "0";
                }
                else
                {
                    order.Sale_address = dt.Rows[i][14].ToString();
                }

                if (dt.Rows[i][15].ToString() == "")
                {
                    order.Sale_postcode = "0";
                }
                else
                {
                    order.Sale_postcode = dt.Rows[i][15].ToString();
                }

                if (dt.Rows[i][16].ToString() == "")
                {
                    order.Big_pen = "0";
                }
                else
                {
                    order.Big_pen = dt.Rows[i][16].ToString();
                }

                // A value above 0 makes the request carry a collect-on-delivery amount; the SQL
                // default of 0 sends none.
                order.Agency_fund = double.Parse(dt.Rows[i][17].ToString().Trim());

                if (dt.Rows[i][18].ToString() == "")
                {
                    order.Remark = "0";
                }
                else
                {
                    order.Remark = dt.Rows[i][18].ToString();
                }

                if (dt.Rows[i][19].ToString() == "")
                {
                    order.Buy_postcode = "0";
                }
                else
                {
                    order.Buy_postcode = dt.Rows[i][19].ToString();
                }

                if (dt.Rows[i][20].ToString() == "")
                {
                    order.Buy_telphone = "0";
                }
                else
                {
                    order.Buy_telphone = dt.Rows[i][20].ToString();
                }
                // Kept as text and sent unchanged in itemsWeight; a NULL weight becomes an empty
                // element.
                order.Cost_weight = dt.Rows[i][22].ToString();
                // If the value arrives as a floating-point number, Convert.ToInt32 rounds to the
                // nearest integer with halves to even, so 12.5 becomes 12 and 13.5 becomes 14.
                order.InsuranceValue = Convert.ToInt32(dt.Rows[i][23]); //回填保价

                list_order.Add(order);
            }

            //开始拉取B网单号
            #region

            if (dictError.Count > 0)
            {
                // Clearing here rather than after the summary keeps the previous upload's failures
                // until the next upload starts; both collections are cleared together so they stay
                // in step.
                dictError.Clear();
                listErrorReason.Clear();
            }

            // Tracks the order being processed so the outer catch can name it; it stays 0 for an
            // empty list, which the Count check in that catch allows for.
            int orderIndex = 0;
            using (SQLiteConnection conn = new SQLiteConnection(connStrLocal))
            {
                try
                {
                    conn.Open();
                    // Every row update of this loop belongs to one transaction, so nothing is
                    // written to the table until Commit after the last order.
                    DbTransaction trans = conn.BeginTransaction();
                    try
                    {
                        // One command serves every order; its Parameters are cleared and its
                        // CommandText replaced before each update.
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            for (int i = 0; i < list_order.Count; i++)
                            {
                                orderIndex = i;
                                // Any exception for one order (network, HTTP error status,
                                // unparsable response, SQL) is shown and logged by the catch below
                                // and the loop moves on; updates already made in the transaction
                                // are kept.
                                try
                                {
                                    #region B网
                                    // tradeNo, totalServiceFee and codSplitFee are sent as 1 for
                                    // every order in this method.
                                    string s_request = "<RequestOrder><clientID>"
                                                       + clientId
                                                       + "</clientID><logisticProviderID>NORRAREL</logisticProviderID><customerId>"
                                                       + customerId
                                                       + "</customerId><txLogisticID>"
                                                       + list_order[i].Tx_logistic_id
                                                       + "</txLogisticID><tradeNo>1</tradeNo><totalServiceFee>1</totalServiceFee><codSplitFee>1</codSplitFee>";

                                    //b网合并订单时一定要先判断代收金额
                                    if (list_order[i].Agency_fund > 0)
                                    {
                                        // orderType is 6 in both branches; only agencyFund and
                                        // itemsValue depend on the amount and both carry the same
                                        // figure, formatted with the current culture, e.g. 35.5
                                        // gives
                                        // <agencyFund>35.5</agencyFund><itemsValue>35.5</itemsValue>.
                                        s_request += "<orderType>6</orderType>";
                                        s_request += "<agencyFund>" + list_order[i].Agency_fund + "</agencyFund>";
                                        s_request += "<itemsValue>" + list_order[i].Agency_fund + "</itemsValue>";
                                    }
                                    else
                                    {
                                        s_request += "<orderType>6</orderType>";
                                    }

                                    s_request += "<serviceType>1</serviceType><flag>1</flag><sender><name>" +
                                                       System.Security.SecurityElement.Escape(list_order[i].Sale_name) + "</name>";
                                    // Blanks were already turned into "0" while mapping, so
                                    // IsNullOrEmpty cannot match a value set there; the check
                                    // catches the literal text NULL in any letter case, which is
                                    // sent as 0.
                                    if (string.IsNullOrEmpty(list_order[i].Sale_postcode) ||
                                        list_order[i].Sale_postcode.ToUpper() == "NULL")
                                        s_request += "<postCode>0</postCode>";
                                    else
                                        s_request += "<postCode>" + list_order[i].Sale_postcode + "</postCode>";

                                    // The sender phone is always sent as 0; only the sender mobile
                                    // comes from the row.
                                    s_request += "<phone>0</phone>";

                                    // Same NULL rule as the postcode; Trim only affects the
                                    // emptiness test, the untrimmed value is what gets sent.
                                    if (string.IsNullOrEmpty(list_order[i].Sale_mobile.Trim()) ||
                                        list_order[i].Sale_mobile.ToUpper() == "NULL")
                                        s_request += "<mobile>0</mobile>";
                                    else
                                        s_request += "<mobile>" + list_order[i].Sale_mobile + "</mobile>";

                                    // City and district are joined by a comma inside the city
                                    // element, so "CityA" and "DistB" become
                                    // <city>CityA,DistB</city>.
                                    s_request += "<prov>" + list_order[i].Sale_prov + "</prov><city>" +
                                                list_order[i].Sale_city + "," +
                                                list_order[i].Sale_district + "</city><address>" +
                                                System.Security.SecurityElement.Escape(list_order[i].Sale_address) + "</address></sender>" +
                                                "<receiver><name>" + System.Security.SecurityElement.Escape(list_order[i].Buy_name) + "</name>";

                                    // Receiver postcode, telephone and mobile follow the same
                                    // NULL-to-0 rule as the sender fields.
                                    if (string.IsNullOrEmpty(list_order[i].Buy_postcode) ||
                                        list_order[i].Buy_postcode.ToUpper() == "NULL")
                                        s_request += "<postCode>0</postCode>";
                                    else
                                        s_request += "<postCode>" + list_order[i].Buy_postcode + "</postCode>";

                                    if (string.IsNullOrEmpty(list_order[i].Buy_telphone.Trim()) ||
                                        list_order[i].Buy_telphone.ToUpper() == "NULL")
                                        s_request += "<phone>0</phone>";
                                    else
                                        s_request += "<phone>" + list_order[i].Buy_telphone + "</phone>";

                                    if (string.IsNullOrEmpty(list_order[i].Buy_mobile.Trim()) ||
                                        list_order[i].Buy_mobile.ToUpper() == "NULL")
                                        s_request += "<mobile>0</mobile>";
                                    else
                                        s_request += "<mobile>" + list_order[i].Buy_mobile + "</mobile>";

                                    // Send times, goodsValue and the item value are fixed for
                                    // every order; only the item name and count vary.
                                    s_request += "<prov>" + list_order[i].Buy_prov + "</prov><city>" +
                                                list_order[i].Buy_city + "," +
                                                list_order[i].Buy_district + "</city><address>" +
                                                System.Security.SecurityElement.Escape(list_order[i].Buy_address) + "</address></receiver>" +
                                                "<sendStartTime>2012-12-12 12:12:12</sendStartTime>" +
                                                "<sendEndTime>2012-12-12 12:12:12</sendEndTime>" +
                                                "<goodsValue>1</goodsValue>" +
                                                "<items><item><itemName>" +
                                                System.Security.SecurityElement.Escape(list_order[i].Item_name) + "</itemName><number>" +
                                                list_order[i].Item_number + "</number>" +
                                                "<itemValue>0</itemValue></item></items>";

                                    // Weight text is sent as read; an empty weight gives
                                    // <itemsWeight></itemsWeight>.
                                    s_request += "<itemsWeight>" + list_order[i].Cost_weight + "</itemsWeight>";

                                    // insuranceValue is always present, 0 when none was stored;
                                    // the remark defaults to "0" from the mapping loop.
                                    s_request += "<insuranceValue>" + list_order[i].InsuranceValue +
                                                 "</insuranceValue>" +
                                                 "<special>1</special>" +
                                                 "<remark>" + System.Security.SecurityElement.Escape(list_order[i].Remark) + "</remark></RequestOrder>";

                                    // Logs the unsigned XML before sending, so the log holds each
                                    // order's request even if the POST fails.
                                    log.WriteInfo(typeof(BUploadOrderHelper).Name, "-------------------B网请求报文--------------\r\n" + s_request, 1);

                                    //参数签名
                                    System.Security.Cryptography.MD5 md5 =
                                        System.Security.Cryptography.MD5.Create();
                                    // Form body with three fields: the XML, its digest and
                                    // clientId. The digest is Base64 of the MD5 hash of the UTF-8
                                    // bytes of the XML followed directly by parternId, then
                                    // URL-encoded like the others; the XML hashed must be exactly
                                    // the text sent, so s_request must not change after this
                                    // point.
                                    string content = "logistics_interface=" +
                                                     HttpUtility.UrlEncode(s_request, Encoding.UTF8) +
                                                     "&data_digest="
                                                     + HttpUtility.UrlEncode(Convert.ToBase64String(
                                                         md5.ComputeHash(
                                                             (Encoding.UTF8.GetBytes(s_request + parternId)))),
                                                         Encoding.UTF8)
                                                     + "&clientId="
                                                     + HttpUtility.UrlEncode(
                                                         clientId,
                                                         Encoding.UTF8);

                                    // After URL encoding the body text is ASCII, so this byte
                                    // count equals the string length.
                                    byte[] bytes = Encoding.UTF8.GetBytes(content);

                                    // 准备请求...
                                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiUrl);

                                    // 设置参数
                                    request.Method = "POST";
                                    // Form encoding tells the server to split and decode the three
                                    // fields; the charset matches the UTF-8 used by UrlEncode.
                                    request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                                    // Must equal the number of bytes written below, or the request
                                    // stream rejects the write.
                                    request.ContentLength = bytes.Length;
                                    // The body has to be written and the stream closed before
                                    // GetResponse is called.
                                    Stream outstream = request.GetRequestStream();
                                    outstream.Write(bytes, 0, bytes.Length);
                                    outstream.Close();

                                    // 发送请求并获取相应回应数据
                                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                                    // 直到request.GetResponse()程序才开始向目标网页发送Post请求
                                    Stream instream = response.GetResponseStream();

                                    // The response is decoded as UTF-8 whatever charset the server
                                    // declares.
                                    StreamReader sr = new StreamReader(instream, Encoding.UTF8);

                                    // 返回结果网页（html）代码
                                    string content2 = sr.ReadToEnd();
                                    sr.Close();
                                    response.Close();

                                    // The raw response is logged before parsing, so a response
                                    // that later fails to parse is still recorded.
                                    log.WriteInfo(typeof(BUploadOrderHelper).Name, "-------------------B网响应报文--------------\r\n" + content2, 1);

                                    //b网没有足够运单所以暂停拉取单号
                                    if (content2.Contains("you don’t have enough waybills.") && IsNoWaybillnos)
                                    {
                                        // Second or later shortage response in this upload: no
                                        // dialog and no dictError entry; the row is not updated,
                                        // so it still matches the upload query next time.
                                        continue;
                                    }
                                    else if (content2.Contains("you don’t have enough waybills."))
                                    {
                                        // The match needs the exact text, including the
                                        // typographic apostrophe; the first shortage sets the flag
                                        // and shows the raw response once.
                                        IsNoWaybillnos = true;
                                        MessageBox.Show("订单号：" + list_order[i].Tx_logistic_id + "\r\n" + content2);
                                        continue;
                                    }

                                    // success is read by text search, not XML: 9 is the length of
                                    // "<success>", so for "<r><success>true</success></r>" start
                                    // is 3, end is 16 and the substring (12, 4) is "true". If
                                    // either tag is missing, IndexOf returns -1, Substring throws,
                                    // and the per-order catch reports the order.
                                    int start = content2.IndexOf("<success>");
                                    int end = content2.IndexOf("</success>");
                                    string strSucess = content2.Substring(start + 9, end - start - 9);
                                    // Loaded only after the shortage checks, so a shortage
                                    // response is never handed to the XML reader.
                                    xmlOperation.LoadXml(content2);
                                    // Case-sensitive, exact comparison: "True" or " true" counts
                                    // as a failure.
                                    if (strSucess == "true")
                                    {
                                        // The update is keyed by the id echoed in the response,
                                        // not by list_order[i], so the row changed is the one the
                                        // server names.
                                        string txLogisticID = xmlOperation.GetNodeValue("txLogisticID");
                                        string mailno = xmlOperation.GetNodeValue("mailNo");

                                        //重复订单号处理
                                        if (mailno.Contains("DD"))
                                        {
                                            // Mail numbers containing "DD" are recorded in the
                                            // shared ListCOD map; the lock keeps the check and the
                                            // add together across threads.
                                            lock (LockCOD)
                                            {
                                                if (!ListCOD.ContainsKey(txLogisticID))
                                                    ListCOD.Add(txLogisticID, mailno);
                                            }
                                        }

                                        // Each branch below sets CommandText and adds only the
                                        // extra parameters it names, after @mailNo and
                                        // @tx_logistic_id.
                                        string shortAddress = "";
                                        string big_pen = "";
                                        string distributeCenterCode = "";
                                        string distributeCenterName = "";

                                        // Needed because the command is reused; otherwise @big_pen
                                        // or @child_logistic_id from the previous order would
                                        // still be attached.
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.AddWithValue("@mailNo", mailno);
                                        cmd.Parameters.AddWithValue("@tx_logistic_id", txLogisticID);

                                        // Branches test the raw text for tag names, not the parsed
                                        // XML. shortAddress goes to big_pen, and code and name
                                        // joined as "code,name" (e.g. "C1,North") go to
                                        // child_logistic_id. If shortAddress comes with only one
                                        // of the center tags, or one center tag comes alone, the
                                        // final else runs and only mailNo is written.
                                        if (content2.Contains("shortAddress") && 
                                            content2.Contains("distributeCenterCode") &&
                                            content2.Contains("distributeCenterName"))
                                        {
                                            shortAddress = xmlOperation.GetNodeValue("shortAddress");

                                            distributeCenterCode = xmlOperation.GetNodeValue("distributeCenterCode");

                                            distributeCenterName =
                                                xmlOperation.GetNodeValue("distributeCenterName");

                                            // This variable holds the center code and name and is
                                            // bound to @child_logistic_id below, while
                                            // shortAddress is bound to @big_pen.
                                            big_pen = distributeCenterCode + "," + distributeCenterName;

                                            // send_type is set to '1' in every update branch.
                                            cmd.CommandText = "update ec_core_orderinfo set mailNo=@mailNo" +
                                                                              ", big_pen=@big_pen" +
                                                                              ", child_logistic_id=@child_logistic_id" +
                                                                              ", send_type = '1' where tx_logistic_id=@tx_logistic_id";
                                            cmd.Parameters.AddWithValue("@big_pen", shortAddress);
                                            cmd.Parameters.AddWithValue("@child_logistic_id", big_pen);
                                        }
                                        else if (content2.Contains("shortAddress") &&
                                            !content2.Contains("distributeCenterCode") &&
                                            !content2.Contains("distributeCenterName"))
                                        {
                                            shortAddress = xmlOperation.GetNodeValue("shortAddress");

                                            cmd.CommandText = "update ec_core_orderinfo set mailNo=@mailNo" +
                                                                              ", big_pen=@big_pen" +
                                                                              ", send_type = '1' where tx_logistic_id=@tx_logistic_id";
                                            cmd.Parameters.AddWithValue("@big_pen", shortAddress);
                                        }
                                        else if (!content2.Contains("shortAddress") &&
                                            content2.Contains("distributeCenterCode") &&
                                            content2.Contains("distributeCenterName"))
                                        {
                                            distributeCenterCode = xmlOperation.GetNodeValue("distributeCenterCode");

                                            distributeCenterName =
                                                xmlOperation.GetNodeValue("distributeCenterName");

                                            big_pen = distributeCenterCode + "," + distributeCenterName;

                                            cmd.CommandText = "update ec_core_orderinfo set mailNo=@mailNo" +
                                                                              ", child_logistic_id=@child_logistic_id" +
                                                                              ", send_type = '1' where tx_logistic_id=@tx_logistic_id";
                                            cmd.Parameters.AddWithValue("@child_logistic_id", big_pen);
                                        }
                                        else
                                        {
                                            // No routing data usable: the row gets only mailNo and
                                            // send_type.
                                            cmd.CommandText = "update ec_core_orderinfo set mailNo=@mailNo" +
                                                                              ", send_type = '1' where tx_logistic_id=@tx_logistic_id";
                                        }

                                        // isBNet picks the new order_type: "B" gives 6, "A" gives
                                        // 60, and any other value leaves order_type unchanged.
                                        string isBNet = xmlOperation.GetNodeValue("isBNet");

                                        //更新order_type
                                        string updateCommandText = cmd.CommandText;
                                        // Replace works because "set" occurs exactly once in each
                                        // of the four update texts; a column name containing "set"
                                        // would also be rewritten. Example: "update ... set
                                        // mailNo=@mailNo" becomes "update ... set order_type=6,
                                        // mailNo=@mailNo".
                                        if (isBNet.Equals("B"))
                                            cmd.CommandText = updateCommandText.Replace("set",
                                                "set order_type=6,");
                                        else if (isBNet.Equals("A"))
                                            cmd.CommandText = updateCommandText.Replace("set",
                                                "set order_type=60,");
                                        // Runs inside the open transaction; the change is only
                                        // visible to other connections after Commit.
                                        cmd.ExecuteNonQuery();
                                        // Logs the final SQL text, including any order_type
                                        // rewrite.
                                        log.WriteInfo(typeof(BUploadOrderHelper).Name,
                                            "B网更新表ec_core_orderinfo运单号成功：tx_logistic_id：" + txLogisticID + ",mailNo:" + mailno +
                                            ",(" + cmd.CommandText + ")");
                                    }
                                    else
                                    {
                                        //记录失败异常
                                        log.WriteError(typeof(BUploadOrderHelper).Name,
                                            "B网拉取单号失败，订单号：" + list_order[i].Tx_logistic_id + "\r\n" + content2);

                                        //提示错误信息(同异常的错误原因只提示一次)
                                        string reason = xmlOperation.GetNodeValue("reason");
                                        // Keeps the first order for each distinct reason: with
                                        // failures on orders 1, 2 and 3 whose reasons are R1, R1
                                        // and R2, dictError ends up holding orders 1 and 3.
                                        if (dictError.Count == 0)
                                        {
                                            dictError.Add(list_order[i].Tx_logistic_id, content2);
                                            listErrorReason.Add(reason);
                                        }
                                        else
                                        {
                                            if (listErrorReason.Contains(reason))
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                dictError.Add(list_order[i].Tx_logistic_id, content2);
                                                listErrorReason.Add(reason);
                                            }

                                        }
                                    }

                                    // 关闭响应
                                    response.Close();

                                    #endregion
                                }
                                catch (Exception ex)
                                {
                                    // One dialog per failing order, shown while the transaction is
                                    // still open and the loop waits for the user.
                                    MessageBox.Show("B网拉取单号失败，订单号：" + list_order[i].Tx_logistic_id + "\r\n" + ex.Message);
                                    log.WriteError(typeof(BUploadOrderHelper).Name,
                                        "B网拉取单号出错(" + cmd.CommandText + ")，订单号：" + list_order[i].Tx_logistic_id + "\r\n" +
                                        ex);
                                }
                            }
                        }

                        // Writes every update of the loop at once; orders that failed simply have
                        // no update in it.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Reached only by exceptions outside the per-order try, such as a failing
                        // Commit, and undoes every update of this upload; strSql here is the full
                        // select text returned by QueryOrdersByIds.
                        trans.Rollback();
                        log.WriteError(typeof(BUploadOrderHelper).Name,
                            "B网拉取单号出错(" + strSql + ")，订单号：" +
                            (orderIndex < list_order.Count ? list_order[orderIndex].Tx_logistic_id : "") + "\r\n" + ex);
                    }
                }
                finally
                {
                    // The using block would also dispose the connection; this closes it first.
                    if (conn != null)
                    {
                        if (conn.State == ConnectionState.Open)
                            conn.Close();
                    }
                }
            }

            // Shown after the connection is closed: each stored failure in turn, separated by a
            // blank line and with nothing after the last, so two entries give
            // "...id1\r\nresp1\r\n\r\n...id2\r\nresp2".
            if (dictError.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                int i = 0;
                foreach (string key in dictError.Keys)
                {
                    sb.Append("B网拉取单号失败，订单号：" + key + "\r\n" + dictError[key]);
                    i++;
                    if (i == dictError.Count)//如果是最后一个，则不加分割符
                    {
                    }
                    else
                        sb.Append("\r\n\r\n");
                }
                MessageBox.Show(sb.ToString());
            }
            #endregion
        }
        #endregion

        #region 根据订单号上传B网,order_type 7代表预约订单，不会产生单号，增值服务
        /// <summary>
        /// Same flow as UploadOrder, but insurance, collect and cash-on-delivery amounts are sent
        /// as addedValueService entries, three extra form fields go with the signed XML, and the
        /// new order_type also depends on the stored order_type.
        /// </summary>
        public void UploadOrder_valueAddedService(string tx_logistic_ids)
        {
            string connStrLocal = ConnStrHelper.getConnStr();

            IsNoWaybillnos = false;
            System.Net.ServicePointManager.Expect100Continue = false;
            List<valbetor.ExtModel.orderTemp> list_order = new List<valbetor.ExtModel.orderTemp>();

            DataTable dt;
            // Adds two columns to the UploadOrder query: 24 is order_type (NULL read as 1) and 25
            // buy_service_fee (NULL read as 0).
            string strSql = @"select ifnull(tx_logistic_id,''), ifnull(mailNo,''), ifnull(item_name,''), ifnull(item_number,0), ifnull(buy_name,''), ifnull(buy_prov,''), 
ifnull(buy_city,''), ifnull(buy_district,''), ifnull(buy_address,''), ifnull(buy_mobile,''), ifnull(sale_name,''), ifnull(sale_prov,''), ifnull(sale_city,''), 
ifnull(sale_district,''), ifnull(sale_address,''), ifnull(sale_postcode,''), ifnull(big_pen,''), ifnull(agency_fund,0), ifnull(remark,''), ifnull(buy_postcode,''), 
ifnull(buy_telphone,''), ifnull(sale_mobile,''),weight,ifnull(insurance_value,0),ifnull(order_type,1),ifnull(buy_service_fee, 0) from ec_core_orderinfo 
where mailNo is null and is_print='n' and order_type <> 7 and 
tx_logistic_id in(";

            dt = QueryOrdersByIds(connStrLocal, ref strSql, tx_logistic_ids);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                valbetor.ExtModel.orderTemp order = new valbetor.ExtModel.orderTemp();

                if (dt.Rows[i][0].ToString() == "")
                {
                    order.Tx_logistic_id = "0";
                }
                else
                {
                    order.Tx_logistic_id = dt.Rows[i][0].ToString();
                }

                if (dt.Rows[i][1].ToString() == "")
                {
                    order.MailNo = "0";
                }
                else
                {
                    order.MailNo = dt.Rows[i][1].ToString();
                }

                if (dt.Rows[i][2].ToString() == "")
                {
                    order.Item_name = "0";
                }
                else
                {
                    order.Item_name = dt.Rows[i][2].ToString();
                }

                order.Item_number = int.Parse(dt.Rows[i][3].ToString().Trim());

                if (dt.Rows[i][4].ToString() == "")
                {
                    order.Buy_name = "0";
                }
                else
                {
                    order.Buy_name = dt.Rows[i][4].ToString();
                }

                if (dt.Rows[i][5].ToString() == "")
                {
                    order.Buy_prov = "0";
                }
                else
                {
                    order.Buy_prov = dt.Rows[i][5].ToString();
                }

                if (dt.Rows[i][6].ToString() == "")
                {
                    order.Buy_city = "0";
                }
                else
                {
                    order.Buy_city = dt.Rows[i][6].ToString();
                }

                order.Buy_district = dt.Rows[i][7].ToString();

                if (dt.Rows[i][8].ToString() == "")
                {
                    order.Buy_address = "0";
                }
                else
                {
                    order.Buy_address = dt.Rows[i][8].ToString();
                }

                if (dt.Rows[i][9].ToString() == "")
                {
                    order.Buy_mobile = "0";
                }
                else
                {
                    order.Buy_mobile = dt.Rows[i][9].ToString();
                }

                if (dt.Rows[i][10].ToString() == "")
                {
                    order.Sale_name = "0";
                }
                else
                {
                    order.Sale_name = dt.Rows[i][10].ToString();
                }

                if (dt.Rows[i][21].ToString() == "")
                {
                    order.Sale_mobile = "0";
                }
                else
                {
                    order.Sale_mobile = dt.Rows[i][21].ToString();
                }

                if (dt.Rows[i][11].ToString() == "")
                {
                    order.Sale_prov = "0";
                }
                else
                {
                    order.Sale_prov = dt.Rows[i][11].ToString();
                }

                if (dt.Rows[i][12].ToString() == "")
                {
                    order.Sale_city = "0";
                }
                else
                {
                    order.Sale_city = dt.Rows[i][12].ToString();
                }

                order.Sale_district = dt.Rows[i][13].ToString();

                if (dt.Rows[i][14].ToString() == "")
                {
                    order.Sale_address = "0";
                }
                else
                {
                    order.Sale_address = dt.Rows[i][14].ToString();
                }

                if (dt.Rows[i][15].ToString() == "")
                {
                    order.Sale_postcode = "0";
                }
                else
                {
                    order.Sale_postcode = dt.Rows[i][15].ToString();
                }

                if (dt.Rows[i][16].ToString() == "")
                {
                    order.Big_pen = "0";
                }
                else
                {
                    order.Big_pen = dt.Rows[i][16].ToString();
                }

                order.Agency_fund = double.Parse(dt.Rows[i][17].ToString().Trim());

                if (dt.Rows[i][18].ToString() == "")
                {
                    order.Remark = "0";
                }
                else
                {
                    order.Remark = dt.Rows[i][18].ToString();
                }

                if (dt.Rows[i][19].ToString() == "")
                {
                    order.Buy_postcode = "0";
                }
                else
                {
                    order.Buy_postcode = dt.Rows[i][19].ToString();
                }

                if (dt.Rows[i][20].ToString() == "")
                {
                    order.Buy_telphone = "0";
                }
                else
                {
                    order.Buy_telphone = dt.Rows[i][20].ToString();
                }
                order.Cost_weight = dt.Rows[i][22].ToString();
                order.InsuranceValue = Convert.ToInt32(dt.Rows[i][23]); //回填保价
                // Stored order_type 4 or 0 selects a different new value after success; the ifnull
                // default of 1 falls into the other case.
                order.Order_Type = Convert.ToInt32(dt.Rows[i][24]);
                // Collect fee; a value above 0 adds the collect service to the request.
                order.Buy_service_fee = double.Parse(dt.Rows[i][25].ToString().Trim());

                list_order.Add(order);
            }

            //开始拉取B网单号
            #region

            if (dictError.Count > 0)
            {
                dictError.Clear();
                listErrorReason.Clear();
            }

            int orderIndex = 0;
            using (SQLiteConnection conn = new SQLiteConnection(connStrLocal))
            {
                try
                {
                    conn.Open();
                    DbTransaction trans = conn.BeginTransaction();
                    try
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            for (int i = 0; i < list_order.Count; i++)
                            {
                                orderIndex = i;
                                try
                                {

                                    #region B网
                                    // Header differs from UploadOrder: type 6, flag 0, and the
                                    // addedValueServices list opens here and is closed after the
                                    // three optional entries.
                                    string s_request = "<RequestOrder><clientID>"
                                    + clientId
                                    + "</clientID><logisticProviderID>NORRAREL</logisticProviderID><customerId>"
                                    + customerId
                                    + "</customerId><txLogisticID>"
                                    + list_order[i].Tx_logistic_id
                                    + "</txLogisticID><tradeNo>1</tradeNo><type>6</type><serviceType>1</serviceType><flag>0</flag><addedValueServices>";

                                    // Each service is added only for a positive amount, in the
                                    // order insurance, collect, COD; with all three at 0 the list
                                    // goes out empty as <addedValueServices></addedValueServices>.
                                    if (list_order[i].InsuranceValue > 0)
                                    {
                                        s_request += "<addedValueService><serviceCode>insurance</serviceCode><serviceName>保价</serviceName><addedValue>" + list_order[i].InsuranceValue.ToString() + "</addedValue></addedValueService>";
                                    }

                                    // Amounts are formatted by double.ToString with the current
                                    // culture.
                                    if (list_order[i].Buy_service_fee > 0)
                                    {
                                        s_request += "<addedValueService><serviceCode>collect</serviceCode><serviceName>到付</serviceName><addedValue>" + list_order[i].Buy_service_fee.ToString() + "</addedValue></addedValueService>";
                                    }

                                    if (list_order[i].Agency_fund > 0)
                                    {
                                        s_request += "<addedValueService><serviceCode>COD</serviceCode><serviceName>代收货款</serviceName><addedValue>" + list_order[i].Agency_fund.ToString() + "</addedValue></addedValueService>";
                                    }

                                    // Sender and receiver parts follow the same rules as in
                                    // UploadOrder.
                                    s_request += "</addedValueServices><sender><name>" +
                                                       System.Security.SecurityElement.Escape(list_order[i].Sale_name) + "</name>";
                                    if (string.IsNullOrEmpty(list_order[i].Sale_postcode) ||
                                        list_order[i].Sale_postcode.ToUpper() == "NULL")
                                        s_request += "<postCode>0</postCode>";
                                    else
                                        s_request += "<postCode>" + list_order[i].Sale_postcode + "</postCode>";

                                    s_request += "<phone>0</phone>";

                                    if (string.IsNullOrEmpty(list_order[i].Sale_mobile.Trim()) ||
                                        list_order[i].Sale_mobile.ToUpper() == "NULL")
                                        s_request += "<mobile>0</mobile>";
                                    else
                                        s_request += "<mobile>" + list_order[i].Sale_mobile + "</mobile>";

                                    s_request += "<prov>" + list_order[i].Sale_prov + "</prov><city>" +
                                                list_order[i].Sale_city + "," +
                                                list_order[i].Sale_district + "</city><address>" +
                                                System.Security.SecurityElement.Escape(list_order[i].Sale_address) + "</address></sender>" +
                                                "<receiver><name>" + System.Security.SecurityElement.Escape(list_order[i].Buy_name) + "</name>";

                                    if (string.IsNullOrEmpty(list_order[i].Buy_postcode) ||
                                        list_order[i].Buy_postcode.ToUpper() == "NULL")
                                        s_request += "<postCode>0</postCode>";
                                    else
                                        s_request += "<postCode>" + list_order[i].Buy_postcode + "</postCode>";

                                    if (string.IsNullOrEmpty(list_order[i].Buy_telphone.Trim()) ||
                                        list_order[i].Buy_telphone.ToUpper() == "NULL")
                                        s_request += "<phone>0</phone>";
                                    else
                                        s_request += "<phone>" + list_order[i].Buy_telphone + "</phone>";

                                    if (string.IsNullOrEmpty(list_order[i].Buy_mobile.Trim()) ||
                                        list_order[i].Buy_mobile.ToUpper() == "NULL")
                                        s_request += "<mobile>0</mobile>";
                                    else
                                        s_request += "<mobile>" + list_order[i].Buy_mobile + "</mobile>";

                                    // Here itemsWeight, totalValue and itemsValue come before the
                                    // items, itemsValue is fixed at 1 rather than the COD amount,
                                    // and totalServiceFee and codSplitFee are 0.
                                    s_request += "<prov>" + list_order[i].Buy_prov + "</prov><city>" +
                                                list_order[i].Buy_city + "," +
                                                list_order[i].Buy_district + "</city><address>" +
                                                System.Security.SecurityElement.Escape(list_order[i].Buy_address) + "</address></receiver>" +
                                                "<sendStartTime>2012-12-12 12:12:12</sendStartTime>" +
                                                "<sendEndTime>2012-12-12 12:12:12</sendEndTime>" +
                                                "<goodsValue>1</goodsValue>" +
                                                "<totalValue>1</totalValue>" +
                                                "<itemsValue>1</itemsValue>" +
                                                "<itemsWeight>" + list_order[i].Cost_weight + "</itemsWeight>" +
                                                "<items><item><itemName>" +
                                                System.Security.SecurityElement.Escape(list_order[i].Item_name) + "</itemName><number>" +
                                                list_order[i].Item_number + "</number>" +
                                                "<itemValue>0</itemValue></item></items>" +
                                                "<special>1</special>" +
                                                "<remark>" + System.Security.SecurityElement.Escape(list_order[i].Remark) + "</remark>" +
                                                "<insuranceValue>" + list_order[i].InsuranceValue + "</insuranceValue>" +
                                                "<totalServiceFee>0</totalServiceFee><codSplitFee>0</codSplitFee>" +
                                                "</RequestOrder>";

                                    log.WriteInfo(typeof(BUploadOrderHelper).Name, "-------------------B网请求报文--------------\r\n" + s_request, 1);

                                    //参数签名
                                    System.Security.Cryptography.MD5 md5 =
                                        System.Security.Cryptography.MD5.Create();
                                    // Besides the three fields of UploadOrder, msg_type, data_type
                                    // and version are sent; only s_request plus parternId is
                                    // hashed, so data_digest does not cover the extra fields.
                                    string content = "logistics_interface=" +
                                                     HttpUtility.UrlEncode(s_request, Encoding.UTF8) +
                                                     "&data_digest="
                                                     + HttpUtility.UrlEncode(Convert.ToBase64String(
                                                         md5.ComputeHash(
                                                             (Encoding.UTF8.GetBytes(s_request + parternId)))),
                                                         Encoding.UTF8)
                                                     + "&clientId="
                                                     + HttpUtility.UrlEncode(clientId,
                                                         Encoding.UTF8)

                                                     + "&msg_type="
                                                     + HttpUtility.UrlEncode("TMS_PULL_TRACKING_NO_BW", Encoding.UTF8)

                                                     + "&data_type="
                                                     + HttpUtility.UrlEncode("xml", Encoding.UTF8)

                                                     + "&version="
                                                     + HttpUtility.UrlEncode("0.0.1", Encoding.UTF8)
                                                     ;

                                    byte[] bytes = Encoding.UTF8.GetBytes(content);

                                    // 准备请求...
                                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiUrl);

                                    // 设置参数
                                    request.Method = "POST";
                                    request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                                    request.ContentLength = bytes.Length;
                                    Stream outstream = request.GetRequestStream();
                                    outstream.Write(bytes, 0, bytes.Length);
                                    outstream.Close();

                                    // 发送请求并获取相应回应数据
                                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                                    // 直到request.GetResponse()程序才开始向目标网页发送Post请求
                                    Stream instream = response.GetResponseStream();

                                    StreamReader sr = new StreamReader(instream, Encoding.UTF8);

                                    // 返回结果网页（html）代码
                                    string content2 = sr.ReadToEnd();
                                    sr.Close();
                                    response.Close();

                                    log.WriteInfo(typeof(BUploadOrderHelper).Name, "-------------------B网响应报文--------------\r\n" + content2, 1);

                                    //b网没有足够运单所以暂停拉取单号
                                    if (content2.Contains("you don’t have enough waybills.") && IsNoWaybillnos)
                                    {
                                        continue;
                                    }
                                    else if (content2.Contains("you don’t have enough waybills."))
                                    {
                                        // The shortage flag belongs to the helper and is reset at
                                        // the start of each call of either method.
                                        IsNoWaybillnos = true;
                                        MessageBox.Show("订单号：" + list_order[i].Tx_logistic_id + "\r\n" + content2);
                                        continue;
                                    }

                                    int start = content2.IndexOf("<success>");
                                    int end = content2.IndexOf("</success>");
                                    string strSucess = content2.Substring(start + 9, end - start - 9);
                                    xmlOperation.LoadXml(content2);
                                    if (strSucess == "true")
                                    {
                                        string txLogisticID = xmlOperation.GetNodeValue("txLogisticID");
                                        string mailno = xmlOperation.GetNodeValue("mailNo");

                                        //重复订单号处理
                                        if (mailno.Contains("DD"))
                                        {
                                            lock (LockCOD)
                                            {
                                                if (!ListCOD.ContainsKey(txLogisticID))
                                                    ListCOD.Add(txLogisticID, mailno);
                                            }
                                        }

                                        string shortAddress = "";
                                        string big_pen = "";
                                        string distributeCenterCode = "";
                                        string distributeCenterName = "";

                                        cmd.Parameters.Clear();
                                        cmd.Parameters.AddWithValue("@mailNo", mailno);
                                        cmd.Parameters.AddWithValue("@tx_logistic_id", txLogisticID);

                                        if (content2.Contains("shortAddress") &&
                                            content2.Contains("distributeCenterCode") &&
                                            content2.Contains("distributeCenterName"))
                                        {
                                            shortAddress = xmlOperation.GetNodeValue("shortAddress");

                                            distributeCenterCode = xmlOperation.GetNodeValue("distributeCenterCode");

                                            distributeCenterName =
                                                xmlOperation.GetNodeValue("distributeCenterName");

                                            big_pen = distributeCenterCode + "," + distributeCenterName;

                                            cmd.CommandText = "update ec_core_orderinfo set mailNo=@mailNo" +
                                                                              ", big_pen=@big_pen" +
                                                                              ", child_logistic_id=@child_logistic_id" +
                                                                              ", send_type = '1' where tx_logistic_id=@tx_logistic_id";
                                            cmd.Parameters.AddWithValue("@big_pen", shortAddress);
                                            cmd.Parameters.AddWithValue("@child_logistic_id", big_pen);
                                        }
                                        else if (content2.Contains("shortAddress") &&
                                            !content2.Contains("distributeCenterCode") &&
                                            !content2.Contains("distributeCenterName"))
                                        {
                                            shortAddress = xmlOperation.GetNodeValue("shortAddress");

                                            cmd.CommandText = "update ec_core_orderinfo set mailNo=@mailNo" +
                                                                              ", big_pen=@big_pen" +
                                                                              ", send_type = '1' where tx_logistic_id=@tx_logistic_id";
                                            cmd.Parameters.AddWithValue("@big_pen", shortAddress);
                                        }
                                        else if (!content2.Contains("shortAddress") &&
                                            content2.Contains("distributeCenterCode") &&
                                            content2.Contains("distributeCenterName"))
                                        {
                                            distributeCenterCode = xmlOperation.GetNodeValue("distributeCenterCode");

                                            distributeCenterName =
                                                xmlOperation.GetNodeValue("distributeCenterName");

                                            big_pen = distributeCenterCode + "," + distributeCenterName;

                                            cmd.CommandText = "update ec_core_orderinfo set mailNo=@mailNo" +
                                                                              ", child_logistic_id=@child_logistic_id" +
                                                                              ", send_type = '1' where tx_logistic_id=@tx_logistic_id";
                                            cmd.Parameters.AddWithValue("@child_logistic_id", big_pen);
                                        }
                                        else
                                        {
                                            cmd.CommandText = "update ec_core_orderinfo set mailNo=@mailNo" +
                                                                              ", send_type = '1' where tx_logistic_id=@tx_logistic_id";
                                        }

                                        string isBNet = xmlOperation.GetNodeValue("isBNet");

                                        //更新order_type
                                        string updateCommandText = cmd.CommandText;
                                        // Mapping from response isBNet and stored type: "B" with 4
                                        // gives 61, "B" with 0 gives 62, other "B" gives 6; any
                                        // other isBNet, including "A" or empty, gives 63, 64 or 60
                                        // the same way. Unlike UploadOrder, order_type is
                                        // rewritten in every case.
                                        if (isBNet.Equals("B"))
                                        {
                                            if (list_order[i].Order_Type == 4)
                                            {
                                                cmd.CommandText = updateCommandText.Replace("set",
                                                "set order_type=61,");
                                            }
                                            else if (list_order[i].Order_Type == 0)
                                            {
                                                cmd.CommandText = updateCommandText.Replace("set",
                                                "set order_type=62,");
                                            }
                                            else
                                            {
                                                cmd.CommandText = updateCommandText.Replace("set",
                                                "set order_type=6,");
                                            }
                                        }
                                        else
                                        {
                                            if (list_order[i].Order_Type == 4)
                                            {
                                                cmd.CommandText = updateCommandText.Replace("set",
                                                "set order_type=63,");
                                            }
                                            else if (list_order[i].Order_Type == 0)
                                            {
                                                cmd.CommandText = updateCommandText.Replace("set",
                                                "set order_type=64,");
                                            }
                                            else
                                            {
                                                cmd.CommandText = updateCommandText.Replace("set",
                                                    "set order_type=60,");
                                            }
                                        }
                                        // Runs within the same batch transaction as the other
                                        // orders of this call.
                                        cmd.ExecuteNonQuery();
                                        log.WriteInfo(typeof(BUploadOrderHelper).Name,
                                            "B网更新表ec_core_orderinfo运单号成功：tx_logistic_id：" + txLogisticID + ",mailNo:" + mailno +
                                            ",(" + cmd.CommandText + ")");
                                    }
                                    else
                                    {
                                        //记录失败异常
                                        log.WriteError(typeof(BUploadOrderHelper).Name,
                                            "B网拉取单号失败，订单号：" + list_order[i].Tx_logistic_id + "\r\n" + content2);

                                        //提示错误信息(同异常的错误原因只提示一次)
                                        string reason = xmlOperation.GetNodeValue("reason");
                                        // Same one-entry-per-reason rule as UploadOrder; the
                                        // static collections are shared by both methods.
                                        if (dictError.Count == 0)
                                        {
                                            dictError.Add(list_order[i].Tx_logistic_id, content2);
                                            listErrorReason.Add(reason);
                                        }
                                        else
                                        {
                                            if (listErrorReason.Contains(reason))
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                dictError.Add(list_order[i].Tx_logistic_id, content2);
                                                listErrorReason.Add(reason);
                                            }

                                        }
                                    }

                                    // 关闭响应
                                    response.Close();

                                    #endregion
                                }
                                catch (Exception ex)
                                {
                                    // The loop continues with the next order after the dialog is
                                    // closed.
                                    MessageBox.Show("B网拉取单号失败，订单号：" + list_order[i].Tx_logistic_id + "\r\n" + ex.Message);
                                    log.WriteError(typeof(BUploadOrderHelper).Name,
                                        "B网拉取单号出错(" + cmd.CommandText + ")，订单号：" + list_order[i].Tx_logistic_id + "\r\n" +
                                        ex);
                                }
                            }
                        }

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Undoes every update of this call, including those of orders that
                        // succeeded before the failure.
                        trans.Rollback();
                        log.WriteError(typeof(BUploadOrderHelper).Name,
                            "B网拉取单号出错(" + strSql + ")，订单号：" +
                            (orderIndex < list_order.Count ? list_order[orderIndex].Tx_logistic_id : "") + "\r\n" + ex);
                    }
                }
                finally
                {
                    if (conn != null)
                    {
                        if (conn.State == ConnectionState.Open)
                            conn.Close();
                    }
                }
            }

            if (dictError.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                int i = 0;
                foreach (string key in dictError.Keys)
                {
                    sb.Append("B网拉取单号失败，订单号：" + key + "\r\n" + dictError[key]);
                    i++;
                    if (i == dictError.Count)//如果是最后一个，则不加分割符
                    {
                    }
                    else
                        sb.Append("\r\n\r\n");
                }
                MessageBox.Show(sb.ToString());
            }
            #endregion
        }
        #endregion

        private static DataTable QueryOrdersByIds(string connStr, ref string strSql, string tx_logistic_ids)
        {
            List<string> ids = ParseIdList(tx_logistic_ids);
            DataTable dt = new DataTable();
            // Passed to the adapter closed; the adapter opens and closes it itself during Fill.
            using (SQLiteConnection conn = new SQLiteConnection(connStr))
            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                StringBuilder sb = new StringBuilder(strSql);
                for (int k = 0; k < ids.Count; k++)
                {
                    string name = "@id" + k;
                    // Comma only between names, so the list has no leading or trailing comma.
                    if (k > 0)
                        sb.Append(",");
                    sb.Append(name);
                    // Ids are bound as values, not spliced into SQL, so quotes inside an id are
                    // matched literally.
                    cmd.Parameters.AddWithValue(name, ids[k]);
                }
                // With no ids the loop adds nothing and the text ends in "in();".
                sb.Append(");");
                strSql = sb.ToString();
                cmd.CommandText = strSql;
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Splits a comma-separated id list where each item may be bare or wrapped in single or
        /// double quotes. Bare items are trimmed; quoted items keep inner spaces, and a doubled
        /// quote inside stands for one quote. Example: " 'A''1', B ,\"C D\"" gives A'1, B and C D.
        /// Empty items such as in "a,,b" are skipped, while '' yields one empty string.
        /// </summary>
        private static List<string> ParseIdList(string ids)
        {
            List<string> values = new List<string>();
            // Null or empty input gives an empty list, which leaves the query's IN list empty.
            if (string.IsNullOrEmpty(ids))
                return values;
            int pos = 0;
            while (pos < ids.Length)
            {
                // Skips separators and blanks before an item, so runs of commas never produce
                // empty items.
                while (pos < ids.Length && (char.IsWhiteSpace(ids[pos]) || ids[pos] == ','))
                    pos++;
                // Trailing commas or spaces end the scan here.
                if (pos >= ids.Length)
                    break;
                StringBuilder sb = new StringBuilder();
                if (ids[pos] == '\'' || ids[pos] == '"')
                {
                    // Remembers which quote opened the item, so the other quote kind is copied as
                    // ordinary text.
                    char q = ids[pos++];
                    while (pos < ids.Length)
                    {
                        if (ids[pos] == q)
                        {
                            // Two quotes in a row are one literal quote: 'O''K' yields O'K.
                            if (pos + 1 < ids.Length && ids[pos + 1] == q)
                            {
                                sb.Append(q);
                                pos += 2;
                                continue;
                            }
                            // A single quote closes the item; a missing closing quote takes
                            // everything to the end of the input.
                            pos++;
                            break;
                        }
                        sb.Append(ids[pos++]);
                    }
                    // Anything between the closing quote and the next comma is dropped, so
                    // "'A'x,B" gives A and B.
                    while (pos < ids.Length && ids[pos] != ',')
                        pos++;
                    values.Add(sb.ToString());
                }
                else
                {
                    // A bare item runs to the next comma; inner spaces survive and only the ends
                    // are trimmed.
                    while (pos < ids.Length && ids[pos] != ',')
                        sb.Append(ids[pos++]);
                    values.Add(sb.ToString().Trim());
                }
            }
            return values;
        }
    }
}
