/*
 * Enables or disables the property editors of this panel to match the kind of element being
 * edited, and sets the caption of the first detail label. SetType records the type on columnSizes
 * and picks the label text from selectedControl and Caption. It then turns the editors on through
 * SetControlsEnabled(true), lets a per-type branch override individual editors, and finally hands
 * the type to ApplyRowLayout. Because the branches only override, any editor a branch does not
 * mention keeps the state SetControlsEnabled left it in.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;
using ControlPropertiesTool;
using VALBETOR.Utils;
namespace VALBETOR
{
	/// <summary>
	/// Interaction logic for ControlProperties.xaml
	/// </summary>
	public partial class ControlProperties : UserControl
	{
		/// <summary>
		/// Changes the enabled state of the controls dedicated to the provided control type.
		/// </summary>
		/// <param name="type">the actual control type</param>
		public void SetType(ControlPropertiesType type)
		{
			// The type is stored on columnSizes before any branching, so the value is already
			// updated when ApplyRowLayout runs at the end, whichever branch was taken.
			columnSizes.PropertiesType = type;
			RowCheck.IsEnabled = false;
			// A Grid selection gets the fixed "Cell Content" label. Any other selection keeps the
			// label's current content unless the Caption check below replaces it.
			if (this.selectedControl is Grid)
			{
				DetailLabel01.Content = "Cell Content";
				
			}
			// The helper compares Caption with the label's current content, converted to text.
			// Because this check runs after the Grid assignment above, a passing check can replace
			// "Cell Content" with Caption.
			if (SimpleHAlignementConverter.EvaluateStringTest(Caption, SimpleVAlignementConverter.ObjectToText(DetailLabel01.Content, 818, 'ͺ'), 'Ƒ', 456))
			{
				DetailLabel01.Content = Caption;
			}
			
			// This is a baseline pass that enables everything SetControlsEnabled covers. The
			// branches below then switch off what does not apply to the type. The Grid branch
			// undoes it again with SetControlsEnabled(false) before re-enabling its own editors.
			SetControlsEnabled(true);	
			if (type == ControlPropertiesType.Text)
			{
				// This branch and the Rectangle/Ellipse branch set identical states except for
				// OptionCombo04, InputTextBox05 and ActionButton01, which are enabled here and
				// disabled there. The checkboxes from RowCheck through FlagCheck03 stay enabled,
				// the text-flag, alignment and barcode checks are disabled, and HiddenCheck stays
				// enabled.
				OptionCombo04.IsEnabled = true;
				InputTextBox05.IsEnabled = true;
				ActionButton01.IsEnabled = true;
				EntryTextBox01.IsEnabled = false;
				EntryTextBox02.IsEnabled = false;
				EntryTextBox03.IsEnabled = false;
				ComboBoxFirst.IsEnabled = false;
				OptionCombo07.IsEnabled = false;
				ComboBoxSecond.IsEnabled = false;
				ActionButton03.IsEnabled = false;
				ActionButton02.IsEnabled = false;
				EntryTextBox04.IsEnabled = false;
				ActionButton04.IsEnabled = false;
				OptionCheck02.IsEnabled = false;
				FieldBox13.IsEnabled = false;
				ComboBoxFontFamily.IsEnabled = false;
				OptionCombo09.IsEnabled = false;
				NoteTextBox06.IsEnabled = false;
				NoteTextBox07.IsEnabled = false;
				ActionButton06.IsEnabled = false;
				ActionButton05.IsEnabled = false;
				ActionButton07.IsEnabled = false;
				RowCheck.IsEnabled = true;
				ColumnCheck.IsEnabled = true;
				OptionCheck05.IsEnabled = true;
				ColumnSpanCheck.IsEnabled = true;
				HorizontalAnchorCheck.IsEnabled = true;
				OptionCheck08.IsEnabled = true;
				HeightCheck.IsEnabled = true;
				OptionCheck11.IsEnabled = true;
				MarginCheck.IsEnabled = true;
				FlagCheck01.IsEnabled = true;
				AspectCheck.IsEnabled = true;
				FlagCheck03.IsEnabled = true;
				FlagCheck04.IsEnabled = false;
				FlagCheck05.IsEnabled = false;
				FlagCheck06.IsEnabled = false;
				FlagCheck07.IsEnabled = false;
				FlagCheck08.IsEnabled = false;
				FlagCheck09.IsEnabled = false;
				AlignmentFlagsCheck.IsEnabled = false;
				BarcodeValueCheck.IsEnabled = false;
				BarcodeTypeCheck.IsEnabled = false;
				BarcodeTextCheck.IsEnabled = false;
				HiddenCheck.IsEnabled = true;
			}
			else if (type == ControlPropertiesType.Rectangle || type == ControlPropertiesType.Ellipse)
			{
				// Rectangle and Ellipse share one branch. Every text, font, barcode and grid
				// editor is off, and only the placement and size checkboxes, AspectCheck,
				// FlagCheck03 and HiddenCheck remain usable.
				OptionCombo04.IsEnabled = false;
				InputTextBox05.IsEnabled = false;
				ActionButton01.IsEnabled = false;
				EntryTextBox01.IsEnabled = false;
				EntryTextBox02.IsEnabled = false;
				EntryTextBox03.IsEnabled = false;
				ComboBoxFirst.IsEnabled = false;
				OptionCombo07.IsEnabled = false;
				ComboBoxSecond.IsEnabled = false;
				ActionButton03.IsEnabled = false;
				ActionButton02.IsEnabled = false;
				EntryTextBox04.IsEnabled = false;
				ActionButton04.IsEnabled = false;
				OptionCheck02.IsEnabled = false;
				FieldBox13.IsEnabled = false;
				ComboBoxFontFamily.IsEnabled = false;
				OptionCombo09.IsEnabled = false;
				NoteTextBox06.IsEnabled = false;
				NoteTextBox07.IsEnabled = false;
				ActionButton06.IsEnabled = false;
				ActionButton05.IsEnabled = false;
				ActionButton07.IsEnabled = false;
				RowCheck.IsEnabled = true;
				ColumnCheck.IsEnabled = true;
				OptionCheck05.IsEnabled = true;
				ColumnSpanCheck.IsEnabled = true;
				HorizontalAnchorCheck.IsEnabled = true;
				OptionCheck08.IsEnabled = true;
				HeightCheck.IsEnabled = true;
				OptionCheck11.IsEnabled = true;
				MarginCheck.IsEnabled = true;
				FlagCheck01.IsEnabled = true;
				AspectCheck.IsEnabled = true;
				FlagCheck03.IsEnabled = true;
				FlagCheck04.IsEnabled = false;
				FlagCheck05.IsEnabled = false;
				FlagCheck06.IsEnabled = false;
				FlagCheck07.IsEnabled = false;
				FlagCheck08.IsEnabled = false;
				FlagCheck09.IsEnabled = false;
				AlignmentFlagsCheck.IsEnabled = false;
				BarcodeValueCheck.IsEnabled = false;
				BarcodeTypeCheck.IsEnabled = false;
				BarcodeTextCheck.IsEnabled = false;
				HiddenCheck.IsEnabled = true;
			}
			else if (type == ControlPropertiesType.Text)
			{
				OptionCombo04.IsEnabled = false;
				InputTextBox05.IsEnabled = false;
				ActionButton01.IsEnabled = false;
				EntryTextBox01.IsEnabled = true;
				EntryTextBox02.IsEnabled = true;
				EntryTextBox03.IsEnabled = true;
				ComboBoxFirst.IsEnabled = true;
				OptionCombo07.IsEnabled = true;
				ComboBoxSecond.IsEnabled = true;
				ActionButton03.IsEnabled = true;
				ActionButton02.IsEnabled = true;
				EntryTextBox04.IsEnabled = true;
				ActionButton04.IsEnabled = true;
				OptionCheck02.IsEnabled = true;
				FieldBox13.IsEnabled = false;
				ComboBoxFontFamily.IsEnabled = false;
				OptionCombo09.IsEnabled = false;
				NoteTextBox06.IsEnabled = false;
				NoteTextBox07.IsEnabled = false;
				ActionButton06.IsEnabled = false;
				ActionButton05.IsEnabled = false;
				ActionButton07.IsEnabled = false;
				RowCheck.IsEnabled = true;
				ColumnCheck.IsEnabled = true;
				OptionCheck05.IsEnabled = true;
				ColumnSpanCheck.IsEnabled = true;
				HorizontalAnchorCheck.IsEnabled = true;
				OptionCheck08.IsEnabled = true;
				HeightCheck.IsEnabled = true;
				OptionCheck11.IsEnabled = true;
				MarginCheck.IsEnabled = true;
				FlagCheck01.IsEnabled = true;
				AspectCheck.IsEnabled = false;
				FlagCheck03.IsEnabled = false;
				FlagCheck04.IsEnabled = true;
				FlagCheck05.IsEnabled = true;
				FlagCheck06.IsEnabled = true;
				FlagCheck07.IsEnabled = true;
				FlagCheck08.IsEnabled = true;
				FlagCheck09.IsEnabled = true;
				AlignmentFlagsCheck.IsEnabled = true;
				BarcodeValueCheck.IsEnabled = false;
				BarcodeTypeCheck.IsEnabled = false;
				BarcodeTextCheck.IsEnabled = false;
				HiddenCheck.IsEnabled = true;
			}
			else if (type == ControlPropertiesType.Barcode)
			{
				// For a barcode, FieldBox13, ComboBoxFontFamily and OptionCombo09 are the only
				// editors enabled in the upper group. The three barcode checks are enabled as
				// well, while AspectCheck and FlagCheck03 are disabled, unlike in the shape
				// branch.
				OptionCombo04.IsEnabled = false;
				InputTextBox05.IsEnabled = false;
				ActionButton01.IsEnabled = false;
				EntryTextBox01.IsEnabled = false;
				EntryTextBox02.IsEnabled = false;
				EntryTextBox03.IsEnabled = false;
				ComboBoxFirst.IsEnabled = false;
				OptionCombo07.IsEnabled = false;
				ComboBoxSecond.IsEnabled = false;
				ActionButton03.IsEnabled = false;
				ActionButton02.IsEnabled = false;
				OptionCheck02.IsEnabled = false;
				EntryTextBox04.IsEnabled = false;
				ActionButton04.IsEnabled = false;
				FieldBox13.IsEnabled = true;
				ComboBoxFontFamily.IsEnabled = true;
				OptionCombo09.IsEnabled = true;
				NoteTextBox06.IsEnabled = false;
				NoteTextBox07.IsEnabled = false;
				ActionButton06.IsEnabled = false;
				ActionButton05.IsEnabled = false;
				ActionButton07.IsEnabled = false;
				RowCheck.IsEnabled = true;
				ColumnCheck.IsEnabled = true;
				OptionCheck05.IsEnabled = true;
				ColumnSpanCheck.IsEnabled = true;
				HorizontalAnchorCheck.IsEnabled = true;
				OptionCheck08.IsEnabled = true;
				HeightCheck.IsEnabled = true;
				OptionCheck11.IsEnabled = true;
				MarginCheck.IsEnabled = true;
				FlagCheck01.IsEnabled = true;
				AspectCheck.IsEnabled = false;
				FlagCheck03.IsEnabled = false;
				FlagCheck04.IsEnabled = false;
				FlagCheck05.IsEnabled = false;
				FlagCheck06.IsEnabled = false;
				FlagCheck07.IsEnabled = false;
				FlagCheck08.IsEnabled = false;
				FlagCheck09.IsEnabled = false;
				AlignmentFlagsCheck.IsEnabled = false;
				BarcodeValueCheck.IsEnabled = true;
				BarcodeTypeCheck.IsEnabled = true;
				BarcodeTextCheck.IsEnabled = true;
				HiddenCheck.IsEnabled = true;
			}
			else if (type == ControlPropertiesType.Grid)
			{
				// Starting from SetControlsEnabled(false) resets the baseline from the top of the
				// method. As a result, only the editors explicitly set to true in this branch end
				// up usable, such as NoteTextBox06, NoteTextBox07, ActionButton05 to
				// ActionButton07, FieldBox7 and EditTextBox.
				SetControlsEnabled(false);
				OptionCombo04.IsEnabled = false;
				InputTextBox05.IsEnabled = false;
				ActionButton01.IsEnabled = false;
				EntryTextBox01.IsEnabled = false;
				EntryTextBox02.IsEnabled = false;
				EntryTextBox03.IsEnabled = false;
				ComboBoxFirst.IsEnabled = false;
				OptionCombo07.IsEnabled = false;
				ComboBoxSecond.IsEnabled = false;
				ActionButton03.IsEnabled = false;
				ActionButton02.IsEnabled = false;
				OptionCheck02.IsEnabled = false;
				EntryTextBox04.IsEnabled = false;
				ActionButton04.IsEnabled = false;
				FieldBox13.IsEnabled = false;
				ComboBoxFontFamily.IsEnabled = false;
				OptionCombo09.IsEnabled = false;
				NoteTextBox06.IsEnabled = true;
				NoteTextBox07.IsEnabled = true;
				ActionButton06.IsEnabled = true;
				ActionButton05.IsEnabled = true;
				// FieldBox1, FieldBox7 and EditTextBox are set only in this branch. For every
				// other type they keep the state produced by SetControlsEnabled(true).
				FieldBox1.IsEnabled = false;
				ActionButton07.IsEnabled = true;
				FieldBox7.IsEnabled = true;
				EditTextBox.IsEnabled = true;
				OptionCheck02.IsEnabled = true;
				
				// In WPF a Height of NaN means the height is not fixed, so such a grid gets
				// OptionCheck02 ticked. Only the true case is written. For a grid with a numeric
				// Height, the check keeps whatever state it already had.
				if (this.selectedControl is Grid)
				{
					Grid g = this.selectedControl as Grid;
					if (double.IsNaN(g.Height))
					{
						OptionCheck02.IsChecked = true;
					}
				}
				
				// A grid has no row, column, span, anchor or margin placement here. Of this
				// checkbox group only HeightCheck and OptionCheck11 stay enabled, and this is the
				// only branch that also disables HiddenCheck.
				RowCheck.IsEnabled = false;
				ColumnCheck.IsEnabled = false;
				OptionCheck05.IsEnabled = false;
				ColumnSpanCheck.IsEnabled = false;
				HorizontalAnchorCheck.IsEnabled = false;
				OptionCheck08.IsEnabled = false;
				HeightCheck.IsEnabled = true;
				OptionCheck11.IsEnabled = true;
				MarginCheck.IsEnabled = false;
				FlagCheck01.IsEnabled = false;
				AspectCheck.IsEnabled = false;
				FlagCheck03.IsEnabled = false;
				FlagCheck04.IsEnabled = false;
				FlagCheck05.IsEnabled = false;
				FlagCheck06.IsEnabled = false;
				FlagCheck07.IsEnabled = false;
				FlagCheck08.IsEnabled = false;
				FlagCheck09.IsEnabled = false;
				AlignmentFlagsCheck.IsEnabled = false;
				BarcodeValueCheck.IsEnabled = false;
				BarcodeTypeCheck.IsEnabled = false;
				BarcodeTextCheck.IsEnabled = false;
				HiddenCheck.IsEnabled = false;
			}
			else
			{
				// Any type not matched above, for example a value added to ControlPropertiesType
				// later, falls through to this branch and gets every listed editor and checkbox
				// enabled.
				OptionCombo04.IsEnabled = true;
				InputTextBox05.IsEnabled = true;
				ActionButton01.IsEnabled = true;
				EntryTextBox01.IsEnabled = true;
				EntryTextBox02.IsEnabled = true;
				EntryTextBox03.IsEnabled = true;
				ComboBoxFirst.IsEnabled = true;
				OptionCombo07.IsEnabled = true;
				ComboBoxSecond.IsEnabled = true;
				ActionButton03.IsEnabled = true;
				ActionButton02.IsEnabled = true;
				EntryTextBox04.IsEnabled = true;
				ActionButton04.IsEnabled = true;
				OptionCheck02.IsEnabled = true;
				FieldBox13.IsEnabled = true;
				ComboBoxFontFamily.IsEnabled = true;
				OptionCombo09.IsEnabled = true;
				NoteTextBox06.IsEnabled = true;
				NoteTextBox07.IsEnabled = true;
				ActionButton06.IsEnabled = true;
				ActionButton05.IsEnabled = true;
				ActionButton07.IsEnabled = true;
				RowCheck.IsEnabled = true;
				ColumnCheck.IsEnabled = true;
				OptionCheck05.IsEnabled = true;
				ColumnSpanCheck.IsEnabled = true;
				HorizontalAnchorCheck.IsEnabled = true;
				OptionCheck08.IsEnabled = true;
				HeightCheck.IsEnabled = true;
				OptionCheck11.IsEnabled = true;
				MarginCheck.IsEnabled = true;
				FlagCheck01.IsEnabled = true;
				AspectCheck.IsEnabled = true;
				FlagCheck03.IsEnabled = true;
				FlagCheck04.IsEnabled = true;
				FlagCheck05.IsEnabled = true;
				FlagCheck06.IsEnabled = true;
				FlagCheck07.IsEnabled = true;
				FlagCheck08.IsEnabled = true;
				FlagCheck09.IsEnabled = true;
				AlignmentFlagsCheck.IsEnabled = true;
				BarcodeValueCheck.IsEnabled = true;
				BarcodeTypeCheck.IsEnabled = true;
				BarcodeTextCheck.IsEnabled = true;
				HiddenCheck.IsEnabled = true;
			}
			
			// ApplyRowLayout runs last on every path, after all enabled states are final, and
			// receives the same type that was stored on columnSizes at the start.
			ApplyRowLayout(type);
		}
	}
}
