using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of summing array with real number.
    /// </summary>
    public sealed class ArrayRealAdd : GenericAddOperator<double[], double, double[]>
    {
        /// <summary>
        /// Operation of adder.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of sum.</returns>
        protected override double[] TypedOperation(double[] operand1, double operand2)
        {
            // The real number is added to every element, for example [1,2] plus 3 gives [4,5]; the
            // result is taken from the Vector's Data.
            return (new Vector(operand1) + operand2).Data;
        }
    }
}
