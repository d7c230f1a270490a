/*
 * A WPF dialog edits a copy of a PrintSettings object. The constructor maps the presentation value
 * and the eject/retract mode and timeout onto two combo boxes and two text boxes. The selection
 * handlers enable or disable each text box to match its combo box. The apply handler parses the
 * controls back into the copy and closes with DialogResult true only when the result passes
 * validation. PrintSettings uses -1 to mean a value is unset.
 */
using System;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VALBETOR;

namespace ControlPropertiesTool
{
    using System.Security;
    using System.Text.RegularExpressions;
    using ControlPropertiesTool.Utils;

    public partial class PrintSettingsForm : Window
    {
        private PrintSettings _settings;

        public PrintSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public PrintSettingsForm(PrintSettings settings)
        {
            InitializeComponent();
            // Edits go to a shallow copy, so the object passed in keeps its values even if the
            // dialog is cancelled or fails validation.
            Settings = settings.ShallowCopy();
            // A negative presentation means unset, so combo index 0 is chosen and the text box is
            // disabled. Any value of 0 or more selects index 1 and shows the number.
            if (Settings.Presentation >= 0)
            {
                PresentationComboBox.SelectedIndex = 1;
                PresentationTextBox.Text = Settings.Presentation.ToString();
            }
            else
            {
                PresentationComboBox.SelectedIndex = 0;
                PresentationTextBox.IsEnabled = false;
                PresentationTextBox.Text = "printsettings.presentation";
            }


            // Combo index 0 means no eject/retract, 1 means Eject and 2 means Retract.
            // _Apply_Click reads any index above 1 as Retract.
            if (Settings.EjectRetractFlag == EjectRetractType.Eject)
            {
                EjectRetractComboBox.SelectedIndex = 1;
            }
            else
                if (Settings.EjectRetractFlag == EjectRetractType.Retract)
                {
                    EjectRetractComboBox.SelectedIndex = 2;
                }
                else
                {
                    EjectRetractComboBox.SelectedIndex = 0;
                }
            if (EjectRetractComboBox.SelectedIndex != 0)
            {
                // A negative timeout with a mode selected leaves the box enabled but holding
                // non-numeric text. Applying that text fails to parse, and the dialog rejects it.
                if (Settings.EjectRetractTimeout >= 0)
                {
                    EjectRetractTimeoutTextBox.Text = Settings.EjectRetractTimeout.ToString();
                }
                else
                {
                    EjectRetractTimeoutTextBox.Text = "printsettings.msec";
                }
            }
            else
            {
                EjectRetractTimeoutTextBox.IsEnabled = false;
                EjectRetractTimeoutTextBox.Text = "printsettings.importanttomsec";
            }
        }

        /// <summary>
        /// Builds the text the box would hold by appending the typed characters to its current
        /// text. It blocks the input if the text matches the pattern or does not parse as an int.
        /// For example, "12" plus "3" gives "123" and is accepted, while "-" typed into an empty
        /// box is blocked.
        /// </summary>
        private void CheckTextKeyDown(object sender, TextCompositionEventArgs e)
        {
            var regex = new Regex("maximum.positionpattern");
            bool isValid = !regex.IsMatch(e.Text);
            if (isValid)
            {
                string proposed = ((TextBox) sender).Text + e.Text;
                int newInt;
                isValid = int.TryParse(proposed, out newInt);
            }
            e.Handled = !isValid;
        }

        private void _Exit_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// The settings are updated field by field, so a parse failure partway through leaves the
        /// copy partly changed even though the dialog stays open.
        /// </summary>
        private void _Apply_Click(object sender, RoutedEventArgs e)
        {
            bool isValid = true;
            try
            {
                if (PresentationComboBox.SelectedIndex > 0)
                {
                    if (string.IsNullOrEmpty(PresentationTextBox.Text))
                    {
                        isValid = false;
                        Settings.Presentation = -1;
                    }
                    else
                    {
                        // Parsing as decimal before converting accepts fractional text.
                        // Convert.ToInt32 rounds half to even, so "2.5" becomes 2. Text that is
                        // too large for an int throws and is caught below.
                        Settings.Presentation = Convert.ToInt32(decimal.Parse(PresentationTextBox.Text));
                    }
                }
                else
                {
                    Settings.Presentation = -1;
                }

                if (EjectRetractComboBox.SelectedIndex == 1)
                {
                    Settings.EjectRetractFlag = EjectRetractType.Eject;
                }
                else
                {
                    if (EjectRetractComboBox.SelectedIndex > 1)
                    {
                        Settings.EjectRetractFlag = EjectRetractType.Retract;
                    }
                    else
                    {
                        Settings.EjectRetractFlag = EjectRetractType.None;
                    }
                }
                // An empty timeout with a mode selected stores -1, which the check after the try
                // block rejects.
                if (EjectRetractComboBox.SelectedIndex > 0 && !string.IsNullOrEmpty(EjectRetractTimeoutTextBox.Text))
                {
                    Settings.EjectRetractTimeout = Convert.ToInt32(decimal.Parse(EjectRetractTimeoutTextBox.Text));
                }
                else
                {
                    Settings.EjectRetractTimeout = -1;
                }
            }
            catch (Exception)
            {
                isValid = false;
            }
            // An eject or retract mode needs a timeout of 0 or more. A mode of None may keep -1.
            if (Settings.EjectRetractFlag != EjectRetractType.None)
            {
                if (Settings.EjectRetractTimeout < 0)
                {
                    isValid = false;
                }
            }
            if (!isValid)
            {
                MessageBox.Show("Please enter valid print settings.");
                return;
            }
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Enabling the box keeps its text. Disabling it replaces the text with the placeholder,
        /// which _Apply_Click ignores because index 0 forces the timeout to -1.
        /// </summary>
        private void comboBoxEjectRetract_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (EjectRetractComboBox.SelectedIndex > 0)
            {
                EjectRetractTimeoutTextBox.IsEnabled = true;
            }
            else
            {
                EjectRetractTimeoutTextBox.IsEnabled = false;
                EjectRetractTimeoutTextBox.Text = "printsettings.importanttomsec";
            }
        }

        private void comboBoxPresentation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (PresentationComboBox.SelectedIndex > 0)
            {
                PresentationTextBox.IsEnabled = true;
            }
            else
            {
                PresentationTextBox.IsEnabled = false;
                PresentationTextBox.Text = "printsettings.presentation";
            }
        }
    }

    public class PrintSettings
    {
        /// <summary>
        /// Negative presentation or timeout values mean unset, matching the parameterless
        /// constructor.
        /// </summary>
        public PrintSettings(int presentation, EjectRetractType ejectRetractFlag, int ejectRetractTimeout)
        {
            Presentation = presentation;
            EjectRetractFlag = ejectRetractFlag;
            EjectRetractTimeout = ejectRetractTimeout;
        }

        public PrintSettings()
        {
            Presentation = -1;
            EjectRetractFlag = EjectRetractType.None;
            EjectRetractTimeout = -1;
        }

        private int _presentation;

        public int Presentation
        {
            get { return _presentation; }
            set { _presentation = value; }
        }

        private EjectRetractType _ejectRetractFlag;

        public EjectRetractType EjectRetractFlag
        {
            get { return _ejectRetractFlag; }
            set { _ejectRetractFlag = value; }
        }

        private int _ejectRetractTimeout;

        public int EjectRetractTimeout
        {
            get { return _ejectRetractTimeout; }
            set { _ejectRetractTimeout = value; }
        }

        public PrintSettings ShallowCopy()
        {
            return (PrintSettings)MemberwiseClone();
        }

        /// <summary>
        /// Compares all three values field by field. Passing null throws a NullReferenceException.
        /// </summary>
        public bool IsEqual(PrintSettings st)
        {
            return Presentation == st.Presentation && EjectRetractFlag == st.EjectRetractFlag &&
                   EjectRetractTimeout == st.EjectRetractTimeout;
        }
    }
}
