/*
 * A WPF control pairs a check box with a text box, so a value can be switched on and edited, or
 * switched off and cleared. The check box handlers unlock or lock the text box. The Value setter
 * writes the shared currentName field, the text box text and the check box state together. Typed
 * input and the Space key are filtered before they reach the text box, and when focus leaves, the
 * text is checked against a pattern and then either stored or replaced. ValueChanged bubbles up
 * when losing focus changes the value, or when a click unchecks the box.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ControlPropertiesTool.Utils;
using VALBETOR.Utils;
namespace ControlPropertiesTool.MyUserControls
{
    public partial class AliasUserControl : UserControl
    {
        #region Members
        /// <summary>
        /// Backing store for Value; it can lag behind the text box text while the user types, until
        /// LostFocus copies the text in.
        /// </summary>
        private string currentName;
        #endregion

        #region Constructor
        public AliasUserControl()
        {
            this.InitializeComponent();
            // Starts unchecked, with an empty value and a locked text box, the same state the
            // Unchecked handler leaves behind.
            StatusCheckBox.IsChecked = false;
            currentName = string.Empty;
            this.ValueTextBox.IsEnabled = false;
            this.ValueTextBox.IsReadOnly = true;
        }
        #endregion

        #region Properties
        public bool IsStatusEnabled
        {
            get
            {
                return this.StatusCheckBox.IsChecked == true;
            }
            set
            {
                // Writes only on a real change, so the check box does not raise Checked or
                // Unchecked when its state already matches.
                if (this.StatusCheckBox.IsChecked != value)
                {
                    if (value == true)
                        this.StatusCheckBox.IsChecked = true;
                    else
                        this.StatusCheckBox.IsChecked = false;
                }
            }
        }

        public string Value
        {
            get
            {
                return currentName;
            }
            set
            {
                currentName = value;
                this.ValueTextBox.Text = currentName;
                // A non-empty value ticks the check box, and a null or empty one clears it; for
                // example, setting "" unchecks it.
                if (string.IsNullOrEmpty(currentName) == false)
                    this.StatusCheckBox.IsChecked = true;
                else this.StatusCheckBox.IsChecked = false;
            }
        }
        #endregion

        private void checkBoxStatus_Checked(object sender, RoutedEventArgs e)
        {
            this.ValueTextBox.IsEnabled = true;
            this.ValueTextBox.IsReadOnly = false;
        }
        private void checkBoxStatus_Unchecked(object sender, RoutedEventArgs e)
        {
            this.ValueTextBox.IsEnabled = false;
            this.ValueTextBox.IsReadOnly = true;
            // Clearing goes through the Value setter, so the text box is emptied too; the guard
            // skips the write when Value is already empty.
            if (string.IsNullOrEmpty(Value) == false)
                Value = string.Empty;
        }
        private void textBoxName_TextCompositionEventHandler(object sender, TextCompositionEventArgs e)
        {
            // Marking the input as handled drops it, so any typed text that matches the decoded
            // pattern never enters the text box.
            e.Handled = Regex.IsMatch(e.Text, SimpleTextToMmConverter.DecodeString(null, 7, 571030451));
        }
        private void textBoxName_LostFocus(object sender, RoutedEventArgs e)
        {
            // The old value is kept so that, after validation, the event is raised only when the
            // value really changed.
            object oldValue = Value;
            // When the text matches this second pattern, a resource message is shown and Value is
            // reset through its setter, which also rewrites the text box and the check box.
            if (Regex.IsMatch(this.ValueTextBox.Text, SimpleTextToMmConverter.DecodeString(null, 2, 571030454)))
            {
                MessageBox.Show(ExportTo.GetResourceString(null, typeof(SimplePixelToMmConverter), 5, 1863426131));
                Value = XmlCustomConst.DecodeString(null, 1034390769, 7);
            }
            else
            {
                // Accepted text goes straight into the field and bypasses the setter, so the check
                // box state is left untouched.
                currentName = this.ValueTextBox.Text;
            }

            // This is an ordinal string comparison: a value going from "a" to "a" raises nothing,
            // while "a" to "b" raises the event.
            if ((string)oldValue != Value)
                RaiseValueChangedEvent();
        }
        private void textBoxName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Swallows the Space key so it never reaches the text box.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        #region RoutedEvents

        #region ValueChangedEvent
        // Create a custom routed event by first registering a RoutedEventID
        // This event uses the bubbling routing strategy
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("System.Windows.RoutedEventHandler", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AliasUserControl));

        // Provide CLR accessors for the event
        public event RoutedEventHandler ValueChanged
        {
            // Handlers attach to the routed event, so parent elements can also catch it as it
            // bubbles up.
            add { this.AddHandler(ValueChangedEvent, value); }
            remove { this.RemoveHandler(ValueChangedEvent, value); }
        }

        // This method raises the ValueChanged event
        void RaiseValueChangedEvent()
        {
            // The args carry only the event identity; listeners read Value from the control
            // itself.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ValueChangedEvent);
            RaiseEvent(newEventArgs);
        }
        #endregion

        private void checkBoxStatus_Click(object sender, RoutedEventArgs e)
        {
            // Only a click that leaves the box unchecked raises the event here; ticking it does
            // not change the value until text is entered and focus leaves.
            if (this.StatusCheckBox.IsChecked == false)
            {
                RaiseValueChangedEvent();
            }
        }
        #endregion //RoutedEvents
    }
}
