using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of taking sqrt of array elements.
    /// </summary>
    public sealed class ArraySqrt : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array square root function.</returns>
        protected override string GetName()
        {
            return Names.SquareRoot;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // System.Math.Sqrt is applied to each element; negative elements give NaN rather than
            // an exception.
            return Vector.Func(new Vector(x), System.Math.Sqrt).Data;
        }
    }
}
