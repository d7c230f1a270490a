namespace valbetor.Model
{
    /// <summary>The remaining waybill stock of a customer, and how often it was asked for on FindDate.</summary>
    public class Allowance
    {
        public string ClientID { get; set; }
        public string FindDate { get; set; }
        public int FindNum { get; set; }
        public string CommonWaybillCount { get; set; }
        public string CodWaybillCount { get; set; }
        public string BwWaybillCount { get; set; }
        public string OverseanWaybillCount { get; set; }
        public string Reason { get; set; }
    }
}
