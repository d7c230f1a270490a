using System.Security;
using System.Text;

namespace valbetor.ExtModel
{
    /// <summary>A stored order as the waybill services are sent it.</summary>
    public class orderTemp
    {
        public string Tx_logistic_id { get; set; }
        public string MailNo { get; set; }
        public string Item_name { get; set; }
        public int Item_number { get; set; }
        public string Buy_name { get; set; }
        public string Buy_prov { get; set; }
        public string Buy_city { get; set; }
        public string Buy_district { get; set; }
        public string Buy_address { get; set; }
        public string Buy_mobile { get; set; }
        public string Buy_telphone { get; set; }
        public string Buy_postcode { get; set; }
        public string Sale_name { get; set; }
        public string Sale_prov { get; set; }
        public string Sale_city { get; set; }
        public string Sale_district { get; set; }
        public string Sale_address { get; set; }
        public string Sale_mobile { get; set; }
        public string Sale_telphone { get; set; }
        public string Sale_postcode { get; set; }
        public string Big_pen { get; set; }
        public double Agency_fund { get; set; }
        public double Buy_service_fee { get; set; }
        public int InsuranceValue { get; set; }
        public string Remark { get; set; }
        public string Cost_weight { get; set; }
        public int Order_Type { get; set; }
        public string ClientId { get; set; }
        public string CustomerId { get; set; }

        /// <summary>
        /// The order request of the waybill services: ids, order type, sender and receiver (city
        /// and district joined as "city,district"), the item, weight, insured value, the amount
        /// collected for the sender (agencyFund) and the freight the receiver pays (collectValue).
        /// </summary>
        public string GetRequestXml()
        {
            StringBuilder xml = new StringBuilder("<RequestOrder>");
            Append(xml, "clientID", ClientId);
            Append(xml, "logisticProviderID", "NORRAREL");
            Append(xml, "customerId", CustomerId);
            Append(xml, "txLogisticID", Tx_logistic_id);
            Append(xml, "orderType", Order_Type.ToString());
            Append(xml, "serviceType", "1");
            xml.Append("<sender>");
            AppendContact(xml, Sale_name, Sale_postcode, Sale_telphone, Sale_mobile, Sale_prov, Sale_city, Sale_district, Sale_address);
            xml.Append("</sender><receiver>");
            AppendContact(xml, Buy_name, Buy_postcode, Buy_telphone, Buy_mobile, Buy_prov, Buy_city, Buy_district, Buy_address);
            xml.Append("</receiver><items><item>");
            Append(xml, "itemName", Item_name);
            Append(xml, "number", Item_number.ToString());
            xml.Append("</item></items>");
            Append(xml, "itemsWeight", Cost_weight);
            Append(xml, "insuranceValue", InsuranceValue.ToString());
            Append(xml, "agencyFund", Agency_fund.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Append(xml, "collectValue", Buy_service_fee.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Append(xml, "remark", Remark);
            return xml.Append("</RequestOrder>").ToString();
        }

        private static void AppendContact(StringBuilder xml, string name, string postCode, string phone, string mobile, string prov, string city, string district, string address)
        {
            Append(xml, "name", name);
            Append(xml, "postCode", postCode);
            Append(xml, "phone", phone);
            Append(xml, "mobile", mobile);
            Append(xml, "prov", prov);
            Append(xml, "city", string.IsNullOrEmpty(district) ? city : city + "," + district);
            Append(xml, "address", address);
        }

        private static void Append(StringBuilder xml, string element, string value)
        {
            xml.Append('<').Append(element).Append('>').Append(SecurityElement.Escape(value ?? "")).Append("</").Append(element).Append('>');
        }
    }
}
