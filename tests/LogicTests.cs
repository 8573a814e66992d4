/*
 * Tests the tool's logic classes apart from any relay: the generic LinearEquation solver over
 * double, int and ComplexNumber matrices, also with singular systems, and the Int32 and Float
 * calculators. It also tests StabilityCalculator on readings built from known factors, after
 * calibration constants are loaded from a temporary file. Each worked value in the assertions is
 * traced in the comments beside it.
 */
using System;
using System.IO;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using Xunit;

namespace GIT.Tests
{
    public class LogicTests
    {
        [Fact]
        public void LinearEquationSolvesByCramersRule()
        {
            // 2x + y = 5 and x + 3y = 10 have determinant 2*3 - 1*1 = 5, so x = (5*3 - 1*10)/5 = 1
            // and y = (2*10 - 5*1)/5 = 3.
            Matrix<double> a = new Matrix<double>(2, 2);
            Matrix<double> c = new Matrix<double>(2, 1);
            a[0, 0] = 2; a[0, 1] = 1; a[1, 0] = 1; a[1, 1] = 3;
            c[0, 0] = 5; c[1, 0] = 10;
            Matrix<double> x;
            new LinearEquation<double>().SolveEquations(out x, a, c);
            Assert.Equal(1.0, x[0, 0]);
            Assert.Equal(3.0, x[1, 0]);
            // Both integer divisions come out exact (5/5 and 15/5), so the int solver must give
            // the same 1 and 3.
            Matrix<int> ia = new Matrix<int>(2, 2);
            Matrix<int> ic = new Matrix<int>(2, 1);
            ia[0, 0] = 2; ia[0, 1] = 1; ia[1, 0] = 1; ia[1, 1] = 3;
            ic[0, 0] = 5; ic[1, 0] = 10;
            Matrix<int> ix;
            new LinearEquation<int>().SolveEquations(out ix, ia, ic);
            Assert.Equal((1, 3), (ix[0, 0], ix[1, 0]));

            // [[1, j], [j, 1]] * [1+j, 2] = [1+3j, 1+j]
            Matrix<ComplexNumber> ca = new Matrix<ComplexNumber>(2, 2);
            Matrix<ComplexNumber> cc = new Matrix<ComplexNumber>(2, 1);
            ca[0, 0] = new ComplexNumber(1.0, 0.0); ca[0, 1] = new ComplexNumber(0.0, 1.0);
            ca[1, 0] = new ComplexNumber(0.0, 1.0); ca[1, 1] = new ComplexNumber(1.0, 0.0);
            cc[0, 0] = new ComplexNumber(1.0, 3.0); cc[1, 0] = new ComplexNumber(1.0, 1.0);
            Matrix<ComplexNumber> cx;
            // The determinant is 1*1 - j*j = 2, so x1 = (1 + 3j - j(1 + j))/2 = 1 + j and x2 = (1
            // + j - j(1 + 3j))/2 = 2.
            new LinearEquation<ComplexNumber>().SolveEquations(out cx, ca, cc);
            // Parts compared: xunit compares an IComparable ComplexNumber by modulus only.
            Assert.Equal((1.0, 1.0), (cx[0, 0].Real, cx[0, 0].Imaginary));
            Assert.Equal((2.0, 0.0), (cx[1, 0].Real, cx[1, 0].Imaginary));
        }

        [Fact]
        public void SingularEquationGivesInfinityOrComplexZero()
        {
            Matrix<double> a = new Matrix<double>(2, 2);
            Matrix<double> c = new Matrix<double>(2, 1);
            // Row two is twice row one, so the determinant is 0. The numerators 1*4 - 2*1 = 2 and
            // 2*1 - 1*1 = 1 over 0 give the infinities asserted below. They come out as infinities
            // because double division by zero does not throw.
            a[0, 0] = 1; a[0, 1] = 2; a[1, 0] = 2; a[1, 1] = 4;
            c[0, 0] = 1; c[1, 0] = 1;
            Matrix<double> x;
            new LinearEquation<double>().SolveEquations(out x, a, c);
            Assert.Equal(double.PositiveInfinity, x[0, 0]);
            Assert.Equal(double.NegativeInfinity, x[1, 0]);

            // Both rows are equal, so the determinant (1 + j)(2 + 2j) - (2 + 2j)(1 + j) is zero.
            // The test asserts 0 + 0j for the first unknown.
            Matrix<ComplexNumber> ca = new Matrix<ComplexNumber>(2, 2);
            Matrix<ComplexNumber> cc = new Matrix<ComplexNumber>(2, 1);
            ca[0, 0] = new ComplexNumber(1.0, 1.0); ca[0, 1] = new ComplexNumber(2.0, 2.0);
            ca[1, 0] = new ComplexNumber(1.0, 1.0); ca[1, 1] = new ComplexNumber(2.0, 2.0);
            cc[0, 0] = new ComplexNumber(1.0, 0.0); cc[1, 0] = new ComplexNumber(0.0, 1.0);
            Matrix<ComplexNumber> cx;
            new LinearEquation<ComplexNumber>().SolveEquations(out cx, ca, cc);
            Assert.Equal((0.0, 0.0), (cx[0, 0].Real, cx[0, 0].Imaginary));
        }

        [Fact]
        public void IntegerAndFloatCalculators()
        {
            var i = new DRAVEVIO.PCM.Tools.GIT.Logic.Int32.Calculator();
            Assert.Equal(5, i.Add(2, 3));
            Assert.Equal(-1, i.Subtract(2, 3));
            Assert.Equal(6, i.Multiply(2, 3));
            // C# integer division truncates toward zero, so -7 / 2 gives -3, not -4.
            Assert.Equal(-3, i.Divide(-7, 2));
            Assert.Throws<DivideByZeroException>(() => i.Divide(1, 0));

            var f = new DRAVEVIO.PCM.Tools.GIT.Logic.Float.Calculator();
            Assert.Equal(5.5f, f.Add(2.5f, 3f));
            Assert.Equal(-0.5f, f.Subtract(2.5f, 3f));
            Assert.Equal(7.5f, f.Multiply(2.5f, 3f));
            Assert.Equal(1.25f, f.Divide(2.5f, 2f));
            // Unlike the int calculator, float division by zero gives infinity instead of
            // throwing.
            Assert.Equal(float.PositiveInfinity, f.Divide(1f, 0f));
        }

        private static void AssignCalibrationConstants()
        {
            // The code's own calibration defaults (ICTConstants.Calibration), read from the file
            // the tool loads.
            string xml = "<ICT><Calibration><WindowOne>15</WindowOne><WindowTwo>50</WindowTwo>"
                + "<InitialCalcWindow>10</InitialCalcWindow><ScaleInitVal>100</ScaleInitVal><ImpDevMax>2</ImpDevMax>"
                + "<ScaleFullLim>50</ScaleFullLim><ScaleStabLim>10</ScaleStabLim><WindowCk>50</WindowCk>"
                + "<TimesMaxSdCkOne>5</TimesMaxSdCkOne><MaxDiffFactCkTwoA>0.01</MaxDiffFactCkTwoA>"
                + "<ImpMinDiffCkTwoB>0.05</ImpMinDiffCkTwoB><TimesUminLimCkThree>2</TimesUminLimCkThree>"
                + "<TimesIminLimCkThree>2</TimesIminLimCkThree><CalibRdUpdatePeriod>1</CalibRdUpdatePeriod></Calibration></ICT>";
            string dir = Path.Combine(Path.GetTempPath(), "git-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "ICT"));
            File.WriteAllText(Path.Combine(dir, "ICT", "ICT_Constants.xml"), xml);
            // On Windows this writes the same file again. Elsewhere the backslash is part of the
            // file name, so a path built either way still finds the file.
            File.WriteAllText(Path.Combine(dir, "ICT\\ICT_Constants.xml"), xml);
            Constants.AssignValues(false, dir);
            // The directory is removed right after, so the test relies on AssignValues reading the
            // values during its own call.
            Directory.Delete(dir, true);
        }

        private static Reading Measured(ComplexNumber k1, ComplexNumber k2, double t)
        {
            // A measured impedance that the factors map back to t: Z = k1*t + k2.
            return new Reading(k1 * t + k2, null, 0, DateTime.Now);
        }

        [Fact]
        public void StabilityComparesDeviationBandWithWarmUpNoise()
        {
            // The constants file must be read before the calculator is used, since its windows
            // decide when the warm-up ends.
            AssignCalibrationConstants();
            ComplexNumber k1 = new ComplexNumber(2.0, 0.0);
            ComplexNumber k2 = new ComplexNumber(0.0, 4.0);
            ReadingCollection readings = new ReadingCollection();
            // The calculator is given the collection itself and sees readings added after it is
            // built.
            StabilityCalculator calculator = new StabilityCalculator(readings, k1, k2);
            // Warm-up of ten readings 9, 11, 9, ...: mean 10, noise band 2; the score stays at 100.
            for (int n = 1; n <= 10; n++)
            {
                // Each reading is built with the same k1 and k2 the calculator holds, so mapped
                // back it gives exactly 9 or 11.
                readings.Add(Measured(k1, k2, n % 2 == 1 ? 9 : 11));
                Assert.Equal(100f, calculator.GetStabilityValue());
            }
            // 11th: q = 2^2 * 1000, average 10 + (21 - 10)/11 = 11, score 2*sqrt(4000)/2.
            readings.Add(Measured(k1, k2, 21));
            // 2*sqrt(4000)/2 = sqrt(4000) = 63.2456; the comparison is to four decimals.
            Assert.Equal(63.245553f, calculator.GetStabilityValue(), 4);
            // 12th: q = 4000 + ((17 - 11)^2 - 4000)/12, average 11.5, drift 1.5 over noise 2.
            readings.Add(Measured(k1, k2, 17));
            Assert.Equal(60.577774f, calculator.GetStabilityValue(), 4);
            // 0.75 is the drift 11.5 - 10 = 1.5 divided by the warm-up noise band 2.
            Assert.Equal(0.75, calculator.GetDeviation(), 10);

            // No noise in the warm-up: the score keeps its start value instead of dividing by zero.
            ReadingCollection steady = new ReadingCollection();
            StabilityCalculator still = new StabilityCalculator(steady, k1, k2);
            for (int n = 1; n <= 11; n++)
            {
                steady.Add(Measured(k1, k2, 5));
                Assert.Equal(100f, still.GetStabilityValue());
            }
            // A constant 5 gives zero drift over zero noise, and 0.0/0.0 in double is NaN.
            Assert.True(double.IsNaN(still.GetDeviation()));
        }
    }
}
