using System.Collections.Generic;
using System.Windows;
using VALBETOR;
using VALBETOR.Utils;
using ControlPropertiesTool;
using ControlPropertiesTool.Utils;

namespace App.UndoHistory
{
    /// <summary>
    /// Hält die Elemente der Zeichenfläche und vergibt fortlaufende Nummern für neue Elementnamen
    /// </summary>
    internal sealed class ElementCache
    {
        /// <summary>
        /// All state is static and shared by every instance, so the counters and element lists are
        /// global for the whole program.
        /// </summary>
        public static List<UIElement> visibleElements;
        public static List<UIElement> pendingElements;
        public static UIElement focusedElement;
        /// <summary>
        /// Each counter runs independently for its own name prefix; the NextFirstIndex through
        /// NextSixthIndex methods each read and advance exactly one of them.
        /// </summary>
        public static int FirstCounter;
        public static int SecondCounter;
        public static int ThirdCounter;
        public static int FourthCounter;
        public static int SixthCounter;
        public static int FifthCounter;

        static ElementCache()
        {
            visibleElements = new List<UIElement>();
            pendingElements = new List<UIElement>();
            FirstCounter = 0;
            SecondCounter = 0;
            ThirdCounter = 0;
            FourthCounter = 0;
            SixthCounter = 0;
            FifthCounter = 0;
        }

        public ElementCache()
        {
        }

        /// <summary>
        /// A null name skips the prefix check entirely, so this behaves as a plain increment.
        /// </summary>
        public static int NextFirstIndex(string name = null)
        {
            // The current value is handed out and the counter advances even when a name is given,
            // so each call uses up at least one number.
            int index = FirstCounter;
            FirstCounter++;
            if (name != null)
            {
                // Names that do not start with this prefix are ignored, and the running number is
                // returned unchanged.
                string prefix = XmlCustomWriter.LookupString(null, 1181184676, 4);
                if (name.StartsWith(prefix))
                {
                    int parsed = -1;
                    // Only a name of the form prefix followed by an integer larger than the next
                    // free number moves the counter forward; for example, with FirstCounter at 3
                    // and a suffix of 10, this returns 10 and leaves FirstCounter at 11. A smaller
                    // or equal suffix, a non-numeric suffix or an empty suffix keeps the plain
                    // running number.
                    if (int.TryParse(name.Substring(prefix.Length, name.Length - prefix.Length), out parsed) && parsed > index)
                    {
                        index = parsed;
                        // Jumping past the parsed suffix keeps later numbers from repeating a name
                        // already in use.
                        FirstCounter = parsed + 1;
                    }
                }
            }
            return index;
        }

        public static int NextSecondIndex(string name = null)
        {
            int index = SecondCounter;
            SecondCounter++;
            if (name != null)
            {
                string prefix = SimpleTextToMmConverter.DecodeString(null, 2, 571029945);
                if (name.StartsWith(prefix))
                {
                    int parsed = -1;
                    if (int.TryParse(name.Substring(prefix.Length, name.Length - prefix.Length), out parsed) && parsed > index)
                    {
                        index = parsed;
                        SecondCounter = parsed + 1;
                    }
                }
            }
            return index;
        }

        public static int NextThirdIndex(string name = null)
        {
            int index = ThirdCounter;
            ThirdCounter++;
            if (name != null)
            {
                string prefix = ExportTo.GetResourceString(name, typeof(UndoManager), 5, 1863426809);
                if (name.StartsWith(prefix))
                {
                    int parsed = -1;
                    if (int.TryParse(name.Substring(prefix.Length, name.Length - prefix.Length), out parsed) && parsed > index)
                    {
                        index = parsed;
                        ThirdCounter = parsed + 1;
                    }
                }
            }
            return index;
        }

        public static int NextFourthIndex(string name = null)
        {
            int index = FourthCounter;
            FourthCounter++;
            if (name != null)
            {
                string prefix = XmlCustomWriter.LookupString(null, 1181184685, 7);
                if (name.StartsWith(prefix))
                {
                    int parsed = -1;
                    if (int.TryParse(name.Substring(prefix.Length, name.Length - prefix.Length), out parsed) && parsed > index)
                    {
                        index = parsed;
                        FourthCounter = parsed + 1;
                    }
                }
            }
            return index;
        }

        public static int NextFifthIndex(string name = null)
        {
            int index = FifthCounter;
            FifthCounter++;
            if (name != null)
            {
                string prefix = ExportTo.GetResourceString(name, typeof(CanvasInfo), 5, 1863426803);
                if (name.StartsWith(prefix))
                {
                    int parsed = -1;
                    if (int.TryParse(name.Substring(prefix.Length, name.Length - prefix.Length), out parsed) && parsed > index)
                    {
                        index = parsed;
                        FifthCounter = parsed + 1;
                    }
                }
            }
            return index;
        }

        public static int NextSixthIndex(string name = null)
        {
            int index = SixthCounter;
            SixthCounter++;
            if (name != null)
            {
                string prefix = XmlCustomConst.DecodeString(name, 1034390769, 4);
                if (name.StartsWith(prefix))
                {
                    int parsed = -1;
                    if (int.TryParse(name.Substring(prefix.Length, name.Length - prefix.Length), out parsed) && parsed > index)
                    {
                        index = parsed;
                        SixthCounter = parsed + 1;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Sets all six counters back to 0 but leaves the element lists and the focused element as
        /// they are; after this, numbering restarts unless names passed in push the counters
        /// forward again.
        /// </summary>
        public static void ResetCounters()
        {
            FirstCounter = 0;
            SecondCounter = 0;
            ThirdCounter = 0;
            FourthCounter = 0;
            SixthCounter = 0;
            FifthCounter = 0;
        }
    }
}
