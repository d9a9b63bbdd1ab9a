using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of subtractin array with real number.
    /// </summary>
    public sealed class ArrayRealSubtract : GenericSubtractOperator<double[], double, double[]>
    {
        /// <summary>
        /// Operation of subtracton.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of subtraction.</returns>
        protected override double[] TypedOperation(double[] operand1, double operand2)
        {
            // The scalar is subtracted from each element, for example [5,7] minus 2 gives [3,5].
            return (new Vector(operand1) - operand2).Data;
        }
    }
}
