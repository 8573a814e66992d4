/*
 * Binds the four operations of the generic calculator to ComplexNumber's own operators, so every
 * result, including division by a zero value, is whatever those operators return.
 */
using DRAVEVIO.PCM.DataTypes;

namespace DRAVEVIO.PCM.Tools.GIT.Logic.ComplexNumbers
{
    public class Calculator : Tools.GIT.Logic.Calculator<ComplexNumber>
    {
        public override ComplexNumber Add(ComplexNumber a, ComplexNumber b)
        {
             return (a + b);
        }

        public override ComplexNumber Multiply(ComplexNumber a, ComplexNumber b)
        {
             return (a* b);
        }

        public override ComplexNumber Subtract(ComplexNumber a, ComplexNumber b)
        {
             return (a - b) ;
        }

        public override ComplexNumber Divide(ComplexNumber a, ComplexNumber b)
        {
             return (a / b ) ;
        }
    }
}
