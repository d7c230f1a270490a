/*
 * Shows or hides rows of the ColumnGrid layout using a per-row flag array picked by element kind,
 * fills ComboBoxFontFamily with barcode types, and switches a fixed group of editing controls on
 * or off together. A row is hidden by setting its height to zero and shown again by copying its
 * stored height from columnSizes.LengthValues, so that array needs an entry for every row index a
 * flag array can reach. The methods are parts of the partial ControlProperties class and share its
 * flag arrays and named controls.
 */
using System.Collections.Generic;
using VALBETOR.CustomControls;
using VALBETOR.Utils;
using System.Windows;
using System.Windows.Controls;
using ControlPropertiesTool.Utils;

namespace VALBETOR
{

    /// <summary>
    /// Interaction logic for ControlProperties.xaml
    /// </summary>
    public partial class ControlProperties : UserControl
    {
        /// <summary>
        /// Picks one flag array by rowType and makes row i visible only when that flag is true and
        /// IsColumnEnabled(i) agrees. Rows past the end of the chosen array keep their current
        /// height.
        /// </summary>
        private void ApplyRowLayout(ControlPropertiesType rowType)
        {
            // A zero height is what marks a row as hidden, so every show or hide decision compares
            // against this value.
            var zeroHeight = new GridLength(0);
            // With fewer than 34 row definitions nothing is changed, because the loops below index
            // rows up to 33.
            if (ColumnGrid.RowDefinitions.Count < 34)
                return;

            // The enum's default value selects enabledFlags2.
            if (rowType == default(ControlPropertiesType))
            {
                // A flag array longer than 34 would index past the rows the guard above checked,
                // so the whole layout update is skipped and no row changes.
                if (enabledFlags2.Length > 34)
                    return;

                // Example: flags [true, false, true] with IsColumnEnabled true for all three shows
                // rows 0 and 2 at their stored heights, sets row 1 to zero, and leaves rows 3 to
                // 33 as they were.
                for (var i = 0; i < enabledFlags2.Length; i++)
                {
                    if (enabledFlags2[i] && IsColumnEnabled(i))
                    {
                        // The stored height is copied back only when the row is currently hidden,
                        // so a row that is already visible keeps whatever height it has now.
                        if (ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                            ColumnGrid.RowDefinitions[i].Height = columnSizes.LengthValues[i];
                    }
                    else if (!ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                        ColumnGrid.RowDefinitions[i].Height = zeroHeight;
                }
                return;
            }

            if (rowType == ControlPropertiesType.Text)
            {
                if (changedFlags.Length > 34)
                    return;

                for (var i = 0; i < changedFlags.Length; i++)
                {
                    if (changedFlags[i] && IsColumnEnabled(i))
                    {
                        if (ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                            ColumnGrid.RowDefinitions[i].Height = columnSizes.LengthValues[i];
                    }
                    else if (!ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                        ColumnGrid.RowDefinitions[i].Height = zeroHeight;
                }
                return;
            }

            if (rowType == ControlPropertiesType.Barcode)
            {
                if (columnHiddenFlags.Length > 34)
                    return;

                for (var i = 0; i < columnHiddenFlags.Length; i++)
                {
                    if (columnHiddenFlags[i] && IsColumnEnabled(i))
                    {
                        if (ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                            ColumnGrid.RowDefinitions[i].Height = columnSizes.LengthValues[i];
                    }
                    else if (!ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                        ColumnGrid.RowDefinitions[i].Height = zeroHeight;
                }
                return;
            }

            if (rowType == ControlPropertiesType.Rectangle)
            {
                if (_visibleFlags.Length > 34)
                    return;

                for (var i = 0; i < _visibleFlags.Length; i++)
                {
                    if (_visibleFlags[i] && IsColumnEnabled(i))
                    {
                        if (ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                            ColumnGrid.RowDefinitions[i].Height = columnSizes.LengthValues[i];
                    }
                    else if (!ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                        ColumnGrid.RowDefinitions[i].Height = zeroHeight;
                }
                return;
            }

            if (rowType == ControlPropertiesType.Ellipse)
            {
                if (enabledFlags.Length > 34)
                    return;

                for (var i = 0; i < enabledFlags.Length; i++)
                {
                    if (enabledFlags[i] && IsColumnEnabled(i))
                    {
                        if (ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                            ColumnGrid.RowDefinitions[i].Height = columnSizes.LengthValues[i];
                    }
                    else if (!ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                        ColumnGrid.RowDefinitions[i].Height = zeroHeight;
                }
                return;
            }

            if (rowType == ControlPropertiesType.Line)
            {
                if (dirtyFlags.Length > 34)
                    return;

                for (var i = 0; i < dirtyFlags.Length; i++)
                {
                    if (dirtyFlags[i] && IsColumnEnabled(i))
                    {
                        if (ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                            ColumnGrid.RowDefinitions[i].Height = columnSizes.LengthValues[i];
                    }
                    else if (!ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                        ColumnGrid.RowDefinitions[i].Height = zeroHeight;
                }
                return;
            }

            // For Grid the flags come from columnSizes.StarFlags instead of a field of this class,
            // but the same show and hide rule applies.
            if (rowType == ControlPropertiesType.Grid)
            {
                if (columnSizes.StarFlags.Length > 34)
                    return;

                for (var i = 0; i < columnSizes.StarFlags.Length; i++)
                {
                    if (columnSizes.StarFlags[i] && IsColumnEnabled(i))
                    {
                        if (ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                            ColumnGrid.RowDefinitions[i].Height = columnSizes.LengthValues[i];
                    }
                    else if (!ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                        ColumnGrid.RowDefinitions[i].Height = zeroHeight;
                }
                return;
            }

            // Any kind not matched above hides nothing and brings back each of the 34 rows that is
            // currently at zero height.
            for (var i = 0; i < 34; i++)
            {
                if (ColumnGrid.RowDefinitions[i].Height.Equals(zeroHeight))
                    ColumnGrid.RowDefinitions[i].Height = columnSizes.LengthValues[i];
            }
        }

        /// <summary>
        /// Appends the barcode types to the font-family combo box, reusing that control as the
        /// barcode-type picker.
        /// </summary>
        private void PopulateBarcodeItems()
        {
            var barcodeTypes = BarcodeObjTypeCreator.CreateList();
            // Items are added without clearing the list first, so a second call would list every
            // barcode type twice.
            foreach (var barcodeType in barcodeTypes as List<BarcodeObjType>)
                ComboBoxFontFamily.Items.Add(barcodeType);
        }

        /// <summary>
        /// Sets the same IsEnabled value on each listed field box and combo box, so these editors
        /// are always switched on or off as one group.
        /// </summary>
        private void SetControlsEnabled(bool enabled)
        {
            FieldBox1.IsEnabled = enabled;
            FieldBox2.IsEnabled = enabled;
            FieldBox3.IsEnabled = enabled;
            FieldBox4.IsEnabled = enabled;
            FieldBox5.IsEnabled = enabled;
            AlignmentCombo.IsEnabled = enabled;
            OptionCombo02.IsEnabled = enabled;
            EditTextBox.IsEnabled = enabled;
            FieldBox7.IsEnabled = enabled;
            FieldBox8.IsEnabled = enabled;
            FieldBox9.IsEnabled = enabled;
        }
    }
}
