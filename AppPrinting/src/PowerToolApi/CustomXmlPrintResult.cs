namespace Custom.PowerToolApi
{
    /// <summary>What a printing API call ended with.</summary>
    public enum CustomXmlPrintResult
    {
        CXPR_OK,
        CXPR_FILE_NOT_FOUND,
        CXPR_NO_XML_FILE,
        CXPR_PARSING_ERROR,
        CXPR_ENGINE_ERROR,
        CXPR_TAG_NOT_SET,
        CXPR_PRINTER_NOT_FOUND,
        CXPR_PRINT_ERROR,
        CXPR_CANCELLED
    }

    public enum CustomPrintMode
    {
        Default,
        DefaultAntiAlias
    }

    public enum Quality
    {
        Draft,
        NonDraft
    }

    public enum CustomPrintOrientation
    {
        Portrait,
        Landscape
    }

    /// <summary>One object tag of a parameter file and its value.</summary>
    public class CustomDictionaryItem
    {
        public string Tag { get; set; }
        public string Value { get; set; }
    }
}
