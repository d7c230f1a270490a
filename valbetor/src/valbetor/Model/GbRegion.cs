namespace valbetor.Model
{
    /// <summary>One row of the national region table: a province (layer 1), city (2) or district (3).</summary>
    public class GbRegion
    {
        public string Code { get; set; }
        public string AreaName { get; set; }
        public string ParentCode { get; set; }
        public int Layers { get; set; }
    }
}
