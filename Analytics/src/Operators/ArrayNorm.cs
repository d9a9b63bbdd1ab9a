using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of norm of array.
    /// </summary>
    public sealed class ArrayNorm : GenericNormOperator<double[], double>
    {
        /// <summary>
        /// Operation of array norm.
        /// </summary>
        /// <param name="operand">The array for measurement.</param>
        /// <returns>Result of norm.</returns>
        protected override double TypedOperation(double[] operand)
        {
            // The norm comes from Vector.Norm and is returned as a single double.
            return new Vector(operand).Norm();
        }
    }
}
