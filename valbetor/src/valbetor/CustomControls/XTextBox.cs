/*
 * Implements a read-only text element placed in a parent Grid, which the user selects with the
 * left button, drags by shifting its margin and edits through a shared ControlProperties dialog.
 * Handlers on the control and on the parent grid share the dragInProgress and dragInProgressDone
 * flags. A press starts a drag and selects the element, grid moves shift the margin after a short
 * delay, and a release or leave ends the drag and hands the position to GridLayoutHelper. A
 * ResizingAdorner marks the selected element. Int and string wrapper properties serve the dialog,
 * raise PropertyChanged, and work with the undo history for moves and deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using VALBETOR.Utils;
using VALBETOR.Properties;
using System.ComponentModel;
using App.UndoHistory;
using ControlPropertiesTool;
using ControlPropertiesTool.Utils;

namespace VALBETOR.CustomControls
{
    public class XTextBox : TextBox, IXControl, INotifyPropertyChanged
    {
        /// Membres de la classe INotifyPropertyChanged
        /// 
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string info)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        private const string defaultText = "text";

        /// <summary>
        /// Set by MDown and cleared by whichever of MUp, MParentUp or MLeave runs first, so a
        /// single press ends exactly one drag.
        /// </summary>
        private bool dragInProgress; //si en mode drag
        /// <summary>
        /// Becomes true on the first real move of a drag, so the undo "Position" record is made
        /// once per drag rather than once per mouse move event.
        /// </summary>
        private bool dragInProgressDone; // si deja un evenement rapporte, pour eviter les doublons
        public bool Enabled;
   
        /// <summary>
        /// Window-relative pointer position, taken from GetPosition(null); MMove overwrites it
        /// after every step so each delta is measured from the previous event, not from the press.
        /// </summary>
        private double GlobalMouseDownX;    // position sauvee au moment du down
        private double GlobalMouseDownY;
        private Grid parentGrid; //on sauve un ptr sur le parent   
        /// <summary>
        /// MMove ignores movement until 100 ms after this time, so a plain click does not nudge the
        /// element.
        /// </summary>
        private DateTime mouseDownTime; // pour savoir si l'utilisateur veut vraiment deplace ou pas
        private ControlProperties ctrlProperties; // la boite de dialogue
        private AdornerLayer adornerLayer; // pour pouvoir ajouter adorner


        // Text et Textbox
        private bool antialias; // true si appliqué

        // Generique
        private int rotation;
        /// <summary>
        /// True means Height is NaN and the control sizes itself; see the AutoHeight setter.
        /// </summary>
        private bool autoHeight; // si on esxpand ou pas

        
        public ControlProperties CtrlProperties
        {
            get
            {
                return ctrlProperties;
            }
            set
            {
                ctrlProperties = value;
            }
        }
        public AliasName XAlias { get; set; }

        /// <summary>
        /// Filled by the AutoHeight setter with the position from just before the height mode
        /// changes.
        /// </summary>
        private PositioningInfo savedPosition;
       
        // constructeur
        public XTextBox(Grid grid, ref ControlProperties prop)
        {
            // Text is read-only; a double click opens text editing through ctrlProperties.EditText
            // instead of typing in place.
            Enabled = true;

            parentGrid = grid;
            ctrlProperties = prop;
                   
            // qq valeurs par defaut
            Background = Brushes.Transparent;
            Text = defaultText;
            IsReadOnly = true;
            FontFamily = new FontFamily(ControlPropertiesTool.App.deffont);
            Width = 160;
            Height = 80;
            Cursor = Cursors.Arrow;
            VerticalAlignment = System.Windows.VerticalAlignment.Top;
            HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            AcceptsReturn = true;
            TextWrapping = TextWrapping.WrapWithOverflow;
            FontSize = 36;
            // False because OnMouseDown and OnMouseUp already route to MDown and MUp; subscribing
            // them as handlers too would call them twice per click.
            SetMouseMovements(false);
            MouseDoubleClick += DBClick;

            // adorner
            adornerLayer = AdornerLayer.GetAdornerLayer(parentGrid);

            // menu contextuel
            ContextMenuCreate();
            
            XAlias = new AliasName(false);

        }

        /// <summary>
        /// The base handler is not called, so a press goes only to MDown.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {
                MDown(this, e);
        }

        protected override void OnMouseUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            MUp(this, e);
        }

        private void SetMouseMovements(bool useDownUpEventHandler)
        {
            if (useDownUpEventHandler)
            {
                MouseDown += MDown;
                MouseUp += MUp;
            }
            // Move, up and leave are watched on the grid rather than the control, so a drag keeps
            // following the pointer when it moves faster than the element and leaves its bounds.
            FrameworkElement parent = this.parentGrid as FrameworkElement; // ajoute aussi a la grid parent
            if (parent != null)
            {
                parent.MouseUp += MParentUp; // car il y avait pb avec le mouse up: quand il etait en dessous, il n'envoyait pas le event (comportement de la grid)
                parent.MouseMove += MMove;
                parent.MouseLeave += MLeave;
            }
            MouseEnter += MEnter;
        }
       

        private void BClick(object sender, EventArgs e)
        {
            
        }

        private void DBClick(object sender, EventArgs e)
        {
            ctrlProperties.EditText();
        }
        /// <summary>
        /// Only a left press that is not already part of a drag is handled; other buttons leave the
        /// selection untouched.
        /// </summary>
        private void MDown(object sender, MouseButtonEventArgs e) 
        {
            if (e.ChangedButton == MouseButton.Left && !dragInProgress)
            {
                Focus();  // prend focus
                this.GlobalMouseDownX = e.GetPosition(null).X;
                this.GlobalMouseDownY = e.GetPosition(null).Y;


                
                // unselect toutes les textbox
                foreach (UIElement o in parentGrid.Children) {
                    if (o is IXControl)
                    {
                        IXControl temp = (IXControl)o;
                        temp.Deselect();
                    }
                }


                // adorne ce
                addAdorner();

                //demarre mode drag
                mouseDownTime = System.DateTime.Now;
                dragInProgress = true;
                // Points the shared properties dialog at this element; its selection must happen
                // before any move so edits apply to the dragged control.
                Select();
            }
        }

        private void MUp(object sender, MouseButtonEventArgs e)
        {
            // The buttons are checked so a release of another button during a left drag does not
            // end it.
            if (dragInProgress && e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
            {
                // Read before the flags are cleared, because it tells ApplyCellAlignment whether
                // the element was actually moved or only clicked.
                bool dip = dragInProgressDone;

                dragInProgress = false;
                dragInProgressDone = false;

    
                // on demande le redraw
                GridLayoutHelper.ApplyCellAlignment(this, parentGrid, dip); // pour etre sur que des qu'on lache la souris, cela evite des possibles soucis de positionnement

        
                // MMove removes the adorner during a drag, so it is put back once the button is
                // released.
                if (!isAdorned()) // si pas adorned et souris up, alors addorne
                {
                    addAdorner();
                }
            }
        
        }

        private void MParentUp(object sender, MouseButtonEventArgs e)
        {
            // The routed MouseUp can also reach the grid for the same release; whichever of MUp or
            // MParentUp runs first clears dragInProgress, so the other one does nothing.
            if (dragInProgress && e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
            {
                bool dip = dragInProgressDone;

                dragInProgress = false;
                dragInProgressDone = false;
               

                GridLayoutHelper.ApplyCellAlignment(this, parentGrid, dip);
                if (!isAdorned())
                {
                    addAdorner();
                }
            }
        }

  
        private void MMove(object sender, MouseEventArgs e) 
        { 
            // Example: a press at time T followed by a move at T+60 ms is ignored; a move at T+120
            // ms starts shifting the element.
            if (dragInProgress && (System.DateTime.Now - mouseDownTime).TotalMilliseconds >= 100)
            {
                // Undo is recorded before the first margin change, so undoing returns the position
                // held at the press.
                if (!dragInProgressDone) UndoManager.RecordChange(this, this.GetType(), "Position");
                dragInProgressDone = true;
                // The adorner is hidden for the whole drag and restored by MUp or MParentUp.
                removeAdorner();

                double xDiff = e.GetPosition(null).X - GlobalMouseDownX;
                double yDiff = e.GetPosition(null).Y - GlobalMouseDownY;
                GlobalMouseDownX = e.GetPosition(null).X;
                GlobalMouseDownY = e.GetPosition(null).Y;

                Thickness OldMargin = this.Margin;
                // Left and top grow by the delta while right and bottom shrink by it, which moves
                // the box without resizing it. Example: margin (10,20,0,0) and a move of +5,-3
                // gives (15,17,-5,3).
                Thickness newMargin = new Thickness(OldMargin.Left + xDiff, OldMargin.Top + yDiff, OldMargin.Right - xDiff, OldMargin.Bottom - yDiff);

                this.Margin = newMargin;

                // Forces layout now so the next move event reads positions against the updated
                // margin.
                UpdateLayout();
            }
        }
        private void MEnter(object sender, MouseEventArgs e)
        { }
        /// <summary>
        /// Leaving the grid mid-drag ends the drag as a release would, but does not re-add the
        /// adorner, so the element may stay unmarked until it is clicked again.
        /// </summary>
        private void MLeave(object sender, MouseEventArgs e) 
        { 
            if (dragInProgress)  
            {
                bool dip = dragInProgressDone;

                dragInProgress = false;
                dragInProgressDone = false;

                GridLayoutHelper.ApplyCellAlignment(this, parentGrid, dip);    
            }
        }
     
        private void changeMargin(int top, int left, int right, int bottom)
        {
            Thickness OldMargin = this.Margin;
                
            double l = top == -1 ? OldMargin.Top : top;
            double t = left == -1 ? OldMargin.Left : left;
            double r = right == -1 ? OldMargin.Right : right;
            double b = bottom == -1 ? OldMargin.Bottom : bottom;

            Thickness newMargin = new Thickness(t, l, r, b);
            Margin = newMargin;
        }

        /// <summary>
        /// Each call adds a new adorner without checking; callers test isAdorned first to avoid
        /// stacking several on the element.
        /// </summary>
        private void addAdorner()
        {
            adornerLayer.Add(new ResizingAdorner(this, parentGrid));

        }
        private void removeAdorner()
        {
            Adorner[] adorners = adornerLayer.GetAdorners(this);
            if (adorners != null)
            {
                for (int i = 0; i < adorners.Length; i++)
                { adornerLayer.Remove(adorners[i]); }
            }
        }

        /// <summary>
        /// Relies on AdornerLayer.GetAdorners returning null when the element has no adorners, so a
        /// non-null array counts as adorned.
        /// </summary>
        private bool isAdorned()
        {
            bool adorned = false;

            Adorner[] adorners = adornerLayer.GetAdorners(this);
            if (adorners != null)
                adorned = true;

            return adorned;
        }

        // Menu contextuel
        private void ContextMenuItemDelete_Click(object sender, RoutedEventArgs e)
        {
            // The cache entry is removed using ElementCache.focusedElement, which may not be this
            // control.
            ElementCache.pendingElements.Remove(ElementCache.focusedElement);

             parentGrid.Children.Remove(this);

            UndoManager.RecordAction(new LayoutNode(parentGrid, parentGrid.GetType(), "delete", this, true));// on mem, et on indique que l'etat post est sans element
            // After removal the shared properties dialog is switched to the grid itself, since the
            // deleted element can no longer be its model.
            ctrlProperties.Model = parentGrid;
            ctrlProperties.SetType(ControlPropertiesType.Grid);

        }


        /// <summary>
        /// Returns whether the rightmost and lowest glyph edges fit strictly inside Width and
        /// Height; a NaN Width or Height (auto sizing) skips that axis, and empty text always fits.
        /// </summary>
        private bool IsAllTextInside()
        {
            double right = 0.0, bottom = 0.0;
            for (int i = 0; i < Text.Length; i++)
            {
                Rect glyphBox;
                // The second argument of GetRectFromCharacterIndex picks the trailing (true) or
                // leading (false) edge of the character; with WrapWithOverflow, spaces and
                // right-aligned text use the leading edge.
                if (this.TextWrapping != TextWrapping.WrapWithOverflow)
                {
                    glyphBox = GetRectFromCharacterIndex(i, true);
                }
                else if (this.TextAlignment == System.Windows.TextAlignment.Right)
                {
                    glyphBox = GetRectFromCharacterIndex(i, false);
                }
                else if (Text[i] == ' ')
                {
                    glyphBox = GetRectFromCharacterIndex(i, false);
                }
                else
                {
                    glyphBox = GetRectFromCharacterIndex(i, true);
                }
                bottom = Math.Max(bottom, glyphBox.Bottom);
                right = Math.Max(right, glyphBox.Right);
            }

            bool temp = true;

            if (!double.IsNaN(this.Height))
            {
                if (bottom >= this.Height)
                    temp = false;
            }

            if (!double.IsNaN(this.Width))
            {
                if (right >= this.Width)
                    temp = false;
            }

            return temp;
        }

        /// <summary>
        /// Shrinks FontSize in 0.2 steps until IsAllTextInside is true. Example: from 36, it tries
        /// 35.8, 35.6 and so on, each passed through RoundUpForInt32Pixel, while newsize keeps the
        /// unrounded value.
        /// </summary>
        private void AdaptFontSize()
        {
            const double ProF = 0.2; // valeur constante

            if (Text.Length > 0)
            {
                double oldsize = this.FontSize;
                double newsize = this.FontSize;

                bool error = false;
                while (!IsAllTextInside())
                {
                    error = false;
                    // If another step would reach zero or below, the original size is restored and
                    // the loop stops, so the text keeps its old size instead of vanishing.
                    if (newsize - ProF <= 0)
                    {
                        this.FontSize = oldsize;
                        break;
                    }

                    try // traite le cas ou la textbox devient trop petite
                    {
                        newsize -= ProF;
                        this.FontSize = FontSizeSimpleConverter.RoundUpForInt32Pixel(newsize);
                    }
                    catch (Exception)
                    {
                        this.FontSize = oldsize;
                        error = true;
                    }
                    if (error)
                    {
                        break;
                    }
                    // Layout must be refreshed before IsAllTextInside measures glyph boxes again,
                    // or the loop would keep testing the old size.
                    this.UpdateLayout();
                }

                // The rounding is applied once more only when the size changed; an unchanged size
                // is left exactly as it was.
                if (this.FontSize != oldsize)
                {
                    double dd = FontSizeSimpleConverter.RoundUpForInt32Pixel(this.FontSize);
                    this.FontSize = dd;
                }
                this.UpdateLayout();
            }
        }

        private void ContextMenuItemAdaptFontSize_Click(object sender, RoutedEventArgs e)
        {

            AdaptFontSize();
        }



        /// <summary>
        /// Maps FontWeight to 0 (Normal) or 1 (Bold); any other weight reads as -1. Writes outside
        /// 0..1 are ignored without raising PropertyChanged.
        /// </summary>
        public int Bold
        {
            get
            {
                int val = -1;
                if (this.FontWeight == System.Windows.FontWeights.Normal)
                {
                    val = 0;
                }
                else if (this.FontWeight == System.Windows.FontWeights.Bold)
                {
                    val = 1;
                }

                return val;
            }
            set
            {
                if (value < 0) { return; }
                if (value > 1) { return; }

                int v = value;
                if (v == 0)
                {
                    this.FontWeight = System.Windows.FontWeights.Normal;
                }
                else
                {
                    this.FontWeight = System.Windows.FontWeights.Bold;
                }

                OnPropertyChanged("Bold");
            }
        }

        /// <summary>
        /// Same 0/1/-1 scheme as Bold, for FontStyle Normal and Italic; an oblique style reads as
        /// -1.
        /// </summary>
        public int Italic
        {
            get
            {
                int val = -1;
                if (this.FontStyle == System.Windows.FontStyles.Normal)
                {
                    val = 0;
                }
                else if (this.FontStyle == System.Windows.FontStyles.Italic)
                {
                    val = 1;
                }

                return val;
            }
            set
            {
                if (value < 0) { return; }
                if (value > 1) { return; }

                int v = value;
                if (v == 0)
                {
                    this.FontStyle = System.Windows.FontStyles.Normal;
                }
                else
                {
                    this.FontStyle = System.Windows.FontStyles.Italic;
                }

                OnPropertyChanged("Italic");
            }
        }
   
        /// <summary>
        /// Reads as 0 or 1 from the stored flag; values outside 0..1 are ignored.
        /// </summary>
        public int Antialias
        {
            get
            {
                int val = 0;

                if (this.antialias) { val = 1; } else { val = 0; }

                return val;
            }
            set
            {
                if (value < 0) { return; }
                if (value > 1) { return; }

                if (value == 0)
                {
                    antialias = false;

                }
                else
                {
                    if (value == 1)
                    {
                        antialias = true;

                    }
                }

                OnPropertyChanged("Antialias");
            }
        }

        // convertit textalignflags en parametres
        private void applyAlignFlags(AlignFlags flags)
        {

            // HAlign codes: 0 Left, 1 Right, 2 Center, 3 Justify; any other code leaves
            // TextAlignment unchanged.
            if (flags.HAlign == 0)
            {
                this.TextAlignment = System.Windows.TextAlignment.Left;
            }
            else
                if (flags.HAlign == 2)
                {
                    this.TextAlignment = System.Windows.TextAlignment.Center;
                }
                else
                    if (flags.HAlign == 1)
                    {
                        this.TextAlignment = System.Windows.TextAlignment.Right;
                    }
                    else
                        if (flags.HAlign == 3)
                        {
                            this.TextAlignment = System.Windows.TextAlignment.Justify;
                        }

            // VAlign codes: 0 Top, 1 Bottom, 2 Center; other codes leave VerticalContentAlignment
            // unchanged.
            if (flags.VAlign == 0)
            {
                this.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            }
            else
                if (flags.VAlign == 2)
                {
                    this.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                }
                else
                    if (flags.VAlign == 1)
                    {
                        this.VerticalContentAlignment = System.Windows.VerticalAlignment.Bottom;
                    }

            if (flags.TextSingleLine)
            {
                this.AcceptsReturn = false;
            }
            else
            {
                this.AcceptsReturn = true; // c'est mieux qd on modifie via la dlg box - cela montre que l'on accepte retour a la ligne
            }
            if (flags.TextWordWrap)
            {
                this.TextWrapping = TextWrapping.WrapWithOverflow;
            }
            else
            {
                this.TextWrapping = TextWrapping.NoWrap;
            }
        }
        /// <summary>
        /// Packs the alignment, single-line and wrap settings through AlignFlags into one int,
        /// shown as uppercase hex with a "0x" prefix. Example: 26 reads as "0x1A".
        /// </summary>
        public string TextAlignFlags
        {
            get
            {
                AlignFlags af = new AlignFlags();
                af.fromTextBox(this);
                int val = af.toInt();
                return "0x" + val.ToString("X"); // convertit en hex string
            }
            set
            {
                bool b = false;
                int nval = 0;
                // Text that TryDecHexParse rejects changes nothing, but PropertyChanged is still
                // raised below.
                b = GenericConverter.TryDecHexParse(value, out nval);
                if (b)
                {
                    AlignFlags af = new AlignFlags();
                    af.fromInt(nval);
                    applyAlignFlags(af);
                }

                OnPropertyChanged("TextAlignFlags");
            }
        }

 
        // generation menu contextuel pour supprimer le texte
        public void ContextMenuCreate()
        {
            ContextMenu contextMenu = new ContextMenu();
                this.ContextMenu = contextMenu;

                MenuItem cm1 = new MenuItem();
                    cm1.Header = "Delete";
                cm1.HorizontalAlignment = HorizontalAlignment.Left;
                cm1.Click += ContextMenuItemDelete_Click;
                contextMenu.Items.Add(cm1);

                MenuItem cm2 = new MenuItem();
                cm2.Header = "Adapt font size to size of text";
                cm2.Click += ContextMenuItemAdaptFontSize_Click;
                contextMenu.Items.Add(cm2);

        }


        // pour le dragAdorner, on veut le controler
        public void Deselect()
        {
            if (isAdorned())
            {
                    removeAdorner();
            }
        }
        public void Select()
        {
            ctrlProperties.Model = this;
            ctrlProperties.SetType(ControlPropertiesType.Text);
        }
        /// <summary>
        /// Selection state is the adorner state, so a control that lost its adorner during a drag
        /// reads as unselected until it is re-adorned.
        /// </summary>
        public bool IsSelected()
        {
            bool b = isAdorned();
            return b;
        }

        /// <summary>
        /// This control is deselected along with the others and then selected again, so it ends as
        /// the only adorned IXControl in the grid.
        /// </summary>
        public void SelectThisDeselectOthers()
        {
            foreach (UIElement o in parentGrid.Children)
            {
                if (o is IXControl)
                {
                   
                    IXControl temp = (IXControl)o;
                    temp.Deselect();
                }
            }
            // A control already removed from the grid has no Parent, so it is neither selected nor
            // adorned.
            if (this.Parent != null)
            {
                Select();
                if (!isAdorned())
                {
                    addAdorner();
                }
            }
        }


         /// <summary>
         /// The getter builds a fresh PositioningInfo from the current state on each read.
         /// </summary>
         public PositioningInfo Position
        {
            get
            {
                PositioningInfo pos = new PositioningInfo(this);
                return pos;
            }
            set
            {
                Row = value.Row;
                RowSpan = value.RowSpan;
                Column = value.Column;
                ColumnSpan = value.ColumnSpan;
                // Height is set before AutoHeight because the AutoHeight setter overwrites Height.
                this.Width = value.Width;
                this.Height = value.Height;

                Thickness t = value.Margin;
                Margin = new Thickness(t.Left, t.Top, t.Right, t.Bottom);

                // When the height mode changes to manual, the AutoHeight setter replaces Height
                // with ActualHeight, so the requested Height is written again afterwards.
                if (AutoHeight != value.AutoHeight)
                {
                    AutoHeight = value.AutoHeight;
                    if (!value.AutoHeight)
                    { this.Height = value.Height; }
                }

                OnPropertyChanged("Position");
            }

        }

        public PositioningInfo SavedPosition
        {
            get
            {
                return savedPosition;
            }
            set
            {
                savedPosition = value;
            }
        }
        /// <summary>
        /// Row, Column and their spans read and write the Grid attached properties on this element.
        /// </summary>
        public int Row
        {
            get
            {
                return Grid.GetRow(this);
            }
            set
            {
                Grid.SetRow(this, value);
                OnPropertyChanged("Row");
            }
        }

        public int Column
        {
            get
            {
                return Grid.GetColumn(this);
            }
            set
            {
                Grid.SetColumn(this, value);
                OnPropertyChanged("Column");
            }
        }

        public int RowSpan
        {
            get
            {
                return Grid.GetRowSpan(this);
            }
            set
            {
                Grid.SetRowSpan(this, value);
                OnPropertyChanged("RowSpan");
            }
        }

        public int ColumnSpan
        {
            get
            {
                int i = Grid.GetColumnSpan(this);
                return i;
            }
            set
            {
                Grid.SetColumnSpan(this, value);
                OnPropertyChanged("ColumnSpan");
            }
        }

        public int Rotation
        {
            get
            {
                return rotation;
            }

            // Accepted range is -359 to 359; values outside it and unchanged values are ignored
            // without notification.
            set
            {
                if (value <= -360) { return; }
                if (value >= 360) { return; }
                if (rotation == value)
                    return;
                rotation = value;
                RotateTransform rt = new RotateTransform(rotation);
                this.LayoutTransform = rt;
                GridLayoutHelper.ResetMargin(this, false);
                // The selection is refreshed after the transform changes so the adorner is rebuilt
                // for the rotated element.
                SelectThisDeselectOthers();

                // Both names are raised because UIRotation reads through Rotation.
                OnPropertyChanged("UIRotation");
                OnPropertyChanged("Rotation");
            }
        }

        /// <summary>
        /// Dialog-facing form of Rotation: after the rotation is set it also forces layout and asks
        /// GridLayoutHelper to re-align the element in its cell.
        /// </summary>
        public int UIRotation
        {
            get
            {
                return Rotation;
            }
            set
            {
                Rotation = value;
                this.UpdateLayout();
                FrameworkElement p = this;
            

                GridLayoutHelper.ApplyCellAlignment(p, parentGrid, false); // on change layout directement en mode selected    
            }

        }
        /// <summary>
        /// 0 means Visible and 1 Collapsed; reading gives 1 for any state other than Visible,
        /// Hidden included.
        /// </summary>
        public int Hidden
        {
            get
            {
                int val = -1;
                val = (this.Visibility == Visibility.Visible) ? 0 : 1;

                return val;
            }
            set
            {
                if (value < 0) { return; }
                if (value > 1) { return; }
                this.Visibility = value == 0 ? Visibility.Visible : Visibility.Collapsed;
                OnPropertyChanged("Hidden");
            }
        }

        public bool AutoHeight
        {
            get
            {
                bool b = autoHeight;
                return b;
            }
            set
            {
                bool newval = value;
                // The position is saved before Height changes, so SavedPosition holds the
                // pre-change layout.
                SavedPosition = Position; // pour sauver la derniere position afin de la restaurer
                newval = value;
                if (newval)
                {
                    this.Height = double.NaN;
                }
                else
                {
                    // Switching to manual height fixes the current rendered height, rounded to a
                    // whole number, as the explicit Height.
                    this.Height = Convert.ToInt32(this.ActualHeight);
                }
                autoHeight = newval;

                OnPropertyChanged("AutoHeight");
                    
            }
        }
    }
}
