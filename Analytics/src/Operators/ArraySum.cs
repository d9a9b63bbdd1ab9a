using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of summing all elements of array.
    /// </summary>
    public sealed class ArraySum : GenericSumOperator<double[], double>
    {
        /// <summary>
        /// Operation of array sum.
        /// </summary>
        /// <param name="operand">The array for measurement.</param>
        /// <returns>Result of sum.</returns>
        protected override double TypedOperation(double[] operand)
        {
            // This adds all elements into one double, for example [1,2,3] gives 6.
            return new Vector(operand).Sum();
        }
    }
}
