using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Natural exponent of array elements.
    /// </summary>
    public sealed class ArrayExponent : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array exponent function.</returns>
        protected override string GetName()
        {
            return Names.Exponent;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // Exp is applied to each element; large inputs overflow to infinity, for example [0,1]
            // gives [1,e].
            return Vector.Func(new Vector(x), System.Math.Exp).Data;
        }
    }
}
