/*
 * Queries a client's remaining waybill stock, limited to three queries a day and counted in a
 * local table. WabillNum is the entry point: within one transaction it reads today's count,
 * inserts or updates it, and calls FindWabillNum only while the earlier count is below 3.
 * FindWabillNum posts a signed form request and fills the allowance field, defaulting missing
 * counts to "0". Both methods return that same Allowance instance, so its values carry over
 * between calls on one helper. The date used for counting is fixed when the helper is constructed.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Web;
using valbetor.Common;
using System.Security.Cryptography;
using System.Configuration;
using valbetor.BLL.Biz.Impl;
using valbetor.BLL;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using valbetor.ExtModel;
using valbetor.Model;


namespace valbetor.OutterService
{
    public class FindWabillNumHelper
    {
        /// <summary>
        /// Receives the exception text when WabillNum fails.
        /// </summary>
        private LogHelper log = new LogHelper();
        /// <summary>
        /// 单号余量接口Biz
        /// </summary>
        private IFindWabillNumBiz findWabillNumBiz = new FindWabillNumBizImpl();
        /// <summary>
        /// xml节点操作工具类
        /// </summary>
        private XmlOperation xmlOperation = new XmlOperation();
        /// <summary>
        /// 单号余量对象
        /// </summary>
        private Allowance allowance = new Allowance();
        /// <summary>
        /// 查询日期
        /// </summary>
        private string date = DateTime.Now.ToString("yyyy-MM-dd");
        /// <summary>
        /// 服务提供方ParternId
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
        /// 代收方式
        /// </summary>
        public string type = "offline";


        /// <summary>
        /// 查询单号余量
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="parternId"></param>
        public Allowance FindWabillNum(string clientId, string parternId)
        {
            // Turns off the HTTP 100-Continue handshake, so the request body is sent without
            // waiting for an interim reply.
            System.Net.ServicePointManager.Expect100Continue = false;
            String requestOrderXml;//请求体

            //查询单号余量接口参数赋值
            string WabillNumUrl = ConfigurationManager.AppSettings["FindWabillNumURL"];
            // The clientId argument is sent as customerCode; the clientId and parternId fields of
            // the class are not used here.
            requestOrderXml = "<?xml version=\"1.0\"?><RequestOrder><customerCode>" + clientId + "</customerCode></RequestOrder>";
            // Request and response log entries are tagged with BUploadOrderHelper's type name.
            log.WriteInfo(typeof(BUploadOrderHelper).Name, "-------------------查询单号余量请求报文--------------\r\n" + requestOrderXml, 1);

            //查询单号余量接口参数签名
            System.Security.Cryptography.MD5 md5Value = System.Security.Cryptography.MD5.Create();
            // Digest is the MD5 of XML plus parternId, Base64- and URL-encoded; type (default
            // "offline") is appended without URL encoding.
            string requestForListAccreditXml = "logistics_interface=" + HttpUtility.UrlEncode(requestOrderXml, Encoding.UTF8) + "&data_digest=" + System.Web.HttpUtility.UrlEncode(Convert.ToBase64String(md5Value.ComputeHash(Encoding.UTF8.GetBytes(requestOrderXml + parternId))), Encoding.UTF8) + "&type=" + type + "&clientId=" + System.Web.HttpUtility.UrlEncode(clientId, Encoding.UTF8);

            //查询单号余量模拟异步请求
            Encoding encoding = Encoding.UTF8;
            byte[] bs_requestOrderXml = encoding.GetBytes(requestForListAccreditXml);

            //创建HttpWebRequest对象
            HttpWebRequest req_requestDownloadOrderXml = (HttpWebRequest)WebRequest.Create(WabillNumUrl);
            req_requestDownloadOrderXml.Method = "POST";
            req_requestDownloadOrderXml.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            // ContentLength is the UTF-8 byte count of the form body.
            req_requestDownloadOrderXml.ContentLength = bs_requestOrderXml.Length;
            //写入请求流
            Stream newStream_requestDownloadOrderXml = req_requestDownloadOrderXml.GetRequestStream();
            newStream_requestDownloadOrderXml.Write(bs_requestOrderXml, 0, bs_requestOrderXml.Length);
            newStream_requestDownloadOrderXml.Close();

            //发送请求和获取响应
            string responseOrderXml;
            using (HttpWebResponse res_requestDownloadOrderXml = (HttpWebResponse)req_requestDownloadOrderXml.GetResponse())
            using (StreamReader sr_responseOrderXml = new StreamReader(res_requestDownloadOrderXml.GetResponseStream(), Encoding.UTF8))
            {
                responseOrderXml = sr_responseOrderXml.ReadToEnd();
            }
            log.WriteInfo(typeof(BUploadOrderHelper).Name, "-------------------查询单号余量响应报文--------------\r\n" + responseOrderXml, 1);
            //获取成功状态及原因
            int StartIndex = responseOrderXml.IndexOf("<success>");
            int EndIndex = responseOrderXml.IndexOf("</success>");
            // Text between the success tags, with 9 being the opening tag's length. A missing tag
            // makes Substring throw, and the exception reaches WabillNum's catch because this
            // method has no handler.
            string ReturnResult = responseOrderXml.Substring(StartIndex + 9, EndIndex - StartIndex - 9);

            xmlOperation.LoadXml(responseOrderXml);

            if (ReturnResult == "true")
            {
                string commonWaybillCount = xmlOperation.GetNodeValue("commonWaybillCount");
                string codWaybillCount = xmlOperation.GetNodeValue("codWaybillCount");
                string bwWaybillCount = xmlOperation.GetNodeValue("bwWaybillCount");
                string overseaWaybillCount = xmlOperation.GetNodeValue("overseaWaybillCount");

                // A null or empty node value becomes "0" for each of the four counts.
                if (commonWaybillCount == "" || commonWaybillCount == null)
                {
                    this.allowance.CommonWaybillCount = "0";
                }
                else
                {
                    this.allowance.CommonWaybillCount = commonWaybillCount;
                }
                if (codWaybillCount == "" || codWaybillCount == null)
                {
                    this.allowance.CodWaybillCount = "0";
                }
                else
                {
                    this.allowance.CodWaybillCount = codWaybillCount;
                }
                if (bwWaybillCount == "" || bwWaybillCount == null)
                {
                    this.allowance.BwWaybillCount = "0";
                }
                else
                {
                    this.allowance.BwWaybillCount = bwWaybillCount;
                }
                if (overseaWaybillCount == "" || overseaWaybillCount == null)
                {
                    this.allowance.OverseanWaybillCount = "0";
                }
                else
                {
                    this.allowance.OverseanWaybillCount = overseaWaybillCount;
                }
            }
            else
            {
                // On failure only Reason is set; counts from an earlier call on the same instance
                // stay as they were.
                this.allowance.Reason = xmlOperation.GetNodeValue("reason");
            }
            return this.allowance;
        }
        /// <summary>
        /// 保存单号余量每日查询次数
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="parternId"></param>
        /// <returns></returns>
        public Allowance WabillNum(string clientId, string parternId)
        {
            // ClientID and FindDate are set before the first-query insert uses this object.
            allowance.ClientID = clientId;
            allowance.FindDate = this.date;
            //打开数据库连接
            using (SQLiteConnection conn = new SQLiteConnection(ConnStrHelper.getConnStr()))
            {
                conn.Open();
                // The count update and the service call run inside this transaction; it is
                // committed only if every step succeeds.
                DbTransaction tran = conn.BeginTransaction();
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        //根据客户端id和查询单号余量的日期查询当前已经查询的次数
                        int twie = findWabillNumBiz.GetFindNum(cmd, clientId, date);
                        //根据查询的结果进行用户的单号余量的查询
                        if (twie == 0)
                        {
                            // First query today: a row with count 1 is inserted, then the service
                            // is called.
                            int num = 0;
                            num = twie + 1;
                            allowance.FindNum = num;
                            //插入数据
                            findWabillNumBiz.InsertFindWabillNum(cmd, allowance);
                            //调用查询单号余量的接口
                            allowance = this.FindWabillNum(clientId, parternId);
                            // FindNum is set again after the call because FindWabillNum returns
                            // the same object without setting it.
                            allowance.FindNum = num;
                        }
                        else if (twie > 0 && twie < 3)
                        {
                            // Earlier count 1 or 2 becomes 2 or 3, and the service is still
                            // called.
                            int num = 0;
                            num = twie + 1;
                            //查询的次数小于查询的最大次数,更新在数据库中的查询单号余量的次数
                            findWabillNumBiz.UpdateFindWabillNum(cmd, clientId, num, date);
                            //调用查询单号余量的接口
                            allowance = this.FindWabillNum(clientId, parternId);
                            allowance.FindNum = num;
                        }
                        else
                        {
                            // Earlier count of 3 or more, e.g. 3 becomes 4, is stored but the
                            // service is not called and only Reason is set.
                            int num = 0;
                            num = twie + 1;
                            //查询的次数已达到最大次数,更新在数据库中的查询单号余量的次数
                            findWabillNumBiz.UpdateFindWabillNum(cmd, clientId, num, date);
                            allowance.Reason = "您今天查询次数已经超过最大次数3次";
                            allowance.FindNum = num;
                        }
                    }
                    // Reached only without an exception; otherwise the error is logged, its message
                    // is set as Reason, and the count change is not committed.
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    //写入错误日志
                    log.WriteInfo("错误信息：", ex.ToString());
                    allowance.Reason = ex.Message;
                }
                finally
                {
                    //断开数据库连接
                    if (conn != null)
                    {
                        // The explicit close runs before the using block disposes the connection.
                        if (conn.State == ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }

            }
            // Returned even after a failure, with Reason telling of it and the other fields as
            // set before it.
            return this.allowance;
        }  
    }
}
