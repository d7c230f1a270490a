using System.Collections.Generic;
using System.Xml;

namespace valbetor.Model.Dto
{
    /// <summary>The address whose sorting code is asked for; sent as JSON.</summary>
    public class RoutingAddress
    {
        public string Prov { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string Address { get; set; }
    }

    /// <summary>The sorting-code service's XML reply.</summary>
    public class NorrarelRoutingResponse
    {
        public bool Success { get; set; }
        public string ErrorCode { get; set; }
        public List<NorrarelRoutingResponseItem> ResultList { get; set; }
    }

    public class NorrarelRoutingResponseItem
    {
        public bool Success { get; set; }
        public NorrarelRoutingInfo DistributeInfo { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMsg { get; set; }
    }

    public class NorrarelRoutingInfo
    {
        public string ShortAddress { get; set; }
    }

    /// <summary>The customer-information service's XML reply; ConfigInfo holds the customer's settings as sent.</summary>
    public class CustomerConfigResponse
    {
        public bool Success { get; set; }
        public string CustomerCode { get; set; }
        public XmlElement ConfigInfo { get; set; }
    }
}
