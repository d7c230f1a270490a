namespace VALBETOR.Utils
{
    public partial class PositioningInfo
    {
        int row;
        double height;

        public int Row
        {
            get
            {
                var result = row;
                return result;
            }
            set
            {
                row = value;
            }
        }
        public int RowSpan { get; set; }
        public int Column { get; set; }
        public int ColumnSpan { get; set; }
        public double Width { get; set; }
        public double Height
        {
            get
            {
                var result = height;
                return result;
            }

            set
            {
                height = value;
            }
        }
        public System.Windows.Thickness Margin { get; set; }
        int length;
        public int Length
        {
            get
            {
                var result = length;
                return result;
            }

            set
            {
                length = value;
            }
        }
        public bool AutoHeight { get; set; }
        /// <summary>
        /// Captures a snapshot of a control's grid placement, size, margin and auto-height flag;
        /// the size and margin are read through FrameworkElement, so the control must be one as
        /// well as an IXControl.
        /// </summary>
        public PositioningInfo(VALBETOR.CustomControls.IXControl elem)
        {
            Row = elem.Row;
            RowSpan = elem.RowSpan;
            Column = elem.Column;
            ColumnSpan = elem.ColumnSpan;
            Width = (elem as System.Windows.FrameworkElement).Width;
            Height = (elem as System.Windows.FrameworkElement).Height;
            var margin = (elem as System.Windows.FrameworkElement).Margin;
            // Stores a Thickness built from the four sides of the control's current margin.
            Margin = new System.Windows.Thickness(margin.Left, margin.Top,
                margin.Right, margin.Bottom);
            AutoHeight = elem.AutoHeight;
            // Only XLine controls carry a line length.
            if (elem is CustomControls.XLine)
            {
                Length = (elem as CustomControls.XLine).LineLength;
            }
            else
            {
                // Any control that is not an XLine gets -1 as its length.
                Length = -1;
            }

        }

        /// <summary>
        /// MemberwiseClone copies every field, and all of them are value types (int, double, bool,
        /// Thickness), so editing the copy leaves the original unchanged.
        /// </summary>
        public PositioningInfo shallowCopy()
        {
            return (PositioningInfo)this.MemberwiseClone();
        }
    }
}
