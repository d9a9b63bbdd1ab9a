using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of arc sine array elements.
    /// </summary>
    public sealed class ArrayArcSine : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array arc sine function.</returns>
        protected override string GetName()
        {
            return Names.Arcsine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // Asin is applied element by element; elements outside [-1,1] give NaN rather than an
            // exception.
            return Vector.Func(new Vector(x), System.Math.Asin).Data;
        }
    }
}
