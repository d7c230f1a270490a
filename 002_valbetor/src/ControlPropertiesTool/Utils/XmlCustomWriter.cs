namespace ControlPropertiesTool.Utils
{
    public partial class XmlCustomWriter
    {
        /// <summary>
        /// STAND-IN for the obfuscator's hidden-string decoder behind this name: it decodes nothing
        /// and returns an opaque token made from its arguments, never the plain string.
        /// </summary>
        internal static string LookupString(object owner, int key, int length) => "#" + key + "." + length;

        /// <summary>The choices of the new-label window: unit index, width (Length), resolution (Offset), printer (Title) and file name (Text).</summary>
        internal sealed class CellInfo
        {
            internal int Index;
            internal int Length;
            internal int Offset;
            internal string Title;
            internal string Text;
        }
    }
}
