/*
 * Gives ControlProperties a static constructor that prepares the horizontal-alignment converter's
 * resources, plus generic static helpers that each read or write one member of a WPF or printing
 * object, and a small holder class for display settings.
 */
using System.IO;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using VALBETOR.CustomControls;
using Microsoft.Win32;
using Custom.PowerToolApi;
using System.Windows.Media.Effects;
using System.Windows.Documents;
using VALBETOR.Utils;

namespace VALBETOR
{
    /// <summary>
    /// Interaction logic for ControlProperties.xaml
    /// </summary>
    public partial class ControlProperties : UserControl
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// converter's resources are initialized before any code in this class runs.
        /// </summary>
        static ControlProperties()
        {
            SimpleHAlignementConverter.InitializeResources();
        }

        #region Helpers

        internal static Stream ExtractStream<TReader>(TReader reader, short check1, short check2) where TReader : BinaryReader
        {
            return reader.BaseStream;
        }

        internal static void SetStrokeThickness<TShape>(TShape shape, double thickness, int check1, short check2) where TShape : Shape
        {
            shape.StrokeThickness = thickness;
        }

        internal static CustomXmlPrintResult ApplyPageSize<TName, TPrint>(TPrint print, TName pageSizeName, short check1, short check2)
            where TName : class
            where TPrint : CustomPrint
        {
            // The double cast compiles for any reference type TName but succeeds only when
            // pageSizeName is a string or null; any other type throws InvalidCastException.
            return print.SetPageSizeName((string)(object)pageSizeName);
        }

        internal static UIElement GetAdornedElement<TAdorner>(TAdorner adorner, int check1, int check2) where TAdorner : Adorner
        {
            return adorner.AdornedElement;
        }

        internal static void SetLayoutTransform<TTransform, TElement>(TElement element, TTransform transform, int check1, int check2)
            where TTransform : Transform
            where TElement : FrameworkElement
        {
            // Unlike RenderTransform, a LayoutTransform is applied before measure and arrange, so
            // the element's layout slot grows or shrinks with it.
            element.LayoutTransform = transform;
        }

        internal static bool GetDropDownOpenState<TComboBox>(TComboBox comboBox, short check1, short check2) where TComboBox : ComboBox
        {
            return comboBox.IsDropDownOpen;
        }

        #endregion Helpers

        #region Class Variables

        /// <summary>
        /// A new instance starts with zoomLevel 0 and both flags false, because the empty
        /// constructor assigns nothing.
        /// </summary>
        internal sealed class DisplayState
        {
            internal double zoomLevel;
            internal bool isEnabled;
            internal bool isVisible;

            internal DisplayState()
            {
            }
        }

        #endregion Class Variables
    }
}
