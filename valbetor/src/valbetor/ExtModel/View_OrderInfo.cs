namespace valbetor.ExtModel
{
    /// <summary>An order as the client handles it: read from an import file or a download, checked, and stored in ec_core_orderinfo.</summary>
    public class View_OrderInfo
    {
        public string Buy_prov { get; set; }
        public string Buy_city { get; set; }
        public string Buy_district { get; set; }
        public int Item_number { get; set; }
        public string Remark { get; set; }
        public string Tx_logistic_id { get; set; }
        public string Buy_name { get; set; }
        public string Buy_address { get; set; }
        public string Buy_mobile { get; set; }
        public string Item_name { get; set; }
        public string Buy_telphone { get; set; }
        public int ID { get; set; }
        public string Big_pen { get; set; }
        public string TradeNo { get; set; }
        public string MailNo { get; set; }
        public string Platform { get; set; }
        public string SenderTime { get; set; }
        public string Sale_name { get; set; }
        public string Sale_mobile { get; set; }
        public string SaleProv { get; set; }
        public string SaleCity { get; set; }
        public string SaleDistrict { get; set; }
        public string Sale_address { get; set; }
        public double Agency_fund { get; set; }
        public string Special { get; set; }
        public int OrderType { get; set; }
        public string CenterCode { get; set; }
        public string CenterName { get; set; }
        public string Customer_id { get; set; }
        public string Client_id { get; set; }
        public string CreateTime { get; set; }
        public string InsuranceValue { get; set; }
        public double Buy_service_fee { get; set; }
        public string SalePostcode { get; set; }
        public string Sale_telphone { get; set; }
        public string Buy_postcode { get; set; }
        public string Cost_weight { get; set; }
    }
}
