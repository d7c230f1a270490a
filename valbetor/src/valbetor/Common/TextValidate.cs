using System.Text.RegularExpressions;

namespace valbetor.Common
{
    /// <summary>Checks of typed or imported texts.</summary>
    public static class TextValidate
    {
        /// <summary>Only digits, at least one.</summary>
        public static bool IsNumber(string text)
        {
            return Regex.IsMatch(text, "^[0-9]+$");
        }

        /// <summary>Letters, digits and underscores only (an order number), at least one.</summary>
        public static bool IsNatural_Number(string text)
        {
            return text != null && Regex.IsMatch(text, "^[A-Za-z0-9_]+$");
        }

        /// <summary>Holds a Chinese character.</summary>
        public static bool IsChinese(string text)
        {
            return Regex.IsMatch(text, "[\u4e00-\u9fa5]");
        }

        /// <summary>Holds a character that is no letter, digit, space or phone sign (+ - ( ) #).</summary>
        public static bool IsSpecialChar(string text)
        {
            return Regex.IsMatch(text, @"[^\p{L}\p{N}\s+\-()#]");
        }

        /// <summary>A mobile number (11 digits from 1) or a telephone number.</summary>
        public static bool IsMobileOrPhone(string text)
        {
            return Regex.IsMatch(text, "^1[0-9]{10}$") || IsTelephone(text);
        }

        /// <summary>A telephone number: an area code of 3-4 digits from 0, a hyphen, 7-8 digits, an optional extension.</summary>
        public static bool IsTelephone(string text)
        {
            return Regex.IsMatch(text, @"^0[0-9]{2,3}-[0-9]{7,8}(-[0-9]{1,6})?$");
        }
    }
}
