/*
 * Supplies double-precision arithmetic to the generic calculator through the built-in operators.
 */
namespace DRAVEVIO.PCM.Tools.GIT.Logic.Double
{
    public class Calculator : Tools.GIT.Logic.Calculator<double>
    {
        public override double Add(double a, double b)
        {
            return (a + b);
        }

        public override double Multiply(double a, double b)
        {
            return (a * b);
        }

        public override double Subtract(double a, double b)
        {
            return (a - b);
        }

        public override double Divide(double a, double b)
        {
            // A zero divisor doesn't throw: it yields positive or negative infinity, or NaN when a
            // is also zero.
            return (a / b);
        }
    }
}
