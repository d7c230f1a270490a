using System.Drawing;
using System.IO;
using Custom.PowerToolApi;
using Xunit;

public class CustomXmlPrinterTests
{
    private static readonly string Data = Path.Combine(Path.GetDirectoryName(typeof(CustomXmlPrinterTests).Assembly.Location), "data");
    private static readonly string Template = Path.Combine(Data, "label.xml");

    [Fact]
    public void OpeningATemplateNeedsAnExistingFile()
    {
        using (var printer = new CustomXmlPrinter())
        {
            Assert.Equal(CustomXmlPrintResult.CXPR_FILE_NOT_FOUND, printer.SetXmlFileName(Path.Combine(Data, "missing.xml")));
            Assert.Equal(CustomXmlPrintResult.CXPR_NO_XML_FILE, printer.SetXmlObjectTag("Text1.text", "x"));
            Assert.Equal(CustomXmlPrintResult.CXPR_OK, printer.SetXmlFileName(Template));
        }
    }

    [Fact]
    public void PreviewRendersTheCanvasWithTheTagsApplied()
    {
        using (var printer = new CustomXmlPrinter())
        {
            printer.SetXmlFileName(Template);
            Assert.Equal(CustomXmlPrintResult.CXPR_OK, printer.PreviewXml(out string plain));
            Assert.Equal(CustomXmlPrintResult.CXPR_OK, printer.SetXmlObjectTag("Canvas1.width", "300"));
            Assert.Equal(CustomXmlPrintResult.CXPR_OK, printer.PreviewXml(out string tagged));
            using (var image = new Bitmap(plain)) Assert.Equal(new Size(400, 200), image.Size);
            using (var image = new Bitmap(tagged)) Assert.Equal(new Size(300, 200), image.Size);
            File.Delete(plain);
            File.Delete(tagged);
        }
    }

    [Fact]
    public void ATagIsReadBackUntilAnotherTemplateIsOpened()
    {
        using (var printer = new CustomXmlPrinter())
        {
            Assert.Equal(CustomXmlPrintResult.CXPR_NO_XML_FILE, printer.GetXmlObjectTag("Canvas1.width", out string none));
            printer.SetXmlFileName(Template);
            printer.SetXmlObjectTag("Canvas1.width", "300");
            Assert.Equal(CustomXmlPrintResult.CXPR_OK, printer.GetXmlObjectTag("Canvas1.width", out string width));
            Assert.Equal("300", width);
            printer.SetXmlFileName(Template);
            Assert.Equal(CustomXmlPrintResult.CXPR_TAG_NOT_SET, printer.GetXmlObjectTag("Canvas1.width", out width));
        }
    }

    [Fact]
    public void ParamFileGivesItsTagsAndValues()
    {
        using (var printer = new CustomXmlPrinter())
        {
            printer.SetXmlFileName(Template);
            Assert.Equal(CustomXmlPrintResult.CXPR_OK, printer.GetXmlObjectListFromParamFile(Path.Combine(Data, "label.param.xml"), out CustomDictionaryItem[] items));
            Assert.Equal(new[] { "Text1.text", "Code1.value" }, System.Array.ConvertAll(items, i => i.Tag));
            Assert.Equal(new[] { "World", "987654" }, System.Array.ConvertAll(items, i => i.Value));
            Assert.Equal(CustomXmlPrintResult.CXPR_FILE_NOT_FOUND, printer.GetXmlObjectListFromParamFile(Path.Combine(Data, "none.param.xml"), out items));
        }
    }

    [Fact]
    public void ParsingCheckReportsABrokenTemplate()
    {
        string broken = Path.GetTempFileName();
        File.WriteAllText(broken, "<Canvas name=\"Canvas1\" width=\"10\" height=\"10\"><TextBox name=\"Text1\"></Canvas>");
        using (var printer = new CustomXmlPrinter())
        {
            printer.SetXmlFileName(Template);
            Assert.Equal(CustomXmlPrintResult.CXPR_OK, printer.GetXmlCheckCorrectParsing(out string info));
            printer.SetXmlFileName(broken);
            Assert.Equal(CustomXmlPrintResult.CXPR_PARSING_ERROR, printer.GetXmlCheckCorrectParsing(out info));
            Assert.Contains("Canvas", info);
        }
        File.Delete(broken);
    }

    [Fact]
    public void FontListsComeFromTheRendererAndTheSystem()
    {
        using (var printer = new CustomXmlPrinter())
        {
            Assert.NotNull(printer.GetXmlAvailableFontList());
            Assert.NotNull(printer.GetAvailableSystemFontList());
        }
    }

    [Fact]
    public void PrintingNeedsATemplateAndAnInstalledPrinter()
    {
        using (var printer = new CustomXmlPrinter())
        {
            Assert.Equal(CustomXmlPrintResult.CXPR_NO_XML_FILE, printer.PrintXml(false, false));
            Assert.Equal(CustomXmlPrintResult.CXPR_NO_XML_FILE, printer.PrintXmlFromDialog(false));
            printer.SetXmlFileName(Template);
            Assert.Equal(CustomXmlPrintResult.CXPR_PRINTER_NOT_FOUND, printer.SetPrinterName("no such printer"));
            if (CustomPrint.GetAvailablePrinters().Length == 0)
            {
                Assert.Equal(CustomXmlPrintResult.CXPR_PRINTER_NOT_FOUND, printer.PrintXml(false, true));
                Assert.Equal(CustomXmlPrintResult.CXPR_PRINTER_NOT_FOUND, printer.PrintXmlFromDialog(true));
            }
        }
    }
}
