using System.Windows;
using System.Windows.Controls;

namespace VALBETOR
{
    /// <summary>
    /// A row of the row/column dialog's list: a copy of a grid row (Elem) with its size, the height
    /// it had on the grid, and a numbered name for the list.
    /// </summary>
    public class MyRowDefinition
    {
        /// <summary>The number the next entry is named with; the dialog resets it when it opens.</summary>
        public static int CounterForName;

        public MyRowDefinition() : this(new RowDefinition(), 0) { }

        public MyRowDefinition(RowDefinition elem, double actualLength)
        {
            Elem = elem;
            ActualLength = actualLength;
            Index = CounterForName++;
        }

        public RowDefinition Elem { get; private set; }
        public double ActualLength { get; private set; }
        public int Index { get; private set; }
        public string Name => "Row " + (Index + 1);

        public GridLength Length
        {
            get => Elem.Height;
            set => Elem.Height = value;
        }
    }

    /// <summary>A column of the row/column dialog's list; see <see cref="MyRowDefinition"/>.</summary>
    public class MyColumnDefinition
    {
        public static int CounterForName;

        public MyColumnDefinition() : this(new ColumnDefinition(), 0) { }

        public MyColumnDefinition(ColumnDefinition elem, double actualLength)
        {
            Elem = elem;
            ActualLength = actualLength;
            Index = CounterForName++;
        }

        public ColumnDefinition Elem { get; private set; }
        public double ActualLength { get; private set; }
        public int Index { get; private set; }
        public string Name => "Column " + (Index + 1);

        public GridLength Length
        {
            get => Elem.Width;
            set => Elem.Width = value;
        }
    }
}
