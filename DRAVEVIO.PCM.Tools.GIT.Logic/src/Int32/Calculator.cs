/*
 * Supplies 32-bit integer arithmetic to the generic calculator.
 */
namespace DRAVEVIO.PCM.Tools.GIT.Logic.Int32
{
    public class Calculator : Tools.GIT.Logic.Calculator<int>
    {
        public override int Add(int a, int b)
        {
            return (a + b);
        }

        public override int Multiply(int a, int b)
        {
            return (a * b);
        }

        public override int Subtract(int a, int b)
        {
            return (a - b);
        }

        public override int Divide(int a, int b)
        {
            // Integer division truncates toward zero (7 / 2 gives 3, -7 / 2 gives -3), and a zero
            // divisor throws DivideByZeroException.
            return (a / b);
        }
    }
}
