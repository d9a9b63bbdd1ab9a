using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of multiplying all elements of array.
    /// </summary>
    public sealed class ArrayProduct : GenericProductOperator<double[], double>
    {
        /// <summary>
        /// Operation of taking product of array's elements.
        /// </summary>
        /// <param name="operand">The array for measurement.</param>
        /// <returns>Result of product.</returns>
        protected override double TypedOperation(double[] operand)
        {
            // This multiplies all elements together, for example [2,3,4] gives 24.
            return new Vector(operand).Product();
        }
    }
}
