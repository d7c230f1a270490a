using App.UndoHistory;
using ControlPropertiesTool;
using Xunit;

/// <summary>
/// The label designer's rules that run without WPF windows (WPF does not run here): text alignment
/// flags and the undo history.
/// </summary>
[Collection("designer undo")]
public class DesignerRuleTests
{
    public class Label
    {
        public string Text { get; set; }
    }

    [Fact]
    public void TextAlignmentFlagsKeepTheirMeaningThroughTheStoredInteger()
    {
        AlignFlags flags = new AlignFlags { HAlign = 2, VAlign = 1, TextWordWrap = true, TextSingleLine = true };
        AlignFlags read = new AlignFlags();
        read.fromInt(flags.toInt());
        Assert.Equal(new object[] { 2, 1, true, true, false }, new object[] { read.HAlign, read.VAlign, read.TextWordWrap, read.TextSingleLine, read.TextDontClip });

        // With both left and right set, left wins; with no horizontal bit, left is the default.
        read.fromInt(1 | 2);
        Assert.Equal(0, read.HAlign);
        read.fromInt(4096);
        Assert.Equal(new object[] { 0, 0, true }, new object[] { read.HAlign, read.VAlign, read.TextWordWrap });
    }

    [Fact]
    public void UndoRestoresThePreviousValueAndRedoAppliesTheChangeAgain()
    {
        UndoManager.Clear();
        Label label = new Label { Text = "before" };
        UndoManager.RecordChange(label, label.GetType(), "Text");
        label.Text = "after";

        UndoManager.Undo();
        Assert.Equal("before", label.Text);
        Assert.Equal(new[] { 0, 1 }, new[] { UndoManager.GetUndoCount(), UndoManager.GetRedoCount() });
        UndoManager.Redo();
        Assert.Equal("after", label.Text);

        // A new change clears what could be redone; the history keeps the last ten steps.
        UndoManager.Undo();
        UndoManager.RecordChange(label, label.GetType(), "Text");
        Assert.Equal(0, UndoManager.GetRedoCount());
        for (int i = 0; i < 12; i++) UndoManager.RecordChange(label, label.GetType(), "Text");
        Assert.Equal(10, UndoManager.GetUndoCount());
        UndoManager.Clear();
    }
}
