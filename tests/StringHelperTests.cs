/*
 * Unit tests of StringHelper's GetBetween and FormatPhone, with no forms involved.
 */
using Xunit;

namespace Obsalin.Tests
{
    public class StringHelperTests
    {
        [Fact]
        public void GetBetweenReadsFromTheNearestStartBeforeTheEnd()
        {
            var coords = "{ valor: \"-34.5\", eje: \"lat\" }, { valor: \"-58.4\", eje: \"lng\" }";
            Assert.Equal("-34.5", StringHelper.GetBetween(coords, "valor: \"", "\", eje: \"lat\""));
            // For the "lng" end the value comes from the second "valor" start, not the first, so
            // the start is looked for backwards from the end.
            Assert.Equal("-58.4", StringHelper.GetBetween(coords, "valor: \"", "\", eje: \"lng\""));
            // An end that is missing, a start that is missing, and null input each give "".
            Assert.Equal("", StringHelper.GetBetween(coords, "valor: \"", "alt"));
            Assert.Equal("", StringHelper.GetBetween(coords, "x: \"", "\", eje"));
            Assert.Equal("", StringHelper.GetBetween(null, "(", ")"));
        }

        [Fact]
        public void FormatPhonePutsTheCallingCodeAndLeavesOutFilteredInitials()
        {
            Assert.Equal("+541147851234", StringHelper.FormatPhone("011 4785-1234", "Argentina (+54)", ""));
            Assert.Equal("+541147851234", StringHelper.FormatPhone("+54 11 4785-1234", "Argentina (+54)", ""));
            Assert.Equal("+541147851234", StringHelper.FormatPhone("0054 11 4785-1234", "Argentina (+54)", ""));
            // The number reduces to 11…, and an initial "11" is in the filter list "15; 11", so
            // the phone is dropped as "".
            Assert.Equal("", StringHelper.FormatPhone("011 4785-1234", "Argentina (+54)", "15; 11"));
            // "15" is not in the filter "11", so it is kept and gains +54.
            Assert.Equal("+541547851234", StringHelper.FormatPhone("15 4785-1234", "Argentina (+54)", "11"));
            // With no format, the separators are removed but the leading 0 stays and no code is
            // added.
            Assert.Equal("01147851234", StringHelper.FormatPhone("011 4785-1234", "", "15"));
        }
    }
}
