using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of subtracting array from real number.
    /// </summary>
    public sealed class RealArraySubtract : GenericSubtractOperator<double, double[], double[]>
    {
        /// <summary>
        /// Operation of subtracton.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of subtraction.</returns>
        protected override double[] TypedOperation(double operand1, double[] operand2)
        {
            // The scalar is on the left, so each element becomes the scalar minus that element,
            // for example 10 minus [1,4] gives [9,6]; this differs from ArrayRealSubtract.
            return (operand1 - new Vector(operand2)).Data;
        }
    }
}
