/*
 * Builds a fixed catalogue of BarcodeObjType entries, each pairing an integer code with a string
 * returned by one of four lookup helpers, and also offers two small generic property accessors and
 * a brush holder. A static constructor calls SimpleHAlignementConverter.InitializeResources once,
 * before any static member of the class is first used, so that call has always happened before
 * CreateList runs its lookups. CreateList keeps no shared state: each call allocates, fills and
 * returns a new list that belongs to the caller. The accessors each read one property from the
 * object passed in, and BrushSet is a nested data holder with no behavior.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Media;
using ControlPropertiesTool.CustomControls;
using VALBETOR;
using VALBETOR.CustomControls;
using VALBETOR.Utils;

namespace ControlPropertiesTool.Utils
{
    /// <summary>
    /// Creates a list of objects, which can be added to a design
    /// </summary>
    public class BarcodeObjTypeCreator
    {
        /// <summary>
        /// The runtime runs a static constructor at most once per application domain, before the
        /// first access to any static member. Calling CreateList, GetElementMargin or
        /// GetPrinterSettings therefore triggers this first, and the resource setup never repeats
        /// on later calls.
        /// </summary>
        static BarcodeObjTypeCreator()
        {
            // If this call throws, the runtime wraps the exception in a
            // TypeInitializationException. Every later use of the class in the same application
            // domain then fails with that exception, so CreateList could not be used at all.
            SimpleHAlignementConverter.InitializeResources();
        }

        /// <summary>
        /// Creats the list
        /// </summary>
        /// <returns>the list</returns>
        public static List<BarcodeObjType> CreateList()
        {
            // A new list is built on every call, and nothing is cached between calls. The caller
            // may add, remove or reorder entries without affecting what later calls return, but
            // each call repeats all of the string lookups below.
            List<BarcodeObjType> objTypeList = new List<BarcodeObjType>();

            // Entries are added in strictly ascending code order, each code appears only once, and
            // the list ends with 82 entries. The codes skip values such as 5, 10 to 12 and 113 to
            // 127, so a code cannot be used as a list index. For example, code 13 sits at position
            // 8, not 13. Each lookup's arguments are passed through unchanged, and the entry
            // stores whatever string the helper returns. If any lookup throws, the exception
            // leaves this method and no partial list is returned.
            objTypeList.Add(new BarcodeObjType(1, XmlCustomWriter.LookupString(null, 1181187005, 1)));
            objTypeList.Add(new BarcodeObjType(2, XmlCustomConst.DecodeString(null, 1034390188, 6)));
            objTypeList.Add(new BarcodeObjType(3, ExportTo.GetResourceString(null, typeof(LineResizingAdorner), 2, 1863427417)));
            objTypeList.Add(new BarcodeObjType(4, SimpleTextToMmConverter.DecodeString(null, 4, 571030869)));
            objTypeList.Add(new BarcodeObjType(6, XmlCustomWriter.LookupString(null, 1181186976, 6)));
            objTypeList.Add(new BarcodeObjType(7, XmlCustomConst.DecodeString(null, 1034390169, 3)));
            objTypeList.Add(new BarcodeObjType(8, ExportTo.GetResourceString(null, typeof(AntialiasType), 0, 1863427429)));
            objTypeList.Add(new BarcodeObjType(9, XmlCustomWriter.LookupString(null, 1181186990, 5)));
            objTypeList.Add(new BarcodeObjType(13, ExportTo.GetResourceString(null, typeof(CanvasInfo), 4, 1863427355)));
            objTypeList.Add(new BarcodeObjType(16, XmlCustomWriter.LookupString(null, 1181186945, 7)));
            objTypeList.Add(new BarcodeObjType(18, ExportTo.GetResourceString(null, typeof(MyRowDefinition), 4, 1863427345)));
            objTypeList.Add(new BarcodeObjType(20, XmlCustomWriter.LookupString(null, 1181186959, 7)));
            objTypeList.Add(new BarcodeObjType(21, ExportTo.GetResourceString(null, typeof(BARCODE_SYMBOL_STRUCT), 1, 1863427342)));
            objTypeList.Add(new BarcodeObjType(22, XmlCustomWriter.LookupString(null, 1181187056, 3)));
            objTypeList.Add(new BarcodeObjType(23, ExportTo.GetResourceString(null, typeof(XImage), 8, 1863427378)));
            objTypeList.Add(new BarcodeObjType(24, XmlCustomWriter.LookupString(null, 1181187041, 6)));
            objTypeList.Add(new BarcodeObjType(25, ExportTo.GetResourceString(null, typeof(FontSizeSimpleConverter), 2, 1863427383)));
            objTypeList.Add(new BarcodeObjType(28, XmlCustomWriter.LookupString(null, 1181187053, 4)));
            objTypeList.Add(new BarcodeObjType(29, ExportTo.GetResourceString(null, typeof(RowColumnDefType), 5, 1863427370)));
            objTypeList.Add(new BarcodeObjType(30, XmlCustomWriter.LookupString(null, 1181187025, 8)));
            objTypeList.Add(new BarcodeObjType(31, ExportTo.GetResourceString(null, typeof(ExportTo), 2, 1863428830)));
            objTypeList.Add(new BarcodeObjType(32, XmlCustomWriter.LookupString(null, 1181187017, 2)));
            objTypeList.Add(new BarcodeObjType(34, ExportTo.GetResourceString(null, typeof(XmlProject), 1, 1863428814)));
            objTypeList.Add(new BarcodeObjType(37, XmlCustomWriter.LookupString(null, 1181186878, 5)));
            objTypeList.Add(new BarcodeObjType(40, ExportTo.GetResourceString(null, typeof(XmlConverter), 1, 1863428806)));
            objTypeList.Add(new BarcodeObjType(47, XmlCustomWriter.LookupString(null, 1181186854, 5)));
            objTypeList.Add(new BarcodeObjType(49, ExportTo.GetResourceString(null, typeof(BARCODE_OUTPUT_OPTIONS_LIST), 7, 1863428854)));
            objTypeList.Add(new BarcodeObjType(50, XmlCustomWriter.LookupString(null, 1181186841, 8)));
            objTypeList.Add(new BarcodeObjType(51, ExportTo.GetResourceString(null, typeof(BARCODE_OUTPUT_OPTIONS_LIST), 5, 1863428850)));
            objTypeList.Add(new BarcodeObjType(52, XmlCustomWriter.LookupString(null, 1181186835, 8)));
            // The typeof operands here and on the other GetResourceString calls are only passed as
            // arguments. Which type is given affects only the string this call returns, not the
            // code stored with it.
            objTypeList.Add(new BarcodeObjType(53, ExportTo.GetResourceString(null, typeof(global::App.UndoHistory.ElementCache), 2, 1863428760)));
            objTypeList.Add(new BarcodeObjType(55, XmlCustomWriter.LookupString(null, 1181186819, 2)));
            objTypeList.Add(new BarcodeObjType(56, ExportTo.GetResourceString(null, typeof(DeepSeaObfuscator.ObfuscateAssemblyAttribute), 1, 1863428748)));
            objTypeList.Add(new BarcodeObjType(57, XmlCustomWriter.LookupString(null, 1181186829, 7)));
            objTypeList.Add(new BarcodeObjType(58, ExportTo.GetResourceString(null, typeof(PrintSettings), 3, 1863428799)));
            objTypeList.Add(new BarcodeObjType(60, XmlCustomWriter.LookupString(null, 1181186939, 6)));
            objTypeList.Add(new BarcodeObjType(63, ExportTo.GetResourceString(null, typeof(global::App.UndoHistory.UndoEntry), 2, 1863428788)));
            objTypeList.Add(new BarcodeObjType(66, XmlCustomWriter.LookupString(null, 1181186913, 3)));
            objTypeList.Add(new BarcodeObjType(67, ExportTo.GetResourceString(null, typeof(App), 3, 1863428702)));
            objTypeList.Add(new BarcodeObjType(68, XmlCustomWriter.LookupString(null, 1181186902, 4)));
            objTypeList.Add(new BarcodeObjType(69, ExportTo.GetResourceString(null, typeof(SimpleTextToMmConverter), 7, 1863428685)));
            objTypeList.Add(new BarcodeObjType(70, XmlCustomWriter.LookupString(null, 1181186881, 2)));
            objTypeList.Add(new BarcodeObjType(71, ExportTo.GetResourceString(null, typeof(PrintSettings), 4, 1863428677)));
            objTypeList.Add(new BarcodeObjType(72, XmlCustomWriter.LookupString(null, 1181186226, 6)));
            objTypeList.Add(new BarcodeObjType(75, ExportTo.GetResourceString(null, typeof(PositioningInfo), 3, 1863428732)));
            objTypeList.Add(new BarcodeObjType(76, XmlCustomWriter.LookupString(null, 1181186229, 8)));
            objTypeList.Add(new BarcodeObjType(77, ExportTo.GetResourceString(null, typeof(MainWindow), 2, 1863428714)));
            objTypeList.Add(new BarcodeObjType(79, XmlCustomWriter.LookupString(null, 1181186222, 3)));
            objTypeList.Add(new BarcodeObjType(80, ExportTo.GetResourceString(null, typeof(DeepSeaObfuscator.ObfuscationAttribute), 2, 1863428711)));
            objTypeList.Add(new BarcodeObjType(81, XmlCustomWriter.LookupString(null, 1181186192, 8)));
            objTypeList.Add(new BarcodeObjType(82, ExportTo.GetResourceString(null, typeof(ItemDragDropType), 3, 1863428622)));
            objTypeList.Add(new BarcodeObjType(84, XmlCustomWriter.LookupString(null, 1181186288, 1)));
            objTypeList.Add(new BarcodeObjType(85, ExportTo.GetResourceString(null, typeof(global::App.UndoHistory.UndoState), 7, 1863428609)));
            objTypeList.Add(new BarcodeObjType(86, XmlCustomWriter.LookupString(null, 1181186275, 7)));
            objTypeList.Add(new BarcodeObjType(87, ExportTo.GetResourceString(null, typeof(MyColumnDefinition), 2, 1863428663)));
            objTypeList.Add(new BarcodeObjType(89, XmlCustomWriter.LookupString(null, 1181186280, 1)));
            objTypeList.Add(new BarcodeObjType(90, ExportTo.GetResourceString(null, typeof(global::App.UndoHistory.UndoEntry), 0, 1863428647)));
            objTypeList.Add(new BarcodeObjType(92, XmlCustomWriter.LookupString(null, 1181186260, 6)));
            objTypeList.Add(new BarcodeObjType(93, ExportTo.GetResourceString(null, typeof(About), 4, 1863429078)));
            objTypeList.Add(new BarcodeObjType(97, XmlCustomWriter.LookupString(null, 1181186246, 1)));
            objTypeList.Add(new BarcodeObjType(98, ExportTo.GetResourceString(null, typeof(SimpleTextThicknessToMmConverter), 2, 1863429068)));
            objTypeList.Add(new BarcodeObjType(99, XmlCustomWriter.LookupString(null, 1181186096, 7)));
            objTypeList.Add(new BarcodeObjType(102, ExportTo.GetResourceString(null, typeof(global::App.UndoHistory.ColorDecimalConverter.PackedLayout), 1, 1863429119)));
            objTypeList.Add(new BarcodeObjType(104, XmlCustomWriter.LookupString(null, 1181186085, 3)));
            objTypeList.Add(new BarcodeObjType(106, ExportTo.GetResourceString(null, typeof(CanvasInfo), 6, 1863429095)));
            objTypeList.Add(new BarcodeObjType(108, XmlCustomWriter.LookupString(null, 1181186065, 4)));
            objTypeList.Add(new BarcodeObjType(112, ExportTo.GetResourceString(null, typeof(global::App.UndoHistory.UndoEntry), 2, 1863429021)));
            // Codes 128 to 142 form the only unbroken run in the list, with no gaps. Their strings
            // rotate among the helpers in a repeating order: DecodeString on
            // SimpleTextToMmConverter, then LookupString, then XmlCustomConst.DecodeString, with
            // GetResourceString fourth in three of the four rounds.
            objTypeList.Add(new BarcodeObjType(128, SimpleTextToMmConverter.DecodeString(null, 6, 571030883)));
            objTypeList.Add(new BarcodeObjType(129, XmlCustomWriter.LookupString(null, 1181186050, 2)));
            objTypeList.Add(new BarcodeObjType(130, XmlCustomConst.DecodeString(null, 1034390144, 8)));
            objTypeList.Add(new BarcodeObjType(131, ExportTo.GetResourceString(null, typeof(XImage), 0, 1863428993)));
            objTypeList.Add(new BarcodeObjType(132, SimpleTextToMmConverter.DecodeString(null, 0, 571030907)));
            objTypeList.Add(new BarcodeObjType(133, XmlCustomWriter.LookupString(null, 1181186056, 2)));
            objTypeList.Add(new BarcodeObjType(134, XmlCustomConst.DecodeString(null, 1034390264, 7)));
            objTypeList.Add(new BarcodeObjType(135, ExportTo.GetResourceString(null, typeof(CustomFont), 7, 1863429047)));
            objTypeList.Add(new BarcodeObjType(136, SimpleTextToMmConverter.DecodeString(null, 1, 571030660)));
            objTypeList.Add(new BarcodeObjType(137, XmlCustomWriter.LookupString(null, 1181186144, 5)));
            objTypeList.Add(new BarcodeObjType(138, XmlCustomConst.DecodeString(null, 1034390249, 3)));
            objTypeList.Add(new BarcodeObjType(139, ExportTo.GetResourceString(null, typeof(ItemsManagement), 6, 1863429035)));
            objTypeList.Add(new BarcodeObjType(140, SimpleTextToMmConverter.DecodeString(null, 2, 571030680)));
            objTypeList.Add(new BarcodeObjType(141, XmlCustomWriter.LookupString(null, 1181186141, 0)));
            objTypeList.Add(new BarcodeObjType(142, XmlCustomConst.DecodeString(null, 1034390227, 3)));
            // The returned list is never null. Its count is fixed by the Add calls above, not by
            // any input.
            return objTypeList;
        }

        /// <summary>
        /// Reads the Margin of any FrameworkElement subtype without a cast. Because Thickness is a
        /// struct, the caller receives a copy. Changing the returned value's Left, Top, Right or
        /// Bottom leaves the element unchanged until the copy is assigned back to Margin.
        /// </summary>
        internal static Thickness GetElementMargin<T0>(T0 element, char l, short v) where T0 : FrameworkElement
        {
            // Reading a property through a null element throws NullReferenceException. No null
            // check is made, so the caller must pass a live element.
            return element.Margin;
        }

        /// <summary>
        /// Returns the PrinterSettings of any PrintDocument subtype, with T0 fixing the parameter's
        /// static type so no cast is needed at the call site.
        /// </summary>
        internal static PrinterSettings GetPrinterSettings<T0>(T0 document, char l, short v) where T0 : PrintDocument
        {
            // A null document throws NullReferenceException here, as the accessor does no null
            // check of its own.
            return document.PrinterSettings;
        }

        /// <summary>
        /// Plain data holder with three internal fields and no constructor logic. A new instance
        /// has Index 0 and both brushes null until a caller assigns them.
        /// </summary>
        internal sealed class BrushSet
        {
            /// <summary>
            /// Defaults to 0 when not set. Nothing in this class limits its range, so any int,
            /// including negative values, can be stored.
            /// </summary>
            internal int Index;
            /// <summary>
            /// Holds a reference, not a copy. A SolidColorBrush that is not frozen can still be
            /// changed through any other reference to the same brush.
            /// </summary>
            internal SolidColorBrush PrimaryBrush;
            /// <summary>
            /// Starts null just like PrimaryBrush, and the two fields are independent, so one may
            /// be set while the other stays null.
            /// </summary>
            internal SolidColorBrush SecondaryBrush;
        }
    }
}
