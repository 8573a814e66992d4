/*
 * Supplies single-precision arithmetic to the generic calculator through the built-in float
 * operators.
 */
namespace DRAVEVIO.PCM.Tools.GIT.Logic.Float
{
    public class Calculator : Tools.GIT.Logic.Calculator<float>
    {
        public override float Add(float a, float b)
        {
            return (a + b);
        }

        public override float Multiply(float a, float b)
        {
            return (a * b);
        }

        public override float Subtract(float a, float b)
        {
            return (a - b);
        }

        public override float Divide(float a, float b)
        {
            // As with doubles, a zero divisor gives infinity or NaN rather than an exception.
            return (a / b);
        }
    }
}
