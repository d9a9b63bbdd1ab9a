using Mathematics;
using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of hyperbolic arc sine array elements.
    /// </summary>
    public sealed class ArrayHyperbolicArcSine : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array hyperbolic arc sine function.</returns>
        protected override string GetName()
        {
            return Names.HyperbolicArcsine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // System.Math has no Asinh in .NET Framework 4.0, so the library function
            // Mathematics.Functions.Arcsinh is applied to each element.
            return Vector.Func(new Vector(x), Mathematics.Functions.Arcsinh).Data;
        }
    }
}
