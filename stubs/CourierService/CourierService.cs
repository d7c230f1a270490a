// STAND-IN for the courier's remote services that the order client's outside-service helpers
// (valbetor.OutterService) call; the real services cannot be had. A small HTTP server for this
// machine, one path per service (the client's App.config and Resources/zh-CN.xml name them):
//   /bnet, /bplus, /overseas  order requests: hand out a waybill number from the stand-in's counter
//                              and a sorting code, and keep the order;
//   /relabel                   a new waybill for a kept order, named by its id or waybill number;
//   /download                  the kept orders of the client created in a time window;
//   /waybillCount              the client's remaining waybill stock;
//   /mailNo                    a batch of blank waybill numbers, and the client's confirmation of it;
//   /api                       the customer's information (msg_type CIMS_CUSTOMER_INFO_QUERY);
//   /routing                   the sorting code of an address (JSON);
//   /productInfo, /eiPortRoute the products and port routes it was started with (unsigned base data).
// Every request is signed: data_digest is Base64(MD5(logistics_interface + secret [+ app_key])),
// the secret being that of the clientId form field, or of the msg_type when no clientId is sent.
// Start: CourierService.exe [prefix] [name=secret ...] [stock=N] [product=code:name ...]
//        [route=code:productCode:ioType:province:city:district:street ...]
//   e.g. mono CourierService.exe http://127.0.0.1:8089/ C001=P001 CIMS_CUSTOMER_INFO_QUERY=... NORRAREL_ROUTING_CODE=...
// A client's stock of waybill numbers starts at N (default 100) and goes down by each number handed out.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace CourierStandIn
{
    public class CourierService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly IDictionary<string, string> secrets;
        private readonly int initialStock;
        private readonly Dictionary<string, int> stock = new Dictionary<string, int>();
        private readonly List<KeptOrder> orders = new List<KeptOrder>();
        private readonly Dictionary<string, List<string>> batches = new Dictionary<string, List<string>>();
        private readonly List<string> sortingSegments = new List<string>();
        private readonly List<XElement> baseData;
        private long lastWaybill = 8000000000;
        private int lastSequence;

        private class KeptOrder
        {
            public string ClientId, TxLogisticId, MailNo, ShortAddress, CenterCode, CenterName;
            public DateTime Created;
            public XElement Request;
            public string CreateTime => Created.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <param name="baseData">the product and route elements the base-data downloads answer with</param>
        public CourierService(string prefix, IDictionary<string, string> secrets, int initialStock = 100, IEnumerable<XElement> baseData = null)
        {
            this.secrets = secrets;
            this.initialStock = initialStock;
            this.baseData = new List<XElement>(baseData ?? new XElement[0]);
            listener.Prefixes.Add(prefix);
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 && args[0].StartsWith("http") ? args[0] : "http://127.0.0.1:8089/";
            Dictionary<string, string> secrets = new Dictionary<string, string>();
            int initialStock = 100;
            List<XElement> baseData = new List<XElement>();
            foreach (string arg in args.Where(a => a.Contains("=")))
            {
                string name = arg.Substring(0, arg.IndexOf('=')), value = arg.Substring(arg.IndexOf('=') + 1);
                if (name == "stock") initialStock = int.Parse(value);
                else if (name == "product") baseData.Add(Element("product", value, "code", "name"));
                else if (name == "route") baseData.Add(Element("route", value, "code", "productCode", "ioType", "og_province", "og_city", "og_district", "og_street"));
                else secrets[name] = value;
            }
            using (CourierService service = new CourierService(prefix, secrets, initialStock, baseData))
            {
                service.Start();
                Console.WriteLine("Courier stand-in listening on " + prefix + " (Enter stops it)");
                Console.ReadLine();
            }
        }

        /// <summary>An element whose attributes are the colon-separated fields of the value.</summary>
        private static XElement Element(string name, string value, params string[] attributes)
        {
            string[] fields = value.Split(':');
            return new XElement(name, attributes.Select((attribute, i) => new XAttribute(attribute, i < fields.Length ? fields[i] : "")));
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try { context = listener.EndGetContext(result); } catch (ObjectDisposedException) { return; } catch (HttpListenerException) { return; }
            listener.BeginGetContext(OnRequest, null);
            string reply;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (orders) reply = Answer(context.Request.Url.AbsolutePath.TrimEnd('/'), HttpUtility.ParseQueryString(body, Encoding.UTF8));
            }
            catch (Exception ex)
            {
                reply = Failure("S99", ex.Message);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "text/xml; charset=UTF-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string Answer(string path, NameValueCollection form)
        {
            string data = form["logistics_interface"] ?? "";
            string clientId = form["clientId"];
            string secretName = clientId ?? form["msg_type"] ?? "";
            string secret;
            if (path.EndsWith("/productInfo"))
                return new XElement("products", baseData.Where(e => e.Name == "product")).ToString();
            if (path.EndsWith("/eiPortRoute"))
                return new XElement("routes", baseData.Where(e => e.Name == "route")).ToString();
            bool signed = secrets.TryGetValue(secretName, out secret) && Sign(data + secret + (clientId == null ? form["app_key"] : "")) == form["data_digest"];
            if (path.EndsWith("/routing"))
                return signed ? Routing(data) : RoutingReply(false, "S01", null);
            if (path.EndsWith("/api"))
                return CustomerInformation(signed, XElement.Parse(data));
            if (!signed)
                return Failure("S01", "data_digest does not match the request of " + secretName, path.EndsWith("/download") ? "SearchOrder" : "Response");
            XElement request = XElement.Parse(data);
            if (path.EndsWith("/bnet") || path.EndsWith("/bplus") || path.EndsWith("/overseas"))
                return PlaceOrder(clientId, request, path.EndsWith("/bnet"));
            if (path.EndsWith("/relabel"))
                return Relabel(clientId, Text(request, "remark"));
            if (path.EndsWith("/download"))
                return Download(clientId, DateTime.Parse(Text(request, "startTime")), DateTime.Parse(Text(request, "endTime")));
            if (path.EndsWith("/waybillCount"))
                return "<Response><success>true</success><commonWaybillCount>" + Stock(clientId) + "</commonWaybillCount><codWaybillCount>0</codWaybillCount>"
                    + "<bwWaybillCount>0</bwWaybillCount><overseaWaybillCount>0</overseaWaybillCount></Response>";
            if (path.EndsWith("/mailNo"))
                return request.Element("success") == null ? PullBatch(clientId, int.Parse(Text(request, "quantity"))) : Confirm(clientId, Text(request, "sequence"), Text(request, "success"));
            return Failure("S02", "no service at " + path);
        }

        private string PlaceOrder(string clientId, XElement request, bool bNet)
        {
            string txLogisticId = Text(request, "txLogisticID");
            XElement receiver = request.Element("receiver");
            if (txLogisticId == "" || receiver == null || Text(receiver, "prov") == "" || Text(receiver, "address") == "")
                return Failure("B01", "the order needs an id and the receiver's province and address");
            if (orders.Any(o => o.ClientId == clientId && o.TxLogisticId == txLogisticId))
                return Failure("B02", "order " + txLogisticId + " already has a waybill number");
            if (Stock(clientId) == 0)
                return Failure("B03", "you don’t have enough waybills.");
            KeptOrder order = Keep(clientId, txLogisticId, request);
            string center = bNet ? "<distributeCenterCode>{0}</distributeCenterCode><distributeCenterName>{1}</distributeCenterName><isBNet>B</isBNet>"
                : "<packageCenterCode>{0}</packageCenterCode><packageCenterName>{1}</packageCenterName>";
            return "<Response><success>true</success><txLogisticID>" + Escape(txLogisticId) + "</txLogisticID><mailNo>" + order.MailNo + "</mailNo><shortAddress>"
                + order.ShortAddress + "</shortAddress>" + string.Format(center, order.CenterCode, Escape(order.CenterName)) + "</Response>";
        }

        private KeptOrder Keep(string clientId, string txLogisticId, XElement request)
        {
            XElement receiver = request.Element("receiver");
            string[] city = (Text(receiver, "city") + ",").Split(',');
            DateTime now = DateTime.Now;
            KeptOrder order = new KeptOrder
            {
                ClientId = clientId, TxLogisticId = txLogisticId, Request = request, MailNo = (++lastWaybill).ToString(),
                ShortAddress = SortingCode(Text(receiver, "prov"), city[0], city[1]),
                Created = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)), CenterName = Text(receiver, "prov") + "分拨中心"
            };
            order.CenterCode = "C" + order.ShortAddress.Substring(0, 2);
            stock[clientId] = Stock(clientId) - 1;
            orders.Add(order);
            return order;
        }

        private string Relabel(string clientId, string remark)
        {
            KeptOrder original = orders.FirstOrDefault(o => o.ClientId == clientId && (o.TxLogisticId == remark || o.MailNo == remark));
            if (original == null)
                return Failure("R01", "no order " + remark);
            if (Stock(clientId) == 0)
                return Failure("R02", "you don’t have enough waybills.");
            KeptOrder order = Keep(clientId, original.TxLogisticId + "-R" + (lastWaybill + 1), original.Request);
            XElement request = original.Request;
            return "<Response><success>true</success><txLogisticID>" + Escape(order.TxLogisticId) + "</txLogisticID><tradeNo>" + Escape(original.TxLogisticId)
                + "</tradeNo><mailNo>" + order.MailNo + "</mailNo><flag>" + Escape(Text(request, "flag")) + "</flag><sendStartTime>" + order.CreateTime + "</sendStartTime>"
                + request.Element("sender") + request.Element("receiver") + "<agencyFund>" + Amount(request, "agencyFund") + "</agencyFund><special>"
                + Escape(Text(request, "special")) + "</special><remark>" + Escape(remark) + "</remark><bigPen>" + order.ShortAddress + "</bigPen><packageCenterCode>"
                + order.CenterCode + "</packageCenterCode><packageCenterName>" + Escape(order.CenterName) + "</packageCenterName></Response>";
        }

        private string Download(string clientId, DateTime start, DateTime end)
        {
            StringBuilder reply = new StringBuilder("<SearchOrder><success>true</success><noticeMessage>");
            foreach (KeptOrder order in orders.Where(o => o.ClientId == clientId && o.Created >= start && o.Created <= end))
            {
                XElement request = order.Request;
                XElement items = new XElement("items", request.Descendants("item").Select(i => new XElement("item", i.Element("itemName"), i.Element("number"))));
                int orderType;
                int.TryParse(request.Element("orderType") != null ? Text(request, "orderType") : Text(request, "type"), out orderType);
                reply.Append("<order><txLogisticID>" + Escape(order.TxLogisticId) + "</txLogisticID><mailNo>" + order.MailNo + "</mailNo><bigPen>" + order.ShortAddress
                    + "</bigPen><packageCenterCode>" + order.CenterCode + "</packageCenterCode><packageCenterName>" + Escape(order.CenterName) + "</packageCenterName><createTime>"
                    + order.CreateTime + "</createTime><orderType>" + orderType + "</orderType><insuranceValue>" + Escape(Text(request, "insuranceValue"))
                    + "</insuranceValue><codValue>" + Amount(request, "agencyFund") + "</codValue><collectValue>" + Amount(request, "collectValue") + "</collectValue>"
                    + request.Element("sender") + request.Element("receiver") + items + "<remark>" + Escape(Text(request, "remark")) + "</remark><itemsWeight>"
                    + Escape(Text(request, "itemsWeight")) + "</itemsWeight></order>");
            }
            return reply.Append("</noticeMessage></SearchOrder>").ToString();
        }

        private string PullBatch(string clientId, int quantity)
        {
            if (quantity > Stock(clientId))
                return Failure("M02", "this clientId have not enough mailBill", "MailNoResponse");
            string sequence = (++lastSequence).ToString("D6");
            List<string> numbers = Enumerable.Range(0, quantity).Select(i => (++lastWaybill).ToString()).ToList();
            batches[clientId + "/" + sequence] = numbers;
            stock[clientId] = Stock(clientId) - quantity;
            return "<MailNoResponse><success>true</success><sequence>" + sequence + "</sequence><quantity>" + quantity + "</quantity><mailNos>"
                + string.Concat(numbers.Select(n => "<mailNo>" + n + "</mailNo>")) + "</mailNos></MailNoResponse>";
        }

        /// <summary>A batch the client could not store goes back to its stock.</summary>
        private string Confirm(string clientId, string sequence, string success)
        {
            List<string> numbers;
            if (!batches.TryGetValue(clientId + "/" + sequence, out numbers))
                return Failure("M01", "no batch " + sequence);
            batches.Remove(clientId + "/" + sequence);
            if (success != "true") stock[clientId] = Stock(clientId) + numbers.Count;
            return "<MailNoResponse><success>true</success><sequence>" + sequence + "</sequence></MailNoResponse>";
        }

        private string CustomerInformation(bool signed, XElement request)
        {
            string customerCode = Text(request, "customerCode");
            if (!signed || !secrets.ContainsKey(customerCode))
                return "<CustomerConfigResponse><Success>false</Success><CustomerCode>" + Escape(customerCode) + "</CustomerCode></CustomerConfigResponse>";
            return "<CustomerConfigResponse><Success>true</Success><CustomerCode>" + Escape(customerCode) + "</CustomerCode><ConfigInfo><account><waybillStock>"
                + Stock(customerCode) + "</waybillStock><orderCount>" + orders.Count(o => o.ClientId == customerCode) + "</orderCount></account></ConfigInfo></CustomerConfigResponse>";
        }

        private string Routing(string json)
        {
            Dictionary<string, object> address = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
            Func<string, string> field = name => address.ContainsKey(name) ? Convert.ToString(address[name]) : "";
            if (field("Prov") == "" || field("City") == "")
                return RoutingReply(true, "", "<Success>false</Success><ErrorCode>R03</ErrorCode><ErrorMsg>the address needs a province and a city</ErrorMsg>");
            return RoutingReply(true, "", "<Success>true</Success><DistributeInfo><ShortAddress>" + SortingCode(field("Prov"), field("City"), field("District")) + "</ShortAddress></DistributeInfo>");
        }

        private static string RoutingReply(bool success, string errorCode, string item)
        {
            return "<NorrarelRoutingResponse><Success>" + (success ? "true" : "false") + "</Success><ErrorCode>" + errorCode + "</ErrorCode><ResultList>"
                + (item == null ? "" : "<NorrarelRoutingResponseItem>" + item + "</NorrarelRoutingResponseItem>") + "</ResultList></NorrarelRoutingResponse>";
        }

        /// <summary>The three-part sorting code of a province, city and district: each part is the number of the name (province, province/city, province/city/district) in the order this service first met such names.</summary>
        private string SortingCode(string prov, string city, string district)
        {
            return Segment(prov) + "-" + Segment(prov + "/" + city) + "-" + Segment(prov + "/" + city + "/" + district);
        }

        private string Segment(string name)
        {
            if (!sortingSegments.Contains(name)) sortingSegments.Add(name);
            return (sortingSegments.IndexOf(name) % 100).ToString("D2");
        }

        private int Stock(string clientId)
        {
            int left;
            return stock.TryGetValue(clientId, out left) ? left : initialStock;
        }

        private static string Amount(XElement request, string name)
        {
            double value;
            return double.TryParse(Text(request, name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value.ToString(CultureInfo.InvariantCulture) : "0";
        }

        private static string Failure(string code, string reason, string root = "Response")
        {
            return "<" + root + "><success>false</success><code>" + code + "</code><reason>" + Escape(reason) + "</reason></" + root + ">";
        }

        private static string Text(XElement parent, string name)
        {
            XElement element = parent.Element(name);
            return element == null ? "" : element.Value;
        }

        private static string Escape(string text)
        {
            return SecurityElement.Escape(text);
        }

        private static string Sign(string text)
        {
            using (MD5 md5 = MD5.Create()) return Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }
    }
}
