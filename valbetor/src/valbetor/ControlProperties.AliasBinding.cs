/*
 * Fills the alias checkboxes of the properties panel from the alias flags of a selected element.
 * BindAliasCheckBoxes takes the element as an object and tests its type in turn. An IXControl
 * supplies its flags through XAlias. A Grid is first passed to
 * GridLayoutHelper.ResolveFrameworkElement, and the resolved element's XGridAlias supplies the
 * flags. Both branches write the same thirty checkboxes with the same pairing of checkbox to alias
 * property, so a checkbox added to one branch needs the matching line in the other. Input of
 * neither kind leaves every checkbox in its previous state.
 */
using System.Windows;
using System.Windows.Controls;
using App.UndoHistory;

namespace VALBETOR
{
    /// <summary>
    /// Interaction logic for ControlProperties.xaml
    /// </summary>
    public partial class ControlProperties : UserControl
    {
        /// <summary>
        /// Takes object rather than a specific type so callers can pass whatever is selected; the
        /// type tests below decide which alias source is read, and null fails both is tests, so
        /// nothing changes for it.
        /// </summary>
        void BindAliasCheckBoxes(object e)
        {
            // The do/while(false) runs exactly once and only serves as a block that can be left
            // early; the IXControl branch leaves the whole method with return, so an object that
            // is both an IXControl and a Grid is read only through XAlias.
            do
            {
                // Each line below repeats the as cast; this is test guarantees every one of those
                // casts yields a non-null IXControl.
                if (e is VALBETOR.CustomControls.IXControl)
                {
                    // Checkboxes are paired with alias flags by the alias property name, not by
                    // the checkbox's own name: for example OptionCheck03 shows RowAlias, and
                    // FlagCheck01 shows RotationAlias.
                    OptionCheck03.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.RowAlias;
                    ColumnCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.ColumnAlias;

                    OptionCheck05.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.RowSpanAlias;
                    ColumnSpanCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.ColumnSpanAlias;

                    HorizontalAnchorCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.HorizontalAnchorAlias;
                    OptionCheck08.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.VerticalAnchorAlias;

                    HeightCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.HeightAlias;
                    OptionCheck11.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.WidthAlias;

                    MarginCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.MarginAlias;
                    FlagCheck01.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.RotationAlias;

                    AspectCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.AspectAlias;
                    FlagCheck03.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.SourceAlias;

                    FlagCheck04.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.TextAlias;
                    FlagCheck05.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.FontNameAlias;

                    FlagCheck06.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.FontSizeAlias;
                    FlagCheck07.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.FontWeightAlias;

                    FlagCheck08.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.FontStyleAlias;
                    FlagCheck09.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.FontAntialiasAlias;

                    // AlignementFlagsAlias is spelled as the property is declared; it drives
                    // AlignmentFlagsCheck.
                    AlignmentFlagsCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.AlignementFlagsAlias;
                    BarcodeValueCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.BarcodeValueAlias;

                    BarcodeTypeCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.BarcodeTypeAlias;
                    BarcodeTextCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.BarcodeTextAlias;

                    LineLengthCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.LineLengthAlias;
                    LineThicknessCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.LineThicknessAlias;

                    StrokeThicknessCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.StrokeThicknessAlias;
                    LineStyleCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.LineStyleAlias;

                    CornerRadiusCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.CornerRadiusAlias;
                    PrintSettingsCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.PrintSettingsAlias;

                    BarcodeOptionsCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.BarcodeOptionsAlias;
                    // HiddenAlias is the last of the thirty flags; the Grid branch ends with the
                    // same assignment.
                    HiddenCheck.IsChecked = (e as VALBETOR.CustomControls.IXControl).XAlias.HiddenAlias;
                    // Returning here skips the Grid branch entirely, even if the object would also
                    // pass the Grid test.
                    return;
                }
            } while (false);
            // Second single-pass block, reached only when the object is not an IXControl.
            do
            {
                if (e is Grid)
                {
                    // A local copy is needed because ResolveFrameworkElement takes the grid by ref
                    // and so can reassign the variable; e itself stays as passed.
                    Grid grid = e as Grid;
                    // The resolved element, not the grid that was passed in, is the source of the
                    // flags read below.
                    IFrameworkInputElement fe = GridLayoutHelper.ResolveFrameworkElement(ref grid);
                    // If resolution gives something that is not a FrameworkElement, including
                    // null, no checkbox is written and the panel keeps its previous state.
                    if (fe is FrameworkElement)
                    {
                        // Same checkbox-to-flag pairing as the IXControl branch, but read from
                        // XGridAlias after a cast of the resolved element to Canvas.
                        OptionCheck03.IsChecked = (fe as Canvas).XGridAlias.RowAlias;
                        ColumnCheck.IsChecked = (fe as Canvas).XGridAlias.ColumnAlias;

                        OptionCheck05.IsChecked = (fe as Canvas).XGridAlias.RowSpanAlias;
                        ColumnSpanCheck.IsChecked = (fe as Canvas).XGridAlias.ColumnSpanAlias;

                        HorizontalAnchorCheck.IsChecked = (fe as Canvas).XGridAlias.HorizontalAnchorAlias;
                        OptionCheck08.IsChecked = (fe as Canvas).XGridAlias.VerticalAnchorAlias;

                        HeightCheck.IsChecked = (fe as Canvas).XGridAlias.HeightAlias;
                        OptionCheck11.IsChecked = (fe as Canvas).XGridAlias.WidthAlias;

                        MarginCheck.IsChecked = (fe as Canvas).XGridAlias.MarginAlias;
                        FlagCheck01.IsChecked = (fe as Canvas).XGridAlias.RotationAlias;

                        AspectCheck.IsChecked = (fe as Canvas).XGridAlias.AspectAlias;
                        FlagCheck03.IsChecked = (fe as Canvas).XGridAlias.SourceAlias;

                        FlagCheck04.IsChecked = (fe as Canvas).XGridAlias.TextAlias;
                        FlagCheck05.IsChecked = (fe as Canvas).XGridAlias.FontNameAlias;

                        FlagCheck06.IsChecked = (fe as Canvas).XGridAlias.FontSizeAlias;
                        FlagCheck07.IsChecked = (fe as Canvas).XGridAlias.FontWeightAlias;

                        FlagCheck08.IsChecked = (fe as Canvas).XGridAlias.FontStyleAlias;
                        FlagCheck09.IsChecked = (fe as Canvas).XGridAlias.FontAntialiasAlias;

                        AlignmentFlagsCheck.IsChecked = (fe as Canvas).XGridAlias.AlignementFlagsAlias;
                        BarcodeValueCheck.IsChecked = (fe as Canvas).XGridAlias.BarcodeValueAlias;

                        BarcodeTypeCheck.IsChecked = (fe as Canvas).XGridAlias.BarcodeTypeAlias;
                        BarcodeTextCheck.IsChecked = (fe as Canvas).XGridAlias.BarcodeTextAlias;

                        LineLengthCheck.IsChecked = (fe as Canvas).XGridAlias.LineLengthAlias;
                        LineThicknessCheck.IsChecked = (fe as Canvas).XGridAlias.LineThicknessAlias;

                        StrokeThicknessCheck.IsChecked = (fe as Canvas).XGridAlias.StrokeThicknessAlias;
                        LineStyleCheck.IsChecked = (fe as Canvas).XGridAlias.LineStyleAlias;

                        CornerRadiusCheck.IsChecked = (fe as Canvas).XGridAlias.CornerRadiusAlias;
                        PrintSettingsCheck.IsChecked = (fe as Canvas).XGridAlias.PrintSettingsAlias;

                        BarcodeOptionsCheck.IsChecked = (fe as Canvas).XGridAlias.BarcodeOptionsAlias;
                        HiddenCheck.IsChecked = (fe as Canvas).XGridAlias.HiddenAlias;
                        // Leaves the single-pass block; nothing follows it, so this has the same
                        // effect as letting the block end.
                        break;
                    }
                }
            } while (false);
        }
    }
}
