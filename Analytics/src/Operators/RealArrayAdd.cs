using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of summing of real number with array.
    /// </summary>
    public sealed class RealArrayAdd : GenericAddOperator<double, double[], double[]>
    {
        /// <summary>
        /// Operation of adder.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of sum.</returns>
        protected override double[] TypedOperation(double operand1, double[] operand2)
        {
            // This is the mirror of ArrayRealAdd with the scalar on the left; every element
            // receives the same addend.
            return (operand1 + new Vector(operand2)).Data;
        }
    }
}
