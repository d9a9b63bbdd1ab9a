using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of hyperbolic cosine array elements.
    /// </summary>
    public sealed class ArrayHyperbolicCosine : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array hyperbolic cosine function.</returns>
        protected override string GetName()
        {
            return Names.HyperbolicCosine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // Cosh is applied element by element; large magnitudes overflow to positive infinity
            // rather than throwing an exception.
            return Vector.Func(new Vector(x), System.Math.Cosh).Data;
        }
    }
}
