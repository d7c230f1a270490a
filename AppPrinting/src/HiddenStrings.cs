// STAND-IN: the members below stand for the obfuscator's hidden-string decoders of this
// library. They decode nothing: each returns an opaque token made from its arguments, never
// the plain string. The nested types exist only as the keys these calls name.
namespace App.Printing
{
    internal sealed partial class PrintSupport
    {
        internal sealed partial class DeviceReader
        {
            internal static string DecodeString(int a, int b, char c, int d) => HiddenString.Token(a, b, d);

            internal sealed partial class Helpers
            {
                internal static string Ⴄ(int a, int b, System.Type key) => HiddenString.Token(a, b, key?.Name);
                internal static string DecodeString(int a, int b, System.Type key) => HiddenString.Token(a, b, key?.Name);
                internal static string GetString(int a, int b, System.Type key) => HiddenString.Token(a, b, key?.Name);
            }
        }
    }

    internal static class HiddenString
    {
        internal static string Token(params object[] keys) => "#" + string.Join(".", keys);
    }

    internal static partial class Payloads
    {
        internal sealed class ႥႰ { }
        internal sealed class ႥႭ { }
        internal sealed class ႥႷ { }
        internal sealed class ႳႰ { }
        internal sealed class Record { }
    }

    internal static class SafetyOptionBuffer
    {
        internal sealed class Setting { }
    }

    internal static partial class ResourceTable
    {
        internal sealed class ResourceEntry { }
    }

    internal sealed class ႰႣ { }
    internal sealed class ႤႷ { }
    internal sealed class ႤႤ { }
}

namespace DeepSeaObfuscator
{
    internal sealed partial class ObfuscateAssemblyAttribute
    {
        internal static string Ⴄ(int a, int b, object key) => App.Printing.HiddenString.Token(a, b);
        internal static string DecodeString(int a, int b, object key) => App.Printing.HiddenString.Token(a, b);
        internal static string GetString(int a, int b, object key) => App.Printing.HiddenString.Token(a, b);
    }
}
