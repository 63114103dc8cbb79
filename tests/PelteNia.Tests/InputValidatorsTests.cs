/*
 * Checks the two string validators; both reject null and empty.
 */
using PelteNia.Helpers;
using Xunit;

namespace PelteNia.Tests
{
    public class InputValidatorsTests
    {
        /// <summary>
        /// Printable ASCII runs from space (0x20) to tilde (0x7E), so tab, DEL (0x7F) and é fall
        /// outside it.
        /// </summary>
        [Theory]
        [InlineData(null, false)]
        [InlineData("", false)]
        [InlineData(" Name_1,~", true)]
        [InlineData("a\tb", false)]
        [InlineData("a\u007Fb", false)]
        [InlineData("caf\u00E9", false)]
        public void AsciiPrintable_AcceptsSpaceToTildeOnly(string s, bool ok)
            => Assert.Equal(ok, Helper_InputValidators.ValidateString_IsAsciiPrintable(s));

        /// <summary>
        /// Letters, digits and spaces pass; punctuation, underscore included, fails.
        /// </summary>
        [Theory]
        [InlineData(null, false)]
        [InlineData("", false)]
        [InlineData("Zone a 09", true)]
        [InlineData("a-b", false)]
        [InlineData("a{b", false)]
        [InlineData("a:b", false)]
        [InlineData("a_b", false)]
        public void AlphanumericOnly_AcceptsLettersDigitsAndSpaces(string s, bool ok)
            => Assert.Equal(ok, Helper_InputValidators.ValidateString_IsAlphanumericOnly(s));
    }
}
