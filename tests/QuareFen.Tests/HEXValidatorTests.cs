/*
 * Checks that IsValidHex accepts six mixed-case hex digits with or without a leading '#', and
 * rejects the three-digit shorthand.
 */
using QuareFen.Wpf.Utils;
using Xunit;

namespace QuareFen.Tests;

public class HEXValidatorTests
{
    [Theory]
    [InlineData("#A1b2C3", true)]
    [InlineData("A1B2C3", true)]
    [InlineData("#ABC", false)]
    public void IsValidHex_AcceptsSixHexDigitsWithAnOptionalHash(string input, bool valid)
    {
        Assert.Equal(valid, HEXValidator.IsValidHex(input));
    }
}
