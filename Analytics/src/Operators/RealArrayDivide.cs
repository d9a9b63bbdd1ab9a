using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operatpr of real number division by array.
    /// </summary>
    public sealed class RealArrayDivide : GenericDivideOperator<double, double[], double[]>
    {

        /// <summary>
        /// Operation of division.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of operation.</returns>
        protected override double[] TypedOperation(double operand1, double[] operand2)
        {
            // The scalar is divided by each element, for example 12 divided by [3,4] gives [4,3].
            return (operand1 / new Vector(operand2)).Data;
        }
    }
}
