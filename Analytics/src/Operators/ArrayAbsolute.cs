using Mathematics;
using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of array absolute.
    /// </summary>
    public sealed class ArrayAbsolute : GenericAbsoluteOperator<double[], double[]>
    {
        /// <summary>
        /// Operation of taking array absolute.
        /// </summary>
        /// <param name="operand">The array for measurement.</param>
        /// <returns>Result of absolute.</returns>
        protected override double[] TypedOperation(double[] operand)
        {
            // System.Math.Abs is applied to each element, for example [-2,3] gives [2,3].
            return Vector.Func(new Vector(operand), System.Math.Abs).Data;
        }
    }
}
