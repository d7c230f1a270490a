namespace valbetor.Model
{
    /// <summary>The title text (the large routing text on a label) printed for one province, city and district.</summary>
    public class PrintRegionInfo
    {
        public int Id { get; set; }
        public string TitleName { get; set; }
        public string Prov { get; set; }
        public string City { get; set; }
        public string District { get; set; }
    }
}
