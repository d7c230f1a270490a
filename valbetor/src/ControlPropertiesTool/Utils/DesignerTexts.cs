// The designer's text and setting tables (resource classes whose .resx files are not in the tree),
// with the members its code reads: file filters, extensions and element names that the label files
// and dialogs need, and readable texts made from the names of the messages.
namespace ControlPropertiesTool.Utils
{
    internal static class EscFunction
    {
        /// <summary>The extension of an exported (zipped) label folder.</summary>
        internal const string ESC_EXTENSION = ".zip";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class Constants
    {
        internal const string BarcodeToGrid = "Name";
        internal const string BarcodeToString = "Name";
        internal const string CannotRemoveDimension = "Cannot remove dimension";
        internal const string DataGetB3 = "Get b3";
        internal const string DataNoDegreeWarning = "No degree warning";
        internal const string DataSlipTooltip = "Slip tooltip";
        internal const string NumberColumn = "Number column";
        internal const string RowDefinitions = "Row definitions";
        internal const string ShowDropDownXY = "Auto";
        internal const string TemplateBrowse = "Template browse";
        internal const string XBarcodeBox = "XBarcodeBox";
        internal const string XEllipse = "XEllipse";
        internal const string XImage = "XImage";
        internal const string XLine = "XLine";
        internal const string XRectangle = "XRectangle";
        internal const string XTextBox = "XTextBox";
        internal const string XmlDrawingCanvas = "Canvas";
        internal const string ccFileVersionCheckMessage = "File version check message";
        internal const string ccFileVersionCheckTitle = "File version check title";
        internal const string messageXmlChangesNotSaved = "Message xml changes not saved";
        internal const string titleXmlChangesNotSaved = "Title xml changes not saved";
        internal const string valbetorHeadingAutoSize = "Betor heading auto size";
        internal const string valbetorHeadingProperties = "Betor heading properties";
        internal const string valbetorSaveFolderName = "CustomXmlEdit";
        internal const string valbetorUndoDelete = "delete";
        internal const string valbetorUndoDragAndCreate = "Children";
        internal const string valbetorXmlFileExt = ".xml";
        internal const string valbetorXmlFileExtProject = ".cpj";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class CustomerMsg
    {
        internal const string FORM_PRINT_PREVIEW_TITLE = "Print preview title";
        internal const string PROJECT_SAVE_ERROR = "Project save error";
        internal const string TEXT_PLEASE_SAVE_YOUR_XML = "Please save your xml";
        internal const string TEXT_PRINT_XML_NOT_SAVED = "Print xml not saved";
        internal const string WARN_XML_HAS_BEEN_UPDATED = "Xml has been updated";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class Strings
    {
        internal const string DesignSubtitle = "Design subtitle";
        internal const string MyHdp = "0.##";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class ResourceMainWindow
    {
        internal const string ChangeLocationOrName = "Change location or name";
        internal const string PleaseChooseANumericalValue = "Please choose anumerical value";
        internal const string Zahl = "Zahl";
        internal const string Zebra = "Zebra";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class XSampleText
    {
        internal const string TEXT_XML_OPEN_ERROR = "Xml open error";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class IOConstants
    {
        internal const string frmSaveExp = "Image files (*.png)|*.png";
        internal const string frmSavePrj = "Project files (*.cpj)|*.cpj";
        internal const string frmSaveXml = "XML files (*.xml)|*.xml";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class Printerlabels
    {
        internal const string TXT_Delete = "Delete";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class CustomUiProvider
    {
        internal const string InputCodeInvalid = "Input code invalid";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class CPJConst
    {
        internal const string sAspect = "Aspect";
        internal const string sColumn = "Column";
        internal const string sColumnSpan = "ColumnSpan";
        internal const string sPosition = "Position";
        internal const string sRotation = "Rotation";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class DataPropInfo
    {
        internal const string ItemSetup = "Item setup";
        internal const string PageSetup = "Page setup";
        internal const string PropInfoBool = "Prop info bool";
        internal const string PropInfoGroup = "Prop info group";
        internal const string PropInfoString = "Prop info string";
        internal const string XmlCustomReader = "Xml custom reader";
    }

    /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
    internal static class Resources
    {
        internal const string NewColor = "#FFB0D8FF";
        internal const string OldColor = "#FFFFFFFF";
        internal const string Open = "Open";
        internal const string OpenXml = "Open xml";
        internal const string PathSeparator = "\\";
        internal const string Project_Files_Zip = "Project files (*.cpj)|*.cpj";
        internal const string ProjectsFolder = "Projects";
        internal const string Question = "Question";
        internal const string Question1 = "Question1";
        internal const string Question2 = "Question2";
        internal const string Question3 = "Question3";
        internal const string Question5 = "Question5";
        internal const string QuestionTitle = "Question title";
        internal const string QuestionTitle1 = "Question title1";
        internal const string QuestionTitle2 = "Question title2";
        internal const string QuestionTitle3 = "Question title3";
        internal const string QuestionTitle5 = "Question title5";
        internal const string WindowTitle = "Label designer - ";
        internal const string Xml_Project_Files = "XML files (*.xml)|*.xml";
    }

    internal static class Lang
    {
        /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
        internal static class Lang1
        {
            internal const string TextDetails = "Details";
            internal const string TextFileNames = "Images (*.bmp;*.png;*.jpg)|*.bmp;*.png;*.jpg";
            internal const string TextInvalidThickness = "Invalid thickness";
            internal const string TextLoadImageError = "Load image error";
            internal const string TextSelectImage = "Select image";
        }
    }

    internal static class BarcodeCommon
    {
        /// <summary>Texts of the designer's windows, by the names its code reads.</summary>
        internal static class Language
        {
            internal const string strMenuDeleteLine = "Menu delete line";
        }
    }
}
