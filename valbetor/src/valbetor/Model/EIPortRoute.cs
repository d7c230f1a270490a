namespace valbetor.Model
{
    /// <summary>The port address an export ("E") or import ("I") order of a product is routed through, by "provinceCode,cityCode".</summary>
    public class EIPortRoute
    {
        public string code { get; set; }
        public string product_code { get; set; }
        public string io_type { get; set; }
        public string og_province { get; set; }
        public string og_city { get; set; }
        public string og_district { get; set; }
        public string og_street { get; set; }
    }
}
