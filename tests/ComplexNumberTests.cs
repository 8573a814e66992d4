using System.Globalization;
using DRAVEVIO.PCM.DataTypes;
using Xunit;

namespace GIT.Tests
{
    public class ComplexNumberTests
    {
        [Fact]
        public void ParsesTextAndComputes()
        {
            ComplexNumber a = ComplexNumber.Parse("3-4j", NumberFormatInfo.InvariantInfo);
            ComplexNumber b = ComplexNumber.Parse("-1.5+2j", NumberFormatInfo.InvariantInfo);
            Assert.Equal(new ComplexNumber(3.0, -4.0), a);
            Assert.Equal(new ComplexNumber(-1.5, 2.0), b);
            Assert.Equal(new ComplexNumber(1.5, -2.0), a + b);
            Assert.Equal(new ComplexNumber(3.5, 12.0), a * b);
            Assert.Equal(5.0, a.GetModulus(), 10);
        }

        [Fact]
        public void MalformedTextThrowsResourceMessage()
        {
            ComplexNumberException error = Assert.Throws<ComplexNumberException>(
                () => ComplexNumber.Parse("1+2.5.1j", NumberFormatInfo.InvariantInfo));
            Assert.Equal("String could not be parsed successfully", error.Message);
        }
    }
}
