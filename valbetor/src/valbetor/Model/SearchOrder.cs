using System.Xml.Serialization;

namespace valbetor.Model
{
    /// <summary>The order service's reply to a download: &lt;SearchOrder&gt;&lt;success/&gt;&lt;noticeMessage&gt;&lt;order&gt;…</summary>
    public class SearchOrder
    {
        public string success;

        [XmlArrayItem("order")]
        public Order[] noticeMessage;
    }

    /// <summary>One downloaded order.</summary>
    public class Order
    {
        public string txLogisticID;
        public string mailNo;
        public string bigPen;
        public string packageCenterCode;
        public string packageCenterName;
        public string createTime;
        public int orderType;
        public string insuranceValue;
        public double codValue;
        public double collectValue;
        public OrderContact sender;
        public OrderContact receiver;
        [XmlArrayItem("item")]
        public OrderItem[] items;
        public string remark;
        public string itemsWeight;
    }

    /// <summary>Sender or receiver of a downloaded order; city may read "city,district".</summary>
    public class OrderContact
    {
        public string name;
        public string postCode;
        public string mobile;
        public string phone;
        public string prov;
        public string city;
        public string address;
    }

    public class OrderItem
    {
        public string itemName;
        public string number;
    }
}
