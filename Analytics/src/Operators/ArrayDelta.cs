using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of taking delta of array.
    /// </summary>
    public sealed class ArrayDelta : GenericDeltaOperator<double[], double[]>
    {
        /// <summary>
        /// Operation of array delta.
        /// </summary>
        /// <param name="operand">The array for measurement.</param>
        /// <returns>Result of delta operation.</returns>
        protected override double[] TypedOperation(double[] operand)
        {
            // Difference is computed by Vector.Difference; its length and order come from that
            // method, not from this operator.
            return new Vector(operand).Difference().Data;
        }
    }
}
