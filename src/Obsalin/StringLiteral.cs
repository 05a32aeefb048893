/*
 * Collects the fixed strings of the bienesonline.com.ar scraper: log types, composite-format
 * templates for progress messages, the address label and tails, and the pieces that phone
 * formatting matches or removes.
 */
namespace Obsalin
{
    public static class StringLiteral
    {
        public const string BIEN_ONLINE_COM_AR_LAST_PROCESS = "BienesOnlineComAr.Start";
        /// <summary>
        /// string.Format(TEMP_INFO_DETAIL, "Reading listing", 3, 20, url) gives "Reading listing
        /// 3/20: " followed by the url.
        /// </summary>
        public const string TEMP_INFO_DETAIL = "{0} {1}/{2}: {3}";
        public const string TEMP_INFO_PAGE = "{0} {1}: {2}";
        public const string TEMP_INFO_REPEATED = "[{0}] {1}: {2}";
        public const string ERROR_START_GOTO_NEXT_LINK = "[{0}] {1}";
        public const string START = "Start";
        public const string DEBUG = "Debug";
        public const string SCRAPING_DUPLICATE = "Duplicate";
        public const string COMPLETED = "Completed";
        public const string CRITICAL = "Critical";
        public const string PUBLICIDAD = "Publicidad";
        public const string TEXT_COUNTRY_ARGENTINA = "Argentina";

        // The address's label and the tails cut from its end.
        public const string REPLACE_EMPTY = "Ubicación: ";
        public const string REPLACE_LAST4 = " (ver mapa)";
        public const string REPLACE_LAST5 = ", Argentina";
        public const string REPLACE_LAST6 = ", AR";

        // The calling code stands in a phone format as "Argentina (+54)".
        public const string REGION_PATTERN_VALUE1 = "(+";
        /// <summary>
        /// With REGION_PATTERN_VALUE1 it frames the calling code for StringHelper.GetBetween. In
        /// "Argentina (+54)" the first ")" is found, then the last "(+" before it, giving "54"; a
        /// format without "(+" gives "".
        /// </summary>
        public const string REGION_PATTERN_VALUE2 = ")";
        // A phone that begins with +code or 00code is already international.
        public const string REGION_PATTERN_CHARS1 = @"^\+?";
        public const string REGION_PATTERN_CHARS2 = @"^\+";
        public const string REGION_PATTERN_CHARS4 = "|^00";
        public const string REGION_PATTERN_CHARS6 = "+";
        // The separators taken out of a phone.
        public const string REGION_PATTERN_CHARS8 = " ";
        public const string REGION_PATTERN_CHARS9 = "-";
        public const string REGION_PATTERN_CHARS10 = ".";
        public const string REGION_PATTERN_CHARS11 = "(";
        public const string REGION_PATTERN_CHARS12 = ")";
        public const string REGION_PATTERN_CHARS13 = "/";
        public const string REGION_PATTERN_CHARS16 = " ";
        public const string REGION_PATTERN_CHARS17 = ".";
        public const string REGION_PATTERN_CHARS18 = ")";
        public const string REGION_PATTERN_EMPTY = "";
    }
}
