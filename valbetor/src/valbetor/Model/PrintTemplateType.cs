namespace valbetor.Model
{
    /// <summary>An export layout offered by OrderPrintedExportFrm.</summary>
    public class PrintTemplateType
    {
        public int ID { get; set; }
        public string TemplateName { get; set; }
    }
}
