/*
 * Holds a set of on/off markers, one for each layout, font, text and barcode setting of a control.
 * Each public property reads or writes one private bool, and its setter raises PropertyChanged
 * with a fixed name string. BarcodeOptionsAlias reads and writes five barcode markers as one
 * group. The constructor gives every marker the same starting value, isEmpty reports whether none
 * is set, and Clone copies the whole set at once.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace VALBETOR.CustomControls
{
    public partial class AliasName: ICloneable
    {
        /// <summary>
        /// The initialisers make every marker false, but the constructor then overwrites all 34
        /// with its argument, so these defaults only matter if another constructor is added.
        /// </summary>
        private bool _row = false;
        private bool _column = false;
        private bool _rowspan = false;
        private bool _columnspan = false;
        private bool _ha = false;
        private bool _va = false;
        private bool _height = false;
        private bool _width = false;
        private bool _margins = false;
        private bool _rotation = false;
        private bool _aspect = false;
        private bool _source = false;
        private bool _text = false;
        private bool _fontname = false;
        private bool _fontsize = false;
        private bool _fontweight = false;
        private bool _fontstyle = false;
        private bool _fontantialias = false;
        private bool _alignment = false;
        private bool _barcode_value = false;
        private bool _barcode_type = false;
        private bool _barcode_vtext = false;
        private bool _barcode_line_length = false;
        private bool _barcode_line_thickness = false;
        private bool _barcode_stroke_thickness = false;
        private bool _barcode_line_style = false;
        private bool _barcode_corner_radius = false;
        private bool _barcode_print_settings = false;
        /// <summary>
        /// These five fields have no leading underscore. They are the markers that
        /// BarcodeOptionsAlias sets and tests together, so a new option marker must be added there
        /// as well as to isEmpty and the constructor.
        /// </summary>
        private bool barcode_input_mode = false;
        private bool barcode_primary = false;
        private bool barcode_option1 = false;
        private bool barcode_option2 = false;
        private bool barcode_option3 = false;
        /// <summary>
        /// The last marker; isEmpty checks it too, so it counts towards non-empty even though it is
        /// not a barcode or layout setting.
        /// </summary>
        private bool _hidden = false;
        /// <summary>
        /// Assigns val to each marker field listed in this body, so new AliasName(true) turns
        /// every marker on.
        /// </summary>
        public AliasName(bool val = false)
        {
            _row = val;
            _column = val;
            _rowspan = val;
            _columnspan = val;
            _ha = val;
            _va = val;
            _height = val;
            _width = val;
            _margins = val;
            _rotation = val;
            _aspect = val;
            _source = val;
            _text = val;
            _fontname = val;
            _fontsize = val;
            _fontweight = val;
            _fontstyle = val;
            _fontantialias = val;
            _alignment = val;
            _barcode_value = val;
            _barcode_type = val;
            _barcode_vtext = val;
            _barcode_line_length = val;
            _barcode_line_thickness = val;
            _barcode_stroke_thickness = val;
            _barcode_line_style = val;
            _barcode_corner_radius = val;
            _barcode_print_settings = val;
            barcode_input_mode = val;
            barcode_primary = val;
            barcode_option1 = val;
            barcode_option2 = val;
            barcode_option3 = val;
            _hidden = val;
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy. Copying the bool markers gives the clone
        /// independent values, but the PropertyChanged delegate reference is copied as well, so
        /// handlers subscribed to the original also receive events raised by the clone.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Like most setters below, this raises PropertyChanged on every assignment, even when the
        /// value is unchanged. The name sent is the field name "_row", not "RowAlias", so a
        /// listener that filters by property name must match these strings.
        /// </summary>
        public bool RowAlias
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
                OnPropertyChanged("_row");
            }
        }
        public bool ColumnAlias
        {
            get
            {
                return _column;
            }
            set
            {
                _column = value;
                OnPropertyChanged("_column");
            }
        }
        public bool RowSpanAlias
        {
            get
            {
                return _rowspan;
            }
            set
            {
                _rowspan = value;
                OnPropertyChanged("_rowspan");
            }
        }
        public bool ColumnSpanAlias
        {
            get
            {
                return _columnspan;
            }
            set
            {
                _columnspan = value;
                OnPropertyChanged("_columnspan");
            }
        }
        public bool HorizontalAnchorAlias
        {
            get
            {
                return _ha;
            }
            set
            {
                _ha = value;
                OnPropertyChanged("_ha");
            }
        }
        public bool VerticalAnchorAlias
        {
            get
            {
                return _va;
            }
            set
            {
                _va = value;
                OnPropertyChanged("_va");
            }
        }
        public bool HeightAlias
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                OnPropertyChanged("_height");
            }
        }
        public bool WidthAlias
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                OnPropertyChanged("_width");
            }
        }
        public bool MarginAlias
        {
            get
            {
                return _margins;
            }
            set
            {
                _margins = value;
                OnPropertyChanged("_margins");
            }
        }
        public bool RotationAlias
        {
            get
            {
                return _rotation;
            }
            set
            {
                _rotation = value;
                OnPropertyChanged("_rotation");
            }
        }
        /// <summary>
        /// Unlike its neighbours, this setter reports the name "aspectRatio" rather than the field
        /// name "_aspect"; listeners must use that string.
        /// </summary>
        public bool AspectAlias
        {
            get
            {
                return _aspect;
            }
            set
            {
                _aspect = value;
                OnPropertyChanged("aspectRatio");
            }
        }
        public bool SourceAlias
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
                OnPropertyChanged("_source");
            }
        }
        public bool TextAlias
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                OnPropertyChanged("_text");
            }
        }
        public bool FontNameAlias
        {
            get
            {
                return _fontname;
            }
            set
            {
                _fontname = value;
                OnPropertyChanged("_fontname");
            }
        }
        public bool FontSizeAlias
        {
            get
            {
                return _fontsize;
            }
            set
            {
                _fontsize = value;
                OnPropertyChanged("_fontsize");
            }
        }
        public bool FontWeightAlias
        {
            get
            {
                return _fontweight;
            }
            set
            {
                _fontweight = value;
                OnPropertyChanged("_fontweight");
            }
        }
        public bool FontStyleAlias
        {
            get
            {
                return _fontstyle;
            }
            set
            {
                _fontstyle = value;
                OnPropertyChanged("_fontstyle");
            }
        }
        public bool FontAntialiasAlias
        {
            get
            {
                return _fontantialias;
            }
            set
            {
                _fontantialias = value;
                OnPropertyChanged("_fontantialias");
            }
        }
        public bool AlignementFlagsAlias
        {
            get
            {
                return _alignment;
            }
            set
            {
                _alignment = value;
                OnPropertyChanged("_alignment");
            }
        }
        /// <summary>
        /// The notification name here is "value", not "_barcode_value" or "BarcodeValueAlias".
        /// </summary>
        public bool BarcodeValueAlias
        {
            get
            {
                return _barcode_value;
            }
            set
            {
                _barcode_value = value;
                OnPropertyChanged("value");
            }
        }
        public bool BarcodeTypeAlias
        {
            get
            {
                return _barcode_type;
            }
            set
            {
                _barcode_type = value;
                OnPropertyChanged("_barcode_type");
            }
        }
        /// <summary>
        /// The setter reports "vtext" as the changed name, dropping the "_barcode_" prefix of the
        /// field.
        /// </summary>
        public bool BarcodeTextAlias
        {
            get
            {
                return _barcode_vtext;
            }
            set
            {
                _barcode_vtext = value;
                OnPropertyChanged("vtext");
            }
        }
        /// <summary>
        /// Whether the line length is an alias; isEmpty checks it too.
        /// </summary>
        public bool LineLengthAlias
        {
            get
            {
                return _barcode_line_length;
            }
            set
            {
                // This setter raises no PropertyChanged, so a listener sees a change to this
                // marker only by reading it again.
                _barcode_line_length = value;
            }
        }
        /// <summary>
        /// Notifies under "line_thickness", without the "_barcode_" prefix of the field.
        /// </summary>
        public bool LineThicknessAlias
        {
            get
            {
                return _barcode_line_thickness;
            }
            set
            {
                _barcode_line_thickness = value;
                OnPropertyChanged("line_thickness");
            }
        }
        public bool StrokeThicknessAlias
        {
            get
            {
                return _barcode_stroke_thickness;
            }
            set
            {
                _barcode_stroke_thickness = value;
                OnPropertyChanged("_barcode_stroke_thickness");
            }
        }
        /// <summary>
        /// Notifies under "line_style", without the field's "_barcode_" prefix.
        /// </summary>
        public bool LineStyleAlias
        {
            get
            {
                return _barcode_line_style;
            }
            set
            {
                _barcode_line_style = value;
                OnPropertyChanged("line_style");
            }
        }
        public bool CornerRadiusAlias
        {
            get
            {
                return _barcode_corner_radius;
            }
            set
            {
                _barcode_corner_radius = value;
                OnPropertyChanged("_barcode_corner_radius");
            }
        }
        /// <summary>
        /// Notifies under "print_settings", without the field's "_barcode_" prefix.
        /// </summary>
        public bool PrintSettingsAlias
        {
            get
            {
                return _barcode_print_settings;
            }
            set
            {
                _barcode_print_settings = value;
                OnPropertyChanged("print_settings");
            }
        }
        public bool BarcodeInputModeAlias
        {
            get
            {
                return barcode_input_mode;
            }
            set
            {
                barcode_input_mode = value;
                OnPropertyChanged("barcode_input_mode");
            }
        }
        public bool BarcodePrimaryAlias
        {
            get
            {
                return barcode_primary;
            }
            set
            {
                barcode_primary = value;
                OnPropertyChanged("barcode_primary");
            }
        }
        public bool BarcodeOption1Alias
        {
            get
            {
                return barcode_option1;
            }
            set
            {
                barcode_option1 = value;
                OnPropertyChanged("barcode_option1");
            }
        }
        public bool BarcodeOption2Alias
        {
            get
            {
                return barcode_option2;
            }
            set
            {
                barcode_option2 = value;
                OnPropertyChanged("barcode_option2");
            }
        }
        public bool BarcodeOption3Alias
        {
            get
            {
                return barcode_option3;
            }
            set
            {
                barcode_option3 = value;
                OnPropertyChanged("barcode_option3");
            }
        }
        /// <summary>
        /// A composite over the five option markers, with no field of its own.
        /// </summary>
        public bool BarcodeOptionsAlias
        {
            set
            {
                // Goes through the five public setters rather than the fields, so one assignment
                // raises five separate PropertyChanged events, in this order, each with its own
                // marker name.
                BarcodeInputModeAlias = value;
                BarcodePrimaryAlias = value;
                BarcodeOption1Alias = value;
                BarcodeOption2Alias = value;
                BarcodeOption3Alias = value;
            }
            // Returns true if any of the five option markers is set, stopping at the first true
            // one. For example, with only BarcodeOption2Alias true, the first three tests fail and
            // the fourth returns true. After setting this property to false, it reads false.
            get
            {
                if (BarcodeInputModeAlias)
                    return true;
                if (BarcodePrimaryAlias)
                    return true;
                if (BarcodeOption1Alias)
                    return true;
                if (BarcodeOption2Alias)
                    return true;
                return BarcodeOption3Alias;
            }
        }

        /// <summary>
        /// Notifies under "hidden" rather than the field name "_hidden".
        /// </summary>
        public bool HiddenAlias
        {
            get
            {
                return _hidden;
            }
            set
            {
                _hidden = value;
                OnPropertyChanged("hidden");
            }
        }

        /// <summary>
        /// Returns true only when all 34 markers are false. It checks each field directly, in
        /// declaration order, and returns false at the first one that is set. new AliasName() or
        /// new AliasName(false) gives true; setting any single property, such as HiddenAlias, to
        /// true makes it false. Reading the fields directly means that no events are raised and
        /// that BarcodeOptionsAlias is not consulted separately.
        /// </summary>
        public bool isEmpty()
        {
            bool result = false;
            if (_row)
                return false;
            if (_column)
                return false;
            if (_rowspan)
                return false;
            if (_columnspan)
                return false;
            if (_ha)
                return false;
            if (_va)
                return false;
            if (_height)
                return false;
            if (_width)
                return false;
            if (_margins)
                return false;
            if (_rotation)
                return false;
            if (_aspect)
                return false;
            if (_source)
                return false;
            if (_text)
                return false;
            if (_fontname)
                return false;
            if (_fontsize)
                return false;
            if (_fontweight)
                return false;
            if (_fontstyle)
                return false;
            if (_fontantialias)
                return false;
            if (_alignment)
                return false;
            if (_barcode_value)
                return false;
            if (_barcode_type)
                return false;
            if (_barcode_vtext)
                return false;
            if (_barcode_line_length)
                return false;
            if (_barcode_line_thickness)
                return false;
            if (_barcode_stroke_thickness)
                return false;
            if (_barcode_line_style)
                return false;
            if (_barcode_corner_radius)
                return false;
            if (_barcode_print_settings)
                return false;
            if (barcode_input_mode)
                return false;
            if (barcode_primary)
                return false;
            if (barcode_option1)
                return false;
            if (barcode_option2)
                return false;
            if (barcode_option3)
                return false;
            if (_hidden)
                return false;

            // This is reached only after every test above has failed, so the set holds no active
            // marker.
            result = true;
            return result;
        }
        /// <summary>
        /// Raised by the property setters with the name strings chosen in each setter. A copy made
        /// by Clone shares whatever handlers are attached when the copy is taken.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached, so setters can be used before anyone
        /// subscribes.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            // Reading the delegate into a local first means that a handler removed between the
            // null test and the call cannot leave Invoke working on a null reference; the snapshot
            // taken here is the list that gets called.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // The sender is this instance, so a handler attached to both an original and its
                // clone can tell them apart by the sender.
                handler.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
