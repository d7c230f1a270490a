	/*
	 * Event handlers for a property panel that turn edits of the selected control into undo
	 * records and move keyboard focus when Return is pressed. The selection handlers pass their
	 * sender and args, plus a key string, to BuildPositionRecord, and record any LayoutNode it
	 * returns through UndoManager.RecordAction. The items handler builds two LayoutNodes and
	 * records them together with RecordActions. The Loaded handlers compare a text box's text with
	 * the current value on the control and call UndoManager.RecordChange only when that comparison
	 * returns true. Every handler reads the shared selectedControl field.
	 */
	using App.UndoHistory;
	using VALBETOR.CustomControls;
	using VALBETOR.Utils;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Shapes;
using ControlPropertiesTool;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;

	namespace VALBETOR
	{
		#region ControlProperties

		public partial class ControlProperties
		{
			#region event handlers

			/// <summary>
			/// A null result from BuildPositionRecord means there is nothing to record, so the
			/// handler returns before reaching the undo manager.
			/// </summary>
			private void OnPrimarySelectionChanged(object sender, SelectionChangedEventArgs e)
			{
				// An `is` test is false for null as well as for controls that are not IXControl,
				// so this one check covers an empty selection too.
				if (!(selectedControl is IXControl))
					return;
				object record = BuildPositionRecord(sender, e, XmlCustomConst.DecodeString(null, 1034391360, 2));
				if (record == null)
					return;
				UndoManager.RecordAction(record as LayoutNode);
			}

			/// <summary>
			/// When the comparison passes, the result depends on the text length: non-empty text is
			/// recorded as a change, while empty text shows a message and puts the control's
			/// BarcodeValue back into the box.
			/// </summary>
			private void OnBarcodeLoaded(object sender, RoutedEventArgs e)
			{
				if (!(selectedControl is IXControl))
					return;
				if (!SimpleHAlignementConverter.EvaluateStringTest<string, string>(PositioningInfo.GetTextBoxText<TextBox>(sender as TextBox, 1019, 'κ'), (selectedControl as XBarcodeBox).BarcodeValue, 'ͥ', 828))
					return;
				// GetTextLength is compared with zero here, so any text with at least one
				// character takes the recording path.
				if (BarcodeOptions.GetTextLength<string>(PositioningInfo.GetTextBoxText<TextBox>(sender as TextBox, 992, 'Ρ'), 471, 437) != 0)
				{
					UndoManager.RecordChange(selectedControl, selectedControl.GetType(), ExportTo.GetResourceString(null, typeof(About), 6, 1863427956));
					return;
				}
				// The message is shown before the text is restored, so the box still holds the
				// empty text while the message is displayed.
				TextEdit.ShowMessageBox<string>(SimpleTextToMmConverter.DecodeString(null, 6, 571030825), 'ː', 647);
				AlignFlagsExt.SetText<TextBox, string>(sender as TextBox, (selectedControl as XBarcodeBox).BarcodeValue, 'ʐ', 656);
			}

			/// <summary>
			/// Only BarcodeObjType items are recorded; a null item or an item of any other type
			/// leaves the undo history as it is.
			/// </summary>
			private void OnItemsSelectionChanged(object sender, SelectionChangedEventArgs e)
			{
				if (!(selectedControl is IXControl))
					return;
				object item = GetSelectedComboItem(sender, e);
				if (item == null)
					return;
				if (!(item is BarcodeObjType))
					return;
				// The new object type and the control's SavedPosition go into the same
				// RecordActions call, one LayoutNode each.
				List<LayoutNode> actions = new List<LayoutNode>();
				actions.Add(new LayoutNode(selectedControl, PageSetup.GetTypeOf<object>(selectedControl, 341, 366), XmlCustomConst.DecodeString(null, 1034389972, 1), (item as BarcodeObjType).Type, false));
				actions.Add(new LayoutNode(selectedControl, PageSetup.GetTypeOf<object>(selectedControl, 287, 292), ExportTo.GetResourceString(null, typeof(XEllipse), 0, 1863426753), (selectedControl as IXControl).SavedPosition, false));
				UndoManager.RecordActions(actions.ToArray());
			}

			/// <summary>
			/// Unlike the primary handler, this one uses a type test, which also rejects a non-null
			/// record that is not a LayoutNode.
			/// </summary>
			private void OnSecondarySelectionChanged(object sender, SelectionChangedEventArgs e)
			{
				if (!(selectedControl is IXControl))
					return;
				object record = BuildPositionRecord(sender, e, XmlCustomConst.DecodeString(null, 1034389955, 4));
				if (!(record is LayoutNode))
					return;
				UndoManager.RecordAction(record as LayoutNode);
			}

			/// <summary>
			/// The control's LineLength is turned into a string so it can be compared with the box
			/// text, for example 120 becomes "120".
			/// </summary>
			private void OnLineLengthLoaded(object sender, RoutedEventArgs e)
			{
				if (!(selectedControl is IXControl))
					return;
				string text = PositioningInfo.GetTextBoxText<TextBox>(sender as TextBox, 422, 'ǧ');
				int length = (selectedControl as XLine).LineLength;
				if (!SimpleHAlignementConverter.EvaluateStringTest<string, string>(text, length.ToString(), 'ϝ', 900))
					return;
				UndoManager.RecordChange(selectedControl, PageSetup.GetTypeOf<object>(selectedControl, 736, 731), ExportTo.GetResourceString(null, typeof(ColorDecimalConverter.PackedLayout), 3, 1863426754));
			}

			/// <summary>
			/// The selectedControl value is cast to XLine with no IXControl check before it, so
			/// this handler reads LineThickness whatever is selected.
			/// </summary>
			private void OnLineThicknessLoaded(object sender, RoutedEventArgs e)
			{
				string text = PositioningInfo.GetTextBoxText<TextBox>(sender as TextBox, 1023, 'ξ');
				int thickness = (selectedControl as XLine).LineThickness;
				if (!SimpleHAlignementConverter.EvaluateStringTest<string, string>(text, thickness.ToString(), 'ϯ', 950))
					return;
				UndoManager.RecordChange(selectedControl, PageSetup.GetTypeOf<object>(selectedControl, 420, 415), XmlCustomConst.DecodeString(null, 1034390705, 8));
			}

			/// <summary>
			/// The stroke thickness is a double, and double.ToString follows the current culture,
			/// so 0.5 becomes "0.5" or "0,5" before the comparison.
			/// </summary>
			private void OnTextThicknessLoaded(object sender, RoutedEventArgs e)
			{
				string text = PositioningInfo.GetTextBoxText<TextBox>(sender as TextBox, 306, 'ų');
				double thickness = SimpleTextThicknessToMmConverter.GetShapeStrokeThickness<Shape>(selectedControl as Shape, 190, 'ä');
				if (!SimpleHAlignementConverter.EvaluateStringTest<string, string>(text, thickness.ToString(), 'Ϋ', 1010))
					return;
				// The change is recorded under the control's own runtime type from GetType, not
				// the type returned by PageSetup.GetTypeOf.
				UndoManager.RecordChange(selectedControl, selectedControl.GetType(), XmlCustomConst.DecodeString(null, 1034389828, 2));
			}

			private void OnTertiarySelectionChanged(object sender, SelectionChangedEventArgs e)
			{
				if (!(selectedControl is IXControl))
					return;
				object record = BuildPositionRecord(sender, e, ExportTo.GetResourceString(null, typeof(TextEdit.TextEditOptions), 1, 1863426777));
				if (record == null)
					return;
				// A direct cast is used here; because null was checked just above, the cast only
				// gets non-null records.
				UndoManager.RecordAction((LayoutNode)record);
			}

			private void OnQuaternarySelectionChanged(object sender, SelectionChangedEventArgs e)
			{
				if (!(selectedControl is IXControl))
					return;
				object record = BuildPositionRecord(sender, e, XmlCustomWriter.LookupString(null, 1181184569, 8));
				if (!(record is LayoutNode))
					return;
				UndoManager.RecordAction(record as LayoutNode);
			}

			/// <summary>
			/// Each Return handler refreshes the column list first and then focuses a fixed next
			/// field, so the list is current when that field receives focus.
			/// </summary>
			private void OnReturnFocus1(object sender, KeyEventArgs e)
			{
				// Any key other than Return is ignored, so ordinary typing in the field is not
				// affected.
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 309, 339) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox1.Focus();
			}

			private void OnReturnFocus2(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 165, 195) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox2.Focus();
			}

			private void OnReturnFocus3(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 412, 506) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox3.Focus();
			}

			private void OnReturnFocus4(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 266, 364) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox4.Focus();
			}

			private void OnReturnFocus5(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 438, 464) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox5.Focus();
			}

			/// <summary>
			/// This handler sends focus to EditTextBox instead of a numbered FieldBox.
			/// </summary>
			private void OnReturnFocus6(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 1014, 912) != Key.Return)
					return;
				RefreshColumnList();
				EditTextBox.Focus();
			}

			private void OnReturnFocus7(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 627, 533) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox7.Focus();
			}

			private void OnReturnFocus8(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 574, 600) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox8.Focus();
			}

			private void OnReturnFocus9(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 731, 701) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox9.Focus();
			}

			/// <summary>
			/// Handlers 10 and 11 move focus to the entry boxes EntryTextBox01 and EntryTextBox03.
			/// </summary>
			private void OnReturnFocus10(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 184, 222) != Key.Return)
					return;
				RefreshColumnList();
				EntryTextBox01.Focus();
			}

			private void OnReturnFocus11(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 30, 120) != Key.Return)
					return;
				RefreshColumnList();
				EntryTextBox03.Focus();
			}

			/// <summary>
			/// From here on the target FieldBox number is one higher than the handler number, so
			/// handler 12 focuses FieldBox13 and handler 16 focuses FieldBox17.
			/// </summary>
			private void OnReturnFocus12(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 186, 220) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox13.Focus();
			}

			private void OnReturnFocus13(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 829, 859) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox14.Focus();
			}

			private void OnReturnFocus14(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 285, 379) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox15.Focus();
			}

			private void OnReturnFocus15(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 962, 932) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox16.Focus();
			}

			private void OnReturnFocus16(object sender, KeyEventArgs e)
			{
				if (SimpleVAlignementConverter.GetPressedKey<KeyEventArgs>(e, 1015, 913) != Key.Return)
					return;
				RefreshColumnList();
				FieldBox17.Focus();
			}

			#endregion
		}

		#endregion
	}
