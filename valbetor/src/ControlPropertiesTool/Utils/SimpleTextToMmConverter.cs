// ----------------------------------------------------------------------------
// Converteur pour changer d'unité de grandeur pour chnager la taille des lignes
// de codes bar dans l'aperçu dans la grille (de pixel à Mm 
// ----------------------------------------------------------------------------

using System;
using System.Windows.Data;
using System.Globalization;
using ControlPropertiesTool.CustomControls;
using VALBETOR;

namespace ControlPropertiesTool.Utils
{
    [ValueConversion(typeof(string), typeof(string))]
    public class SimpleTextToMmConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            string converted = default(string);
            // A non-string value makes this cast throw outside the try, so the binding must supply
            // a string.
            string text = (string) value;

            try {
                // Non-numeric, empty or overflowing text, and a null value, all throw here and end
                // as null, so the cell shows empty.
                int sValue = int.Parse(text);
                // 25.4 is millimetres per inch, so pixels / dpi gives inches and the product gives
                // mm; at 96 dpi, 96 pixels give 25.4.
                double dRes = (double)sValue * 25.4 / Canvas.CURRENT_DPI;
                converted = dRes.ToString(XmlCustomConst.DecodeString(null, 1034389653, 8),
                        new CultureInfo(XmlCustomConst.DecodeString(null, 1034390864, 2)))
                    + ExportTo.GetResourceString(null, typeof(global::App.UndoHistory.ColorDecimalConverter.PackedLayout), 1, 1863427492);
            }
            catch (Exception) {
                converted = null;
            }
            return converted as string;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // One-way only: edits typed in millimetres are never written back.
            return null;
        }

        /// <summary>
        /// STAND-IN for the obfuscator's hidden-string decoder behind this name: it decodes nothing
        /// and returns an opaque token made from its keys, never the plain string.
        /// </summary>
        internal static string DecodeString(object owner, int length, int key) => HiddenString.Token(key, length);
    }
}
