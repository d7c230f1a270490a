namespace Custom.PowerToolApi.Communication
{
    /// <summary>
    /// How a printer is connected, as PrinterScanner resolves it.
    /// </summary>
    public enum PrinterCommType
    {
        UNKNOWN,
        USB,
        SERIAL,
        ETHERNET
    }
}
