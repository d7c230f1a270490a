using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ControlPropertiesTool.Utils;
using VALBETOR.Utils;

namespace ControlPropertiesTool
{
    public class AlignFlagsExt : AlignFlags
    {
        /// <summary>
        /// Rewrites the attached editor's text from the current flags; called after every
        /// overridden setter so the box never shows a stale value.
        /// </summary>
        private void FlagsChanged()
        {
            // With no editor attached there is nothing to refresh, so flag changes are kept
            // silently.
            if (tm.Editor == null)
                return;
            // The value comes from toInt() after the base setter has stored the new flag, so it
            // includes the change just made.
            int temp = toInt();
            tm.Editor.Text = SimpleTextToMmConverter.DecodeString(null, 4, 571030345)
                + SimplePixelToMmConverter.FormatValue<string>(ref temp,
                    ExportTo.GetResourceString(null, typeof(PositioningInfo), 7, 1863426134), 47, 106);

        }
        public override int HAlign { get => base.HAlign;
            set { base.HAlign = value; FlagsChanged(); } }
        public override int VAlign { get => base.VAlign;
            set { base.VAlign = value; FlagsChanged(); } }
        public override bool TextDontClip { get => base.TextDontClip;
            set { base.TextDontClip = value; FlagsChanged(); } }
        public override bool TextExpandTabs { get => base.TextExpandTabs;
            set { base.TextExpandTabs = value; FlagsChanged(); } }
        public override bool TextIncludeTrailingSpaces {
            get => base.TextIncludeTrailingSpaces;
            set {base.TextIncludeTrailingSpaces = value; FlagsChanged(); } }
        public override bool TextShowMnemonic
        { get => base.TextShowMnemonic; set { base.TextShowMnemonic = value; FlagsChanged(); } }
        public override bool TextSingleLine { get => base.TextSingleLine;
            set { base.TextSingleLine = value; FlagsChanged(); } }
        public override bool TextWordWrap { get => base.TextWordWrap;
            set { base.TextWordWrap = value; FlagsChanged(); } }

        /// <summary>
        /// Each assignment goes through an overridden setter and so triggers FlagsChanged once per
        /// property, eight refreshes in all.
        /// </summary>
        private void SetValuesFrom(AlignFlags align)
        {
            HAlign = align.HAlign;
            VAlign = align.VAlign;
            TextSingleLine = align.TextSingleLine;
            TextDontClip = align.TextDontClip;
            TextExpandTabs = align.TextExpandTabs;
            TextShowMnemonic = align.TextShowMnemonic;
            TextWordWrap = align.TextWordWrap;
            TextIncludeTrailingSpaces = align.TextIncludeTrailingSpaces;
        }

        SimpleVAlignementConverter.TextBoxHolder tm = new SimpleVAlignementConverter.TextBoxHolder();
        /// <summary>
        /// Chaining to the single-argument constructor copies the values before the editor is set,
        /// so those copies never write to this box; it shows nothing until the next flag change.
        /// </summary>
        public AlignFlagsExt(AlignFlags align, ref TextBox txt) : this(align)
        {
            tm.Editor = txt;
        }
        public AlignFlagsExt(AlignFlags align)
        {
            // The editor is still null here, so the setter calls made by the copy return early.
            SetValuesFrom(align);
            tm.Editor = null;
        }

        static AlignFlagsExt()
        {
            SimpleHAlignementConverter.InitializeResources();
        }

        /// <summary>
        /// The strings are joined only when salt XOR key minus 26 is zero; any other pair gives
        /// null.
        /// </summary>
        internal static string ConcatStrings<TSecond, TFirst>(TFirst first, TSecond second, char key, short salt)
            where TSecond : class
            where TFirst : class
        {
            if ((salt ^ key) - 26 != 0)
                return null;
            return string.Concat((string)(object)first, (string)(object)second);
        }

        /// <summary>
        /// A key and salt whose XOR is not 45 skip Run and return 4.
        /// </summary>
        internal static int RunApplication<TApp>(TApp application, short key, short salt)
            where TApp : Application
        {
            if ((key ^ salt) - 45 != 0)
                return 4;
            return application.Run();
        }

        internal static string ConcatFourStrings<TFourth, TFirst, TSecond, TThird>(TFirst first, TSecond second, TThird third, TFourth fourth, char key, short salt)
            where TFourth : class
            where TFirst : class
            where TSecond : class
            where TThird : class
        {
            if ((salt ^ key) - 47 != 0)
                return null;
            return string.Concat((string)(object)first, (string)(object)second, (string)(object)third, (string)(object)fourth);
        }

        /// <summary>
        /// Text is written only when salt equals key; otherwise the box is left unchanged.
        /// </summary>
        internal static void SetText<TBox, TText>(TBox box, TText text, char key, int salt)
            where TBox : TextBox
            where TText : class
        {
            if ((salt ^ key) != 0)
                return;
            box.Text = (string)(object)text;
        }

        internal static Assembly GetOwnAssembly(char key, short salt)
        {
            if ((salt ^ key) - 47 != 0)
                return null;
            return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// When the XOR check fails, a fixed constant is returned in place of the drag's horizontal
        /// change.
        /// </summary>
        internal static double GetHorizontalDelta<TArgs>(TArgs args, short key, int salt)
            where TArgs : DragDeltaEventArgs
        {
            if ((key ^ salt) - 61 != 0)
                return 0.10496675477259755;
            return args.HorizontalChange;
        }

        internal static void WriteBytes<TStream>(TStream stream, byte[] buffer, int offset, int count, short salt, char key)
            where TStream : Stream
        {
            if ((key ^ salt) - 75 != 0)
                return;
            stream.Write(buffer, offset, count);
        }
    }
}
