/*
 * Pulls a batch of blank waybill numbers from a remote service, stores them in zebra_surfacebill,
 * and confirms the batch back to the service. SyncSurfaceBill signs and posts a MailNoRequest,
 * then reads the batch sequence, the reported quantity and every mailNo from the reply. It writes
 * the numbers in one SQLite transaction. It then posts a second signed request to the same URL,
 * carrying the sequence and whether the local write succeeded. Callers set parternId, clientId and
 * customerId first, and FormatDateTime supplies each row's update time.
 */
using valbetor.Common;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Net;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Web;

namespace valbetor.OutterService
{
    /// <summary>
    /// 拉单号服务类
    /// </summary>
    class SyncSurfaceBillHelper
    {
        #region 接口参数字段
        /// <summary>
        /// 秘钥
        /// </summary>
        public string parternId;//****秘钥，正式的客户交由贵司提供。
        /// <summary>
        /// 卡号
        /// </summary>
        public string clientId;
        /// <summary>
        /// 客户卡号
        /// </summary>
        public string customerId;
        #endregion 接口参数字段

        /// <summary>
        /// Returns -1 when the service reports too few numbers, the reply's quantity after a
        /// successful pull, and 0 when success is not "true". HTTP errors and a reply lacking the
        /// success tag are not caught here and reach the caller.
        /// </summary>
        public int SyncSurfaceBill(bool agency_fund, int quantity)
        {
            LogHelper log = new LogHelper();//日志操作
            System.Net.ServicePointManager.Expect100Continue = false;
            int count = 0;//拉取单号数量
            string url = ConfigurationManager.AppSettings["GetWaybillURL"];


            // customerId goes into the request body, into each stored row, and into the
            // confirmation.
            string orderpull = "<customerCode>" + customerId + "</customerCode>";
            //***** （必填）：拉单数量。
            orderpull += "<quantity>" + quantity.ToString() + "</quantity>";
            // With agency_fund set, a fixed materialCode element is added. Without it, the request
            // carries only customerCode and quantity.
            if (agency_fund)
            {
                orderpull += "<materialCode>DZ100302</materialCode>";
            }

            orderpull = "<MailNoRequest>" + orderpull + "</MailNoRequest>";

            //接口验证方法
            MD5 md5 = MD5.Create();
            // The signature is the Base64 MD5 of the UTF-8 XML followed by parternId, and each
            // form field is URL-encoded.
            string data = "logistics_interface=" + HttpUtility.UrlEncode(orderpull, Encoding.UTF8) + "&data_digest=" + System.Web.HttpUtility.UrlEncode(Convert.ToBase64String(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(orderpull + parternId))), System.Text.Encoding.UTF8) + "&clientId=" + System.Web.HttpUtility.UrlEncode(clientId, System.Text.Encoding.UTF8);
            Encoding code = Encoding.GetEncoding("utf-8");
            byte[] bytePara = code.GetBytes(data);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            req.ContentLength = bytePara.Length;
            Stream stream = req.GetRequestStream();
            stream.Write(bytePara, 0, bytePara.Length);
            stream.Close();

            HttpWebResponse response = (HttpWebResponse)req.GetResponse();
            StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
            string result = reader.ReadToEnd();
            reader.Close();
            response.Close();
            log.WriteInfo(typeof(SyncSurfaceBillHelper).Name, result);
            // This reply is checked before any parsing, because it is returned as -1 rather than
            // as a count.
            if (result.Contains("this clientId have not enough mailBill"))
                return -1;
            else
            {
                int indexStart = result.IndexOf("<success>");
                int indexEnd = result.IndexOf("</success>");
                // 9 is the length of "<success>", and the offset of 10 below fits "<sequence>" and
                // "<quantity>". For "<quantity>50</quantity>" at index 0, the end tag is at 12,
                // and Substring(10, 2) gives "50".
                string success = result.Substring(indexStart + 9, indexEnd - indexStart - 9);
                if (success == "true")
                {
                    //获取订单数量和序列号
                    indexStart = result.IndexOf("<sequence>");
                    indexEnd = result.IndexOf("</sequence>");
                    string sequence = result.Substring(indexStart + 10, indexEnd - indexStart - 10);

                    //获取订单数量
                    indexStart = result.IndexOf("<quantity>");
                    indexEnd = result.IndexOf("</quantity>");
                    // count comes from the reply, not from the requested quantity, and it is set
                    // before the database write.
                    count = int.Parse(result.Substring(indexStart + 10, indexEnd - indexStart - 10));

                    //获取运单号
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(result);
                    // Every mailNo element anywhere in the reply is collected, in document order.
                    XmlNodeList nodeList = xmlDoc.GetElementsByTagName("mailNo");
                    List<string> listMailNo = new List<string>();
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        listMailNo.Add(nodeList.Item(i).InnerText.ToString());
                    }

                    //插入到数据库中
                    string dbpath = ConnStrHelper.getConnStr();
                    using (SQLiteConnection conn = new SQLiteConnection(dbpath))
                    {
                        conn.Open();
                        // The deletes and inserts share one transaction, so the batch is stored
                        // whole or not at all.
                        using (SQLiteTransaction trans = conn.BeginTransaction())
                        {
                            try
                            {
                                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                {
                                    //批量删除
                                    string sql = "delete from zebra_surfacebill where waybill_no = @waybill_no";
                                    cmd.CommandText = sql;
                                    for (int i = 0; i < listMailNo.Count; i++)
                                    {
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.AddWithValue("@waybill_no", listMailNo[i]);
                                        cmd.ExecuteNonQuery();
                                    }
                                    //批量插入
                                    for (int i = 0; i < listMailNo.Count; i++)
                                    {
                                        // New rows start with is_use and is_print at 0 and carry
                                        // the batch sequence, so all numbers from one reply share
                                        // it.
                                        sql = "insert into zebra_surfacebill(" +
                                            "waybill_no, customer_code, is_use, is_print, sequence, update_time" +
                                            ") values(@waybill_no,@customer_code,0,0,@sequence,@update_time)";
                                        cmd.CommandText = sql;
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.AddWithValue("@waybill_no", listMailNo[i]);
                                        cmd.Parameters.AddWithValue("@customer_code", customerId);
                                        cmd.Parameters.AddWithValue("@sequence", sequence);
                                        cmd.Parameters.AddWithValue("@update_time", FormatDateTime(DateTime.Now));
                                        cmd.ExecuteNonQuery();
                                    }
                                }
                                trans.Commit();
                            }
                            catch (Exception exp)
                            {
                                // On any database error the batch is rolled back and success
                                // becomes "false", which the confirmation below reports. count is
                                // still returned as parsed.
                                trans.Rollback();
                                log.WriteError(typeof(SyncSurfaceBillHelper).Name, "拉取运单号失败：" + exp.Message);
                                success = "false";
                            }
                            conn.Close();
                        }
                    }

                    /*---返回确认信息----*/
                    string confirm = "<MailNoRequest>" +
                        "<customerCode>" + customerId + "</customerCode>" +
                        "<sequence>" + sequence + "</sequence>" +
                        "<success>" + success + "</success>" +
                        "</MailNoRequest>";
                    //接口验证方法
                    md5 = System.Security.Cryptography.MD5.Create();
                    // The confirmation echoes customerCode and sequence with the local success
                    // flag. It is signed like the first request and sent to the same
                    // GetWaybillURL, and its reply is only logged.
                    data = "logistics_interface=" + HttpUtility.UrlEncode(confirm, Encoding.UTF8) + "&data_digest=" + System.Web.HttpUtility.UrlEncode(System.Convert.ToBase64String(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(confirm + parternId))), System.Text.Encoding.UTF8) + "&clientId=" + System.Web.HttpUtility.UrlEncode(clientId, System.Text.Encoding.UTF8);
                    code = Encoding.GetEncoding("utf-8");
                    bytePara = code.GetBytes(data);
                    req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                    req.ContentLength = bytePara.Length;
                    stream = req.GetRequestStream();
                    stream.Write(bytePara, 0, bytePara.Length);
                    stream.Close();

                    response = (HttpWebResponse)req.GetResponse();
                    reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                    result = reader.ReadToEnd();
                    reader.Close();
                    response.Close();
                    log.WriteInfo(typeof(SyncSurfaceBillHelper).Name, result);
                }
            }
            //返回拉取订单数量
            return count;
        }

        /// <summary>
        /// 格式化日期
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string FormatDateTime(DateTime dt)
        {
            // Builds local time as year-month-day hour:minute:second, padding month, day, hour,
            // minute and second to two digits. A month of 3 and a minute of 5 become "03" and
            // "05". Hour is the 0 to 23 value, and the year is not padded.
            string year = dt.Year.ToString();
            string month = dt.Month.ToString();
            string day = dt.Day.ToString();
            string hour = dt.Hour.ToString();
            string minute = dt.Minute.ToString();
            string second = dt.Second.ToString();
            if (Convert.ToInt32(month) < 10)
            {
                month = "0" + month;
            }
            if (Convert.ToInt32(day) < 10)
            {
                day = "0" + day;
            }
            if (Convert.ToInt32(hour) < 10)
            {
                hour = "0" + hour;
            }
            if (Convert.ToInt32(minute) < 10)
            {
                minute = "0" + minute;
            }
            if (Convert.ToInt32(second) < 10)
            {
                second = "0" + second;
            }
            return year + "-" + month + "-" + day + " " + hour + ":" + minute + ":" + second;
        }
    }
}
