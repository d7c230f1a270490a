namespace VALBETOR
{
  /// <summary>
  /// Interaction logic for ControlProperties.xaml
  /// </summary>
  public partial class ControlProperties : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
  {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
      switch ((connectionId))
      {
          case 1:
              ((VALBETOR.ControlProperties)(target)).MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.OnListMouseClick);
              ((VALBETOR.ControlProperties)(target)).Loaded += new System.Windows.RoutedEventHandler(this.OnCaptureWidth);
              return;
          case 2:
              this.mainGrid = ((System.Windows.Controls.Grid)(target));
              return;
          case 3:
              this.titleLabel = ((System.Windows.Controls.Label)(target));
              return;
          case 4:
              this.ColumnGrid = ((System.Windows.Controls.Grid)(target));
              return;
          case 5:
              this.contentSplitter = ((System.Windows.Controls.GridSplitter)(target));
              return;
          case 6:
              this.DetailLabel01 = ((System.Windows.Controls.Label)(target));
              return;
          case 7:
              this.DetailLabel02 = ((System.Windows.Controls.Label)(target));
              return;
          case 8:
              this.titleLabel2 = ((System.Windows.Controls.Label)(target));
              return;
          case 9:
              this.DetailLabel04 = ((System.Windows.Controls.Label)(target));
              return;
          case 10:
              this.DetailLabel05 = ((System.Windows.Controls.Label)(target));
              return;
          case 11:
              this.DetailLabel06 = ((System.Windows.Controls.Label)(target));
              return;
          case 12:
              this.DetailLabel07 = ((System.Windows.Controls.Label)(target));
              return;
          case 13:
              this.DetailLabel08 = ((System.Windows.Controls.Label)(target));
              return;
          case 14:
              this.DetailLabel09 = ((System.Windows.Controls.Label)(target));
              return;
          case 15:
              this.DetailLabel10 = ((System.Windows.Controls.Label)(target));
              return;
          case 16:
              this.SectionLabel01 = ((System.Windows.Controls.Label)(target));
              return;
          case 17:
              this.HeightLabel = ((System.Windows.Controls.Label)(target));
              return;
          case 18:
              this.MarginLabel = ((System.Windows.Controls.Label)(target));
              return;
          case 19:
              this.HeaderLabel = ((System.Windows.Controls.Label)(target));
              return;
          case 20:
              this.SectionLabel05 = ((System.Windows.Controls.Label)(target));
              return;
          case 21:
              this.SectionLabel06 = ((System.Windows.Controls.Label)(target));
              return;
          case 22:
              this.SectionLabel07 = ((System.Windows.Controls.Label)(target));
              return;
          case 23:
              this.SectionLabel08 = ((System.Windows.Controls.Label)(target));
              return;
          case 24:
              this.SectionLabel09 = ((System.Windows.Controls.Label)(target));
              return;
          case 25:
              this.SectionLabel10 = ((System.Windows.Controls.Label)(target));
              return;
          case 26:
              this.FieldLabel01 = ((System.Windows.Controls.Label)(target));
              return;
          case 27:
              this.FieldLabel02 = ((System.Windows.Controls.Label)(target));
              return;
          case 28:
              this.FieldLabel03 = ((System.Windows.Controls.Label)(target));
              return;
          case 29:
              this.FieldLabel04 = ((System.Windows.Controls.Label)(target));
              return;
          case 30:
              this.FieldLabel05 = ((System.Windows.Controls.Label)(target));
              return;
          case 31:
              this.FieldLabel06 = ((System.Windows.Controls.Label)(target));
              return;
          case 32:
              this.FieldLabel07 = ((System.Windows.Controls.Label)(target));
              return;
          case 33:
              this.FieldLabel08 = ((System.Windows.Controls.Label)(target));
              return;
          case 34:
              this.FieldLabel09 = ((System.Windows.Controls.Label)(target));
              return;
          case 35:
              this.FieldLabel10 = ((System.Windows.Controls.Label)(target));
              return;
          case 36:
              this.HintLabel01 = ((System.Windows.Controls.Label)(target));
              return;
          case 37:
              this.HintLabel02 = ((System.Windows.Controls.Label)(target));
              return;
          case 38:
              this.HintLabel03 = ((System.Windows.Controls.Label)(target));
              return;
          case 39:
              this.HintLabel04 = ((System.Windows.Controls.Label)(target));
              return;
          case 40:
              this.HeightLabel2 = ((System.Windows.Controls.Label)(target));
              return;
          case 41:
              this.FieldBox1 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox1.LostFocus += new System.Windows.RoutedEventHandler(this.OnExportConverterClick);
              this.FieldBox1.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus1);
              return;
          case 42:
              this.FieldBox2 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox2.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.FieldBox2.LostFocus += new System.Windows.RoutedEventHandler(this.OnExportAliasRowClick);
              this.FieldBox2.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus2);
              return;
          case 43:
              this.FieldBox3 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox3.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.FieldBox3.LostFocus += new System.Windows.RoutedEventHandler(this.OnExportColumnClick);
              this.FieldBox3.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus3);
              return;
          case 44:
              this.FieldBox4 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox4.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.FieldBox4.LostFocus += new System.Windows.RoutedEventHandler(this.OnExportRowSpanClick);
              this.FieldBox4.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus4);
              return;
          case 45:
              this.FieldBox5 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox5.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.FieldBox5.LostFocus += new System.Windows.RoutedEventHandler(this.OnExportColumnSpanClick);
              this.FieldBox5.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus5);
              return;
          case 46:
              this.AlignmentCombo = ((System.Windows.Controls.ComboBox)(target));
              this.AlignmentCombo.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnLayoutSelectionChanged);
              return;
          case 47:
              this.OptionCombo02 = ((System.Windows.Controls.ComboBox)(target));
              this.OptionCombo02.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnAlignmentChanged);
              return;
          case 48:
              this.OptionCombo03 = ((System.Windows.Controls.ComboBox)(target));
              this.OptionCombo03.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnQuaternarySelectionChanged);
              return;
          case 49:
              this.EditTextBox = ((System.Windows.Controls.TextBox)(target));
              this.EditTextBox.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.EditTextBox.LostFocus += new System.Windows.RoutedEventHandler(this.OnLoadSettings);
              this.EditTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus6);
              return;
          case 50:
              this.FieldBox7 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox7.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.FieldBox7.LostFocus += new System.Windows.RoutedEventHandler(this.OnLoadPanelSettings);
              this.FieldBox7.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus7);
              return;
          case 51:
              this.FieldBox8 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox8.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnDecimalPreviewTextInput);
              this.FieldBox8.LostFocus += new System.Windows.RoutedEventHandler(this.ApplyThickness);
              this.FieldBox8.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus8);
              return;
          case 52:
              this.FieldBox9 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox9.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnPatternPreviewTextInput);
              this.FieldBox9.LostFocus += new System.Windows.RoutedEventHandler(this.ApplyRotation);
              this.FieldBox9.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus9);
              return;
          case 53:
              this.OptionCombo04 = ((System.Windows.Controls.ComboBox)(target));
              this.OptionCombo04.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SavePositionList);
              return;
          case 54:
              this.InputTextBox05 = ((System.Windows.Controls.TextBox)(target));
              this.InputTextBox05.LostFocus += new System.Windows.RoutedEventHandler(this.OnExportWriterClick);
              return;
          case 55:
              this.ActionButton01 = ((System.Windows.Controls.Button)(target));
              this.ActionButton01.Click += new System.Windows.RoutedEventHandler(this.OnChooseImageClick);
              return;
          case 56:
              this.EntryTextBox01 = ((System.Windows.Controls.TextBox)(target));
              this.EntryTextBox01.LostFocus += new System.Windows.RoutedEventHandler(this.OnExportPositionClick);
              this.EntryTextBox01.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus10);
              return;
          case 57:
              this.ActionButton02 = ((System.Windows.Controls.Button)(target));
              this.ActionButton02.Click += new System.Windows.RoutedEventHandler(this.OnEditTextClick);
              return;
          case 58:
              this.EntryTextBox02 = ((System.Windows.Controls.TextBox)(target));
              this.EntryTextBox02.LostFocus += new System.Windows.RoutedEventHandler(this.OnExportAppClick);
              return;
          case 59:
              this.ActionButton03 = ((System.Windows.Controls.Button)(target));
              this.ActionButton03.Click += new System.Windows.RoutedEventHandler(this.OnSelectFontClick);
              return;
          case 60:
              this.EntryTextBox03 = ((System.Windows.Controls.TextBox)(target));
              this.EntryTextBox03.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.EntryTextBox03.LostFocus += new System.Windows.RoutedEventHandler(this.OnExportBarcodeClick);
              this.EntryTextBox03.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus11);
              return;
          case 61:
              this.ComboBoxFirst = ((System.Windows.Controls.ComboBox)(target));
              this.ComboBoxFirst.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnFontBoldItalicChanged);
              return;
          case 62:
              this.ComboBoxSecond = ((System.Windows.Controls.ComboBox)(target));
              this.ComboBoxSecond.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnFontStyleChanged);
              return;
          case 63:
              this.OptionCombo07 = ((System.Windows.Controls.ComboBox)(target));
              this.OptionCombo07.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnPrimarySelectionChanged);
              return;
          case 64:
              this.EntryTextBox04 = ((System.Windows.Controls.TextBox)(target));
              return;
          case 65:
              this.ActionButton04 = ((System.Windows.Controls.Button)(target));
              this.ActionButton04.Click += new System.Windows.RoutedEventHandler(this.OnTextAlignmentLoaded);
              return;
          case 66:
              this.FieldBox13 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox13.LostFocus += new System.Windows.RoutedEventHandler(this.OnBarcodeLoaded);
              this.FieldBox13.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus12);
              return;
          case 67:
              this.OptionCheck01 = ((System.Windows.Controls.CheckBox)(target));
              this.OptionCheck01.Click += new System.Windows.RoutedEventHandler(this.ApplySavedOptions);
              return;
          case 68:
              this.ComboBoxFontFamily = ((System.Windows.Controls.ComboBox)(target));
              this.ComboBoxFontFamily.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnItemsSelectionChanged);
              return;
          case 69:
              this.OptionCombo09 = ((System.Windows.Controls.ComboBox)(target));
              this.OptionCombo09.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnSecondarySelectionChanged);
              return;
          case 70:
              this.FieldBox14 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox14.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.FieldBox14.LostFocus += new System.Windows.RoutedEventHandler(this.OnLineLengthLoaded);
              this.FieldBox14.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus13);
              return;
          case 71:
              this.FieldBox15 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox15.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.FieldBox15.LostFocus += new System.Windows.RoutedEventHandler(this.OnLineThicknessLoaded);
              this.FieldBox15.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus14);
              return;
          case 72:
              this.FieldBox16 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox16.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.FieldBox16.LostFocus += new System.Windows.RoutedEventHandler(this.OnTextThicknessLoaded);
              this.FieldBox16.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus15);
              return;
          case 73:
              this.OptionCombo10 = ((System.Windows.Controls.ComboBox)(target));
              this.OptionCombo10.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnTertiarySelectionChanged);
              return;
          case 74:
              this.FieldBox17 = ((System.Windows.Controls.TextBox)(target));
              this.FieldBox17.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnNumericPreviewTextInput);
              this.FieldBox17.LostFocus += new System.Windows.RoutedEventHandler(this.OnRadiusChanged);
              this.FieldBox17.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnReturnFocus16);
              return;
          case 75:
              this.NoteTextBox06 = ((System.Windows.Controls.TextBox)(target));
              return;
          case 76:
              this.ActionButton05 = ((System.Windows.Controls.Button)(target));
              this.ActionButton05.Click += new System.Windows.RoutedEventHandler(this.ConfigureRows);
              return;
          case 77:
              this.NoteTextBox07 = ((System.Windows.Controls.TextBox)(target));
              return;
          case 78:
              this.ActionButton06 = ((System.Windows.Controls.Button)(target));
              this.ActionButton06.Click += new System.Windows.RoutedEventHandler(this.ConfigureColumns);
              return;
          case 79:
              this.OptionCheck02 = ((System.Windows.Controls.CheckBox)(target));
              this.OptionCheck02.Checked += new System.Windows.RoutedEventHandler(this.EnableTextEditing);
              this.OptionCheck02.Unchecked += new System.Windows.RoutedEventHandler(this.DisableTextEditing);
              this.OptionCheck02.Click += new System.Windows.RoutedEventHandler(this.OnLoadedArrangeLayout);
              return;
          case 80:
              this.OptionCombo11 = ((System.Windows.Controls.ComboBox)(target));
              this.OptionCombo11.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnComboSelectionChanged);
              return;
          case 81:
              this.ActionButton07 = ((System.Windows.Controls.Button)(target));
              this.ActionButton07.Click += new System.Windows.RoutedEventHandler(this.ManageItems);
              return;
          case 82:
              this.ActionButton08 = ((System.Windows.Controls.Button)(target));
              this.ActionButton08.Click += new System.Windows.RoutedEventHandler(this.OnToggleColumn);
              return;
          case 83:
              this.FooterLabel = ((System.Windows.Controls.Label)(target));
              return;
          case 84:
              this.ActionButton09 = ((System.Windows.Controls.Button)(target));
              this.ActionButton09.Click += new System.Windows.RoutedEventHandler(this.OnPrintSettingsClicked);
              return;
          case 85:
              this.ActionButton10 = ((System.Windows.Controls.Button)(target));
              this.ActionButton10.Click += new System.Windows.RoutedEventHandler(this.EditBarcodeOptions);
              return;
          case 86:
              this.OptionCheck03 = ((System.Windows.Controls.CheckBox)(target));
              this.OptionCheck03.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 87:
              this.ColumnCheck = ((System.Windows.Controls.CheckBox)(target));
              this.ColumnCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 88:
              this.OptionCheck05 = ((System.Windows.Controls.CheckBox)(target));
              this.OptionCheck05.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 89:
              this.ColumnSpanCheck = ((System.Windows.Controls.CheckBox)(target));
              this.ColumnSpanCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 90:
              this.HorizontalAnchorCheck = ((System.Windows.Controls.CheckBox)(target));
              this.HorizontalAnchorCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 91:
              this.OptionCheck08 = ((System.Windows.Controls.CheckBox)(target));
              this.OptionCheck08.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 92:
              this.HiddenCheck = ((System.Windows.Controls.CheckBox)(target));
              this.HiddenCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 93:
              this.HeightCheck = ((System.Windows.Controls.CheckBox)(target));
              this.HeightCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 94:
              this.OptionCheck11 = ((System.Windows.Controls.CheckBox)(target));
              this.OptionCheck11.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 95:
              this.MarginCheck = ((System.Windows.Controls.CheckBox)(target));
              this.MarginCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 96:
              this.FlagCheck01 = ((System.Windows.Controls.CheckBox)(target));
              this.FlagCheck01.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 97:
              this.AspectCheck = ((System.Windows.Controls.CheckBox)(target));
              this.AspectCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 98:
              this.FlagCheck03 = ((System.Windows.Controls.CheckBox)(target));
              this.FlagCheck03.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 99:
              this.FlagCheck04 = ((System.Windows.Controls.CheckBox)(target));
              this.FlagCheck04.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 100:
              this.FlagCheck05 = ((System.Windows.Controls.CheckBox)(target));
              this.FlagCheck05.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 101:
              this.FlagCheck06 = ((System.Windows.Controls.CheckBox)(target));
              this.FlagCheck06.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 102:
              this.FlagCheck07 = ((System.Windows.Controls.CheckBox)(target));
              this.FlagCheck07.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 103:
              this.FlagCheck08 = ((System.Windows.Controls.CheckBox)(target));
              this.FlagCheck08.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 104:
              this.FlagCheck09 = ((System.Windows.Controls.CheckBox)(target));
              this.FlagCheck09.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 105:
              this.AlignmentFlagsCheck = ((System.Windows.Controls.CheckBox)(target));
              this.AlignmentFlagsCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 106:
              this.BarcodeValueCheck = ((System.Windows.Controls.CheckBox)(target));
              this.BarcodeValueCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 107:
              this.BarcodeTypeCheck = ((System.Windows.Controls.CheckBox)(target));
              this.BarcodeTypeCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 108:
              this.BarcodeTextCheck = ((System.Windows.Controls.CheckBox)(target));
              this.BarcodeTextCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 109:
              this.LineLengthCheck = ((System.Windows.Controls.CheckBox)(target));
              this.LineLengthCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 110:
              this.LineThicknessCheck = ((System.Windows.Controls.CheckBox)(target));
              this.LineThicknessCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 111:
              this.StrokeThicknessCheck = ((System.Windows.Controls.CheckBox)(target));
              this.StrokeThicknessCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 112:
              this.LineStyleCheck = ((System.Windows.Controls.CheckBox)(target));
              this.LineStyleCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 113:
              this.CornerRadiusCheck = ((System.Windows.Controls.CheckBox)(target));
              this.CornerRadiusCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 114:
              this.PrintSettingsCheck = ((System.Windows.Controls.CheckBox)(target));
              this.PrintSettingsCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 115:
              this.BarcodeOptionsCheck = ((System.Windows.Controls.CheckBox)(target));
              this.BarcodeOptionsCheck.Click += new System.Windows.RoutedEventHandler(this.OnAliasCheckChanged);
              return;
          case 116:
              this.listHostGrid = ((System.Windows.Controls.Grid)(target));
              return;
          case 117:
              this.listHeaderLabel = ((System.Windows.Controls.Label)(target));
              return;
          case 118:
              this.ColumnListView = ((System.Windows.Controls.ListView)(target));
              this.ColumnListView.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnListSelectionChanged);
              return;
          case 119:
              this.ListAddButton = ((System.Windows.Controls.Button)(target));
              this.ListAddButton.Click += new System.Windows.RoutedEventHandler(this.OnMoveUpClicked);
              return;
          case 120:
              this.ListRemoveButton = ((System.Windows.Controls.Button)(target));
              this.ListRemoveButton.Click += new System.Windows.RoutedEventHandler(this.OnMoveDownClicked);
              return;
          case 121:
              this.ListMoveButton = ((System.Windows.Controls.Button)(target));
              this.ListMoveButton.Click += new System.Windows.RoutedEventHandler(this.OnAddRemoveClicked);
              return;
          case 122:
              this.listPreviewImage = ((System.Windows.Controls.Image)(target));
              return;
      }
      this.columnSizes.contentLoaded = true;
    }
  }
}
