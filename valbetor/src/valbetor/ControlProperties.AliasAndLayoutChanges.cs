/*
 * Edits the selected control's layout settings in response to changes made in the property panel.
 * Alias check boxes set one boolean flag on the selected control's XAlias, or for a grid on the
 * resolved canvas's XGridAlias. An undo record is written before each flag changes. The layout
 * handler records the position change as a pair of undo nodes, then adjusts the control's margin
 * to match the chosen alignment. Both handlers read the shared selectedControl field, so the
 * selection must be set before any of these events fire.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using App.UndoHistory;
using VALBETOR.CustomControls;
using VALBETOR.Utils;
using ControlPropertiesTool;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;

namespace VALBETOR
{
public partial class ControlProperties 
{

#region Global methods for all controls

	/// <summary>
	/// Only rebuilds the column list through RefreshColumnList; no focus state is touched here.
	/// </summary>
	public void RemoveGlobalFocus()
	{
		RefreshColumnList();
	}

	/// <summary>
	/// Shared handler for every alias check box; the sender identifies which alias flag to set.
	/// </summary>
	private void OnAliasCheckChanged(object sender, RoutedEventArgs e)
	{
		// Controls implementing IXControl carry their own XAlias, while grids are handled further
		// down through a resolved canvas; other selections are ignored.
		if (selectedControl is IXControl)
		{
			// The undo record is taken before the flag changes, so undo restores the prior state.
			UndoManager.RecordChange(selectedControl, PageSetup.GetTypeOf<object>(selectedControl, 1004, 983), ExportTo.GetResourceString(null, typeof(About), 3, 1863427564));
			// Each flag is set from IsChecked == true, so an unchecked or indeterminate (null) box
			// gives false.
			if (sender == OptionCheck03)
			{
				(selectedControl as IXControl).XAlias.RowAlias = OptionCheck03.IsChecked == true;
			}
			else if (sender == ColumnCheck)
			{
				(selectedControl as IXControl).XAlias.ColumnAlias = ColumnCheck.IsChecked == true;
			}
			else if (sender == OptionCheck05)
			{
				(selectedControl as IXControl).XAlias.RowSpanAlias = OptionCheck05.IsChecked == true;
			}
			else if (sender == ColumnSpanCheck)
			{
				(selectedControl as IXControl).XAlias.ColumnSpanAlias = ColumnSpanCheck.IsChecked == true;
			}
			else if (sender == HorizontalAnchorCheck)
			{
				(selectedControl as IXControl).XAlias.HorizontalAnchorAlias = HorizontalAnchorCheck.IsChecked == true;
			}
			else if (sender == OptionCheck08)
			{
				(selectedControl as IXControl).XAlias.VerticalAnchorAlias = OptionCheck08.IsChecked == true;
			}
			else if (sender == HeightCheck)
			{
				(selectedControl as IXControl).XAlias.HeightAlias = HeightCheck.IsChecked == true;
			}
			else if (sender == OptionCheck11)
			{
				(selectedControl as IXControl).XAlias.WidthAlias = OptionCheck11.IsChecked == true;
			}
			else if (sender == MarginCheck)
			{
				(selectedControl as IXControl).XAlias.MarginAlias = MarginCheck.IsChecked == true;
			}
			else if (sender == FlagCheck01)
			{
				(selectedControl as IXControl).XAlias.RotationAlias = FlagCheck01.IsChecked == true;
			}
			else if (sender == AspectCheck)
			{
				(selectedControl as IXControl).XAlias.AspectAlias = AspectCheck.IsChecked == true;
			}
			else if (sender == FlagCheck03)
			{
				(selectedControl as IXControl).XAlias.SourceAlias = FlagCheck03.IsChecked == true;
			}
			else if (sender == FlagCheck04)
			{
				(selectedControl as IXControl).XAlias.TextAlias = FlagCheck04.IsChecked == true;
			}
			else if (sender == FlagCheck05)
			{
				(selectedControl as IXControl).XAlias.FontNameAlias = FlagCheck05.IsChecked == true;
			}
			else if (sender == FlagCheck06)
			{
				(selectedControl as IXControl).XAlias.FontSizeAlias = FlagCheck06.IsChecked == true;
			}
			else if (sender == FlagCheck07)
			{
				(selectedControl as IXControl).XAlias.FontWeightAlias = FlagCheck07.IsChecked == true;
			}
			else if (sender == FlagCheck08)
			{
				(selectedControl as IXControl).XAlias.FontStyleAlias = FlagCheck08.IsChecked == true;
			}
			else if (sender == FlagCheck09)
			{
				(selectedControl as IXControl).XAlias.FontAntialiasAlias = FlagCheck09.IsChecked == true;
			}
			else if (sender == AlignmentFlagsCheck)
			{
				(selectedControl as IXControl).XAlias.AlignementFlagsAlias = AlignmentFlagsCheck.IsChecked == true;
			}
			else if (sender == BarcodeValueCheck)
			{
				(selectedControl as IXControl).XAlias.BarcodeValueAlias = BarcodeValueCheck.IsChecked == true;
			}
			else if (sender == BarcodeTypeCheck)
			{
				(selectedControl as IXControl).XAlias.BarcodeTypeAlias = BarcodeTypeCheck.IsChecked == true;
			}
			else if (sender == BarcodeTextCheck)
			{
				(selectedControl as IXControl).XAlias.BarcodeTextAlias = BarcodeTextCheck.IsChecked == true;
			}
			else if (sender == LineLengthCheck)
			{
				(selectedControl as IXControl).XAlias.LineLengthAlias = LineLengthCheck.IsChecked == true;
			}
			else if (sender == LineThicknessCheck)
			{
				(selectedControl as IXControl).XAlias.LineThicknessAlias = LineThicknessCheck.IsChecked == true;
			}
			else if (sender == StrokeThicknessCheck)
			{
				(selectedControl as IXControl).XAlias.StrokeThicknessAlias = StrokeThicknessCheck.IsChecked == true;
			}
			else if (sender == LineStyleCheck)
			{
				(selectedControl as IXControl).XAlias.LineStyleAlias = LineStyleCheck.IsChecked == true;
			}
			else if (sender == CornerRadiusCheck)
			{
				(selectedControl as IXControl).XAlias.CornerRadiusAlias = CornerRadiusCheck.IsChecked == true;
			}
			else if (sender == PrintSettingsCheck)
			{
				(selectedControl as IXControl).XAlias.PrintSettingsAlias = PrintSettingsCheck.IsChecked == true;
			}
			else if (sender == BarcodeOptionsCheck)
			{
				(selectedControl as IXControl).XAlias.BarcodeOptionsAlias = BarcodeOptionsCheck.IsChecked == true;
			}
            else if (sender == HiddenCheck)
            {
                (selectedControl as IXControl).XAlias.HiddenAlias = HiddenCheck.IsChecked == true;
            }
        }
		else if (selectedControl is Grid)
		{
			// Grids only support the height, width and print settings aliases; other check boxes
			// have no effect on a grid.
			if (sender == HeightCheck || sender == OptionCheck11 || sender == PrintSettingsCheck)
			{
				Grid g = (selectedControl as Grid);
				// ResolveFrameworkElement takes the grid by ref, and its result decides which
				// element receives the alias change.
				FrameworkElement f = GridLayoutHelper.ResolveFrameworkElement(ref g) as FrameworkElement;
				if (f == null)
				{
					// If no element resolves, the handler exits before recording any undo entry.
					return;
				}
				// The undo entry targets the resolved element, not the grid itself.
				UndoManager.RecordChange(f, PageSetup.GetTypeOf<object>(f, 62, 5), ExportTo.GetResourceString(null, typeof(PrintSettingsForm), 8, 1863427472));
				// The resolved element is used as a Canvas, because the grid alias flags live on
				// its XGridAlias.
				var p = f as Canvas;
				if (sender == HeightCheck)
				{
					p.XGridAlias.HeightAlias = HeightCheck.IsChecked == true;
				}
				else if (sender == OptionCheck11)
				{
					p.XGridAlias.WidthAlias = OptionCheck11.IsChecked == true;
				}
				else if (sender == PrintSettingsCheck)
				{
					p.XGridAlias.PrintSettingsAlias = PrintSettingsCheck.IsChecked == true;
				}
			}
		}
	}

	/// <summary>
	/// First records an undo pair for the position change, then fixes the margin for the chosen
	/// alignment. Both steps run in the same call, so the undo pair is stored before the margin is
	/// edited.
	/// </summary>
	private void OnLayoutSelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		if (selectedControl is IXControl)
		{
			if (sender is ComboBox)
			{
				// Work is done only when GetDropDownOpenState returns true for the sending combo
				// box.
				if (GetDropDownOpenState<ComboBox>(sender as ComboBox, 811, 888))
				{
					List<LayoutNode> actions = new List<LayoutNode>();
					// The before node comes from BuildPositionRecord for this selection change.
					LayoutNode before = BuildPositionRecord(sender, e, XmlCustomConst.DecodeString(null, 1034389867, 2)) as LayoutNode;
					SimpleHAlignementConverter converter = new SimpleHAlignementConverter();
					// ConvertBack turns the recorded value from the combo box form back into the
					// stored alignment form, so it matches the after node's value.
					before.Value = converter.ConvertBack(before.Value, null, null, null);
					actions.Add(before);
					// The after node holds the control's current Position, with false as its last
					// argument.
					LayoutNode after = new LayoutNode(selectedControl, PageSetup.GetTypeOf<object>(selectedControl, 494, 469), ExportTo.GetResourceString(null, typeof(BARCODE_INPUT_MODE_LIST), 0, 1863426753), (selectedControl as IXControl).Position, false);
					actions.Add(after);
					if (actions.Count > 0)
					{
						// Both nodes go into UndoManager together, so a single undo reverts the
						// whole alignment change.
						UndoManager.RecordActions(actions.ToArray());
					}
				}
			}
		}

		// The margin step is gated on the drop-down state of AlignmentCombo, whichever combo box
		// raised the event.
		if (selectedControl is IXControl)
		{
			if (GetDropDownOpenState<ComboBox>(AlignmentCombo, 276, 327))
			{
				FrameworkElement b = (selectedControl as FrameworkElement);
				// Index 2 clears the left and right sides and keeps the other two, e.g.
				// (10,5,20,8) becomes (0,5,0,8) if the helpers return the top and bottom values.
				if (AliasName.GetSelectedIndex<Selector>(AlignmentCombo, 278, 'ċ') == 2)
				{
					Thickness margin = BarcodeObjTypeCreator.GetElementMargin<FrameworkElement>(b, 'Ŀ', 359);
					double top = CustomPrintDialog.GetThicknessSide(ref margin, 812, 841);
					Thickness bottomMargin = BarcodeObjTypeCreator.GetElementMargin<FrameworkElement>(b, 'ΰ', 1000);
					// The bottom side is read through PropertyModel.GetThicknessBottom from a
					// second margin read.
					Thickness m = new Thickness(0, top, 0, PropertyModel.GetThicknessBottom(ref bottomMargin, 'ĥ', 355));
					ImageViewer.SetMargin<FrameworkElement>(b, m, 971, 'ι');
				}
				else if (AliasName.GetSelectedIndex<Selector>(AlignmentCombo, 180, '©') == 1)
				{
					Thickness margin = BarcodeObjTypeCreator.GetElementMargin<FrameworkElement>(b, '\u000E', 86);
					// Index 1 clears only the right side, e.g. (10,5,20,8) becomes (10,5,0,8),
					// taking the left value from GetThicknessSide.
					double left = CustomPrintDialog.GetThicknessSide(ref margin, 536, 636);
					Thickness topMargin = BarcodeObjTypeCreator.GetElementMargin<FrameworkElement>(b, '˪', 690);
					Thickness m = new Thickness(left,
						topMargin.Top,
						0,
						b.Margin.Bottom);
					// The bottom comes straight from b.Margin, so it is unchanged by this branch.
					b.Margin = m;
				}
				else if (AlignmentCombo.SelectedIndex == 0)
				{
					// Index 0 clears only the left side, e.g. (10,5,20,8) becomes (0,5,20,8).
					Thickness m = new Thickness(0, b.Margin.Top, b.Margin.Right, b.Margin.Bottom);
					b.Margin = m;
				}
			}
		}
	}

#endregion
}
}
