using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of hyperbolic sine array elements.
    /// </summary>
    public sealed class ArrayHyperbolicSine : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array hyperbolic sine function.</returns>
        protected override string GetName()
        {
            return Names.HyperbolicSine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // Sinh is applied element by element; large magnitudes overflow to infinity rather
            // than throwing an exception.
            return Vector.Func(new Vector(x), System.Math.Sinh).Data;
        }
    }
}
