using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of array square root.
    /// </summary>
    public sealed class ArraySquareRoot : GenericSquareRootOperator<double[], double[]>
    {
        /// <summary>
        /// Operation of taking array square root.
        /// </summary>
        /// <param name="operand">The array for measurement.</param>
        /// <returns>Result of sqareroot.</returns>
        protected override double[] TypedOperation(double[] operand)
        {
            // The square root of each element is taken separately through Vector.Sqrt.
            return Vector.Sqrt(new Vector(operand)).Data;
        }
    }
}
