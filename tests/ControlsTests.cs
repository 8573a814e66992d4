/*
 * Tests number and range validation rules, the complex number input control's value and error
 * flags, and that the commissioning chart draws a series filled through its data provider.
 */
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using Syncfusion.Windows.Forms.Chart;
using Xunit;

namespace GIT.Tests
{
    public class ControlsTests
    {
        public ControlsTests()
        {
            // xunit builds a new instance per test, so each test parses and formats with "." as
            // the decimal separator.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void NumberRules()
        {
            Assert.True(ValidationUtility.IsNumber("-12.5"));
            Assert.False(ValidationUtility.IsNumber("1..2"));
            Assert.False(ValidationUtility.IsNumber("-"));
            Assert.True(ValidationUtility.IsPositiveNumber("0.5"));
            Assert.False(ValidationUtility.IsPositiveNumber("-1"));
            Assert.True(ValidationUtility.IsValidExponentialNumber("-1.5e-3"));
            Assert.False(ValidationUtility.IsValidExponentialNumber("1e"));
        }

        [Fact]
        public void ImpedanceAndLoggingRules()
        {
            // 60000+80000j has modulus exactly 100000 and passes; one more ohm on the imaginary
            // part fails.
            Assert.True(ValidationUtility.IsValidImpedance(new ComplexNumber(60000.0, 80000.0)));
            Assert.False(ValidationUtility.IsValidImpedance(new ComplexNumber(60000.0, 80001.0)));
            Assert.False(ValidationUtility.IsValidImpedance(new ComplexNumber(-1.0, 0.0)));
            Assert.False(ValidationUtility.IsValidImpedance(null));

            // 5 and 0.5 are accepted as intervals but 1.5 is not.
            Assert.True(ValidationUtility.IsValidLogInterval("5"));
            Assert.True(ValidationUtility.IsValidLogInterval("0.5"));
            Assert.False(ValidationUtility.IsValidLogInterval("1.5"));
            Assert.False(ValidationUtility.IsValidLogInterval(""));
            Assert.False(ValidationUtility.IsValidLogInterval("1.2.3"));
            Assert.True(ValidationUtility.IsValidLogPeriod("10"));
            // 0.5 is accepted as an interval but not as a period.
            Assert.False(ValidationUtility.IsValidLogPeriod("0.5"));
        }

        [Fact]
        public void ComplexNumberControlBuildsValueAndFlagsBadParts()
        {
            using (ComplexNumberControl control = new ComplexNumberControl())
            {
                TextBox real = (TextBox)control.Controls.Find("realNumericTextBox", true)[0];
                TextBox imaginary = (TextBox)control.Controls.Find("imaginaryNumericTextBox", true)[0];
                // Each typed part is scaled by this unit, so 1.5 and 2 become 1500 and 2000.
                control.UnitValue = 1000;

                real.Text = "1.5";
                imaginary.Text = "2";
                // ValidateChildren runs the text boxes' validation, which rebuilds Value.
                control.ValidateChildren();
                // Parts compared: xunit compares an IComparable ComplexNumber by modulus only.
                Assert.Equal((1500.0, 2000.0), (control.Value.Real, control.Value.Imaginary));

                real.Text = "1e-3";
                imaginary.Text = "";
                control.ValidateChildren();
                // 1e-3 × 1000 = 1, and an empty imaginary part counts as 0 without raising a flag.
                Assert.Equal((1.0, 0.0), (control.Value.Real, control.Value.Imaginary));
                Assert.False(control.InvalidRealValue || control.InvalidImaginaryValue);

                real.Text = "1.2.3";
                imaginary.Text = "4-";
                // The flags are set by the text change alone; no ValidateChildren call comes
                // between.
                Assert.True(control.InvalidRealValue);
                Assert.True(control.InvalidImaginaryValue);
            }
        }

        [Fact]
        public void CommissioningChartShowsTheProvidersSeries()
        {
            using (CommissioningChartControl chart = new CommissioningChartControl())
            {
                // An empty reading collection; the points are added to the series afterwards.
                CommissioningChartDataProvider provider = new CommissioningChartDataProvider(new ReadingCollection());
                chart.BindDataProviderToChart(provider);
                // The average series (dark green, 3.2 wide) gets a flat line after binding; the
                // chart draws it only if it holds the provider's own series.
                ChartSeries average = provider.SeriesCollection[1];
                for (int x = 1; x <= 5; x++)
                {
                    average.Points.Add(new ChartPoint(x, 5));
                }
                // The rendered image is searched for the dark green of the average series.
                Assert.True(HasDarkGreen(chart.GetChartControlImage()));
            }
        }

        private static bool HasDarkGreen(Bitmap image)
        {
            // The bitmap is disposed here, so the caller must not use it after the call.
            using (image)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    for (int y = 0; y < image.Height; y++)
                    {
                        Color c = image.GetPixel(x, y);
                        // Dark green is (0, 100, 0); the margins also catch pixels shifted
                        // slightly by anti-aliasing.
                        if (c.R < 20 && c.B < 20 && c.G > 90 && c.G < 110)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
