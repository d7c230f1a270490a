/*
 * Handles two barcode events of the properties panel for the currently selected control.
 * EditBarcodeOptions shows the options dialog, seeded with the box's current options, and after
 * acceptance gives the box the dialog's options. ApplySavedOptions records the box's saved options
 * and saved position with the undo manager when the option checkbox is checked. Both handlers read
 * selectedControl and pass their undo entries to a single RecordActions call, so they form one
 * step.
 */
#pragma warning disable 1591

using ControlPropertiesTool;
namespace VALBETOR {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Ionic.Zip;
    using global::App.UndoHistory;
    
    
    /// <summary>
    /// ControlProperties
    /// </summary>
    public partial class ControlProperties : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        private void EditBarcodeOptions(object sender, RoutedEventArgs e) {
            VALBETOR.CustomControls.IXControl control = this.selectedControl as VALBETOR.CustomControls.IXControl;
            if (control == null) {
                return;
            }
            ControlPropertiesTool.CustomControls.XBarcodeBox barcodeBox = control as ControlPropertiesTool.CustomControls.XBarcodeBox;
            if (barcodeBox == null) {
                return;
            }
            BarcodeOptions dialog = new BarcodeOptions(barcodeBox.BarcodeOptions);
            // ShowDialog returns a nullable bool; false or null (dialog closed or cancelled) both
            // leave the box untouched.
            bool? result = dialog.ShowDialog();
            if (result != true) {
                return;
            }
            if (dialog.Options == null) {
                return;
            }
            // Undo entries are recorded only when the options differ, holding the ShallowCopy of
            // the old options and the current position, so accepting without a change adds no
            // history step.
            if (!barcodeBox.BarcodeOptions.Equals(dialog.Options)) {
                List<LayoutNode> actions = new List<LayoutNode>();
                actions.Add(new LayoutNode(this.selectedControl, PageSetup.GetTypeOf<object>(this.selectedControl, 215, 236), ExportTo.GetResourceString(null, typeof(TextEdit.TextEditOptions), 5, 1863427940), barcodeBox.BarcodeOptions.ShallowCopy(), false));
                actions.Add(new LayoutNode(this.selectedControl, PageSetup.GetTypeOf<object>(this.selectedControl, 658, 681), ExportTo.GetResourceString(null, typeof(ControlPropertiesTool.Utils.XmlConverter), 6, 1863426759), control.Position, false));
                UndoManager.RecordActions(actions.ToArray());
            }
            // Runs whether or not the options changed, and stores the ShallowCopy of the dialog's
            // options rather than the dialog's own object.
            barcodeBox.BarcodeOptions = dialog.Options.ShallowCopy();
        }

        private void ApplySavedOptions(object sender, RoutedEventArgs e) {
            // IsChecked is a nullable bool, so both unchecked and indeterminate exit here.
            if (this.OptionCheck01.IsChecked != true) {
                return;
            }
            ControlPropertiesTool.CustomControls.XBarcodeBox barcodeBox = this.selectedControl as ControlPropertiesTool.CustomControls.XBarcodeBox;
            if (barcodeBox == null) {
                return;
            }
            List<LayoutNode> actions = new List<LayoutNode>();
            actions.Add(new LayoutNode(this.selectedControl, PageSetup.GetTypeOf<object>(this.selectedControl, 406, 429), ExportTo.GetResourceString(null, typeof(VALBETOR.Utils.PositioningInfo), 6, 1863427943), barcodeBox.SavedOptions.ShallowCopy(), false));
            actions.Add(new LayoutNode(this.selectedControl, PageSetup.GetTypeOf<object>(this.selectedControl, 878, 853), ExportTo.GetResourceString(null, typeof(AlignFlagsExt), 3, 1863426754), (this.selectedControl as VALBETOR.CustomControls.IXControl).SavedPosition, false));
            UndoManager.RecordActions(actions.ToArray());
        }
    }
}

#pragma warning restore 1591
