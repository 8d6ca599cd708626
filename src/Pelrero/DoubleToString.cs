/*
 * Shortens a double to a rounded whole number with a unit for the current language. Values above
 * 1e20 use a scientific form; Chinese uses units of 10^4 and 10^8 and their products, and English
 * or any other language uses thousand-based K/M/B/t/q.
 */
namespace Pelrero
{
    using Utility.GameSystem.LocalizationSystem;

    /// <summary>
    /// 按当前语言把大数字缩写为带单位的字符串
    /// </summary>
    public static class DoubleToString
    {
        private const double Kilo = 1e3;
        private const double Mega = 1e6;
        private const double Giga = 1e9;
        private const double Tera = 1e12;
        private const double Peta = 1e15;

        /// <summary>
        /// Chinese units step by ten thousand; the two larger ones are the products of the two
        /// smaller ones (1e4×1e8 and 1e8×1e8).
        /// </summary>
        private const double Wan = 1e4;
        private const double Yi = 1e8;
        private const double WanYi = 1e12;
        private const double YiYi = 1e16;

        /// <summary>
        /// 超过此值使用科学计数法
        /// </summary>
        private const double Threshold = 1e20;

        private const string KiloString = "K";
        private const string MillionString = "M";
        private const string BillionString = "B";
        private const string TrillionString = "t";
        private const string QuadrillionString = "q";

        private const string WanString = "万";
        private const string YiString = "亿";
        private const string WanYiString = "万亿";
        private const string YiYiString = "亿亿";

        private const string Scientific = "e";
        private const int ScientificLength = 2;

        /// <summary>
        /// Read on every call, so a language switch changes the next result at once.
        /// </summary>
        private static string Language => LocalizationCenter.CurrentLanguage;

        public static string DoubleToLocalization(double value)
        {
            if (value > Threshold)
            {
                return DoubleToScientific(value);
            }

            switch (Language)
            {
                case "Chinese":
                    return DoubleToChinese(value);
                case "English":
                    return DoubleToEnglish(value);
                default:
                    return DoubleToEnglish(value);
            }
        }

        /// <summary>
        /// A unit is used only once the value exceeds 100 of it, so the printed number is at least
        /// 100: 150,000 gives 150K while 99,999 stays 99999. Anything at or below 100,000,
        /// including every negative value, prints as a plain whole number.
        /// </summary>
        private static string DoubleToEnglish(double value)
        {
            if (value > Peta * 100)
            {
                return $"{value / Peta:0}{QuadrillionString}";
            }

            if (value > Tera * 100)
            {
                return $"{value / Tera:0}{TrillionString}";
            }

            if (value > Giga * 100)
            {
                return $"{value / Giga:0}{BillionString}";
            }

            if (value > Mega * 100)
            {
                return $"{value / Mega:0}{MillionString}";
            }

            if (value > Kilo * 100)
            {
                return $"{value / Kilo:0}{KiloString}";
            }

            return value.ToString("0");
        }

        /// <summary>
        /// Same scheme with ten-thousand steps: above 1,000,000 the value is divided by 1e4, so
        /// 2,345,678 gives 235万; at or below that it prints as a whole number.
        /// </summary>
        private static string DoubleToChinese(double value)
        {
            if (value > YiYi * 100)
            {
                return $"{value / YiYi:0}{YiYiString}";
            }

            if (value > WanYi * 100)
            {
                return $"{value / WanYi:0}{WanYiString}";
            }

            if (value > Yi * 100)
            {
                return $"{value / Yi:0}{YiString}";
            }

            if (value > Wan * 100)
            {
                return $"{value / Wan:0}{WanString}";
            }

            return value.ToString("0");
        }

        /// <summary>
        /// Only reached for values above 1e20, so the digit string has at least 21 characters and
        /// Substring(1, 2) has room. It takes the first digit, the next two truncated rather than
        /// rounded, and the exponent as Length - 1 with at least two digits: 1.2345e21 gives
        /// 1.23e21.
        /// </summary>
        private static string DoubleToScientific(double value)
        {
            string digits = value.ToString("0");
            return $"{digits[0]}.{digits.Substring(1, ScientificLength)}{Scientific}{digits.Length - 1:00}";
        }
    }
}
