using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>The text between end and the nearest start before it; "" when either is missing.</summary>
        public static string GetBetween(string text, string start, string end)
        {
            var to = (text ?? "").IndexOf(end);
            var from = to < 0 ? -1 : text.Substring(0, to).LastIndexOf(start);
            return from < 0 ? "" : text.Substring(from + start.Length, to - from - start.Length);
        }

        /// <summary>
        /// The phone's digits in the calling code of the format ("Argentina (+54)"), or "" when its
        /// national part begins with one of the initials of the filter, separated by ';'.
        /// </summary>
        public static string FormatPhone(string phone, string format, string filterPhoneInitial)
        {
            var code = GetBetween(format, StringLiteral.REGION_PATTERN_VALUE1, StringLiteral.REGION_PATTERN_VALUE2);
            var national = Regex.Replace(phone, @"\D", "");
            if (code != "")
            {
                if (Regex.IsMatch(phone, @"^\s*(\+|00)" + code)) national = national.Substring(national.IndexOf(code) + code.Length);
                national = national.TrimStart('0');
            }
            if ((filterPhoneInitial ?? "").Split(';').Select(i => i.Trim()).Any(i => i != "" && national.StartsWith(i))) return "";
            return code == "" ? national : "+" + code + national;
        }
    }

    public class RandomGenerator
    {
        static readonly Random Random = new Random();

        /// <summary>A whole number from min to max, both included.</summary>
        public int RandomNumber(int min, int max) => Random.Next(min, max + 1);
    }

    public static class App
    {
        public static readonly List<Form> TranslateForms = new List<Form>();

        public static void Debug(string message, string type) => Console.WriteLine($"[{type}] {message}");
    }
}
