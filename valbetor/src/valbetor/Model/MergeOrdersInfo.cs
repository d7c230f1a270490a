namespace valbetor.Model
{
    /// <summary>An unprinted order shown in the merge window, with the recipient fields that group it.</summary>
    public class MergeOrdersInfo
    {
        public int Id { get; set; }
        public string MailNo { get; set; }
        public string Item_name { get; set; }
        public int Item_number { get; set; }
        public string Buy_name { get; set; }
        public string Buy_mobile { get; set; }
        public string Buy_telphone { get; set; }
        public string Buy_prov { get; set; }
        public string Buy_city { get; set; }
        public string Buy_district { get; set; }
        public string Buy_address { get; set; }
        public string Buy_postcode { get; set; }
        public string Remark { get; set; }
    }
}
