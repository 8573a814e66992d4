/*
 * Checks that ComplexNumber parses text such as "3-4j", adds, multiplies and gives a modulus, and
 * that malformed text raises its exception.
 */
using System.Globalization;
using DRAVEVIO.PCM.DataTypes;
using Xunit;

namespace GIT.Tests
{
    public class ComplexNumberTests
    {
        // xunit compares IComparable values with CompareTo, which for ComplexNumber compares moduli only.
        internal static double[] Parts(ComplexNumber value)
        {
            return new[] { value.Real, value.Imaginary };
        }

        [Fact]
        public void ParsesTextAndComputes()
        {
            ComplexNumber a = ComplexNumber.Parse("3-4j", NumberFormatInfo.InvariantInfo);
            ComplexNumber b = ComplexNumber.Parse("-1.5+2j", NumberFormatInfo.InvariantInfo);
            Assert.Equal(new double[] { 3.0, -4.0 }, Parts(a));
            Assert.Equal(new double[] { -1.5, 2.0 }, Parts(b));
            Assert.Equal(new double[] { 1.5, -2.0 }, Parts(a + b));
            // (3-4j)(-1.5+2j) = -4.5+6j+6j-8j² = 3.5+12j.
            Assert.Equal(new double[] { 3.5, 12.0 }, Parts(a * b));
            // Modulus of 3-4j is √(9+16) = 5, compared to 10 decimal places.
            Assert.Equal(5.0, a.GetModulus(), 10);
        }

        [Fact]
        public void MalformedTextThrowsResourceMessage()
        {
            ComplexNumberException error = Assert.Throws<ComplexNumberException>(
                () => ComplexNumber.Parse("1+2.5.1j", NumberFormatInfo.InvariantInfo));
            // The exact message text is compared.
            Assert.Equal("String could not be parsed successfully", error.Message);
        }
    }
}
