using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of tangent array elements.
    /// </summary>
    public sealed class ArrayTangent : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array tangent function.</returns>
        protected override string GetName()
        {
            return Names.Tangent;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // Tangent is applied element by element; values near odd multiples of pi over 2
            // produce very large results.
            return Vector.Func(new Vector(x), System.Math.Tan).Data;
        }
    }
}
