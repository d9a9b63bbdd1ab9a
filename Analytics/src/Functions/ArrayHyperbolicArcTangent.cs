using Mathematics;
using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of hyperbolic arc tangent array elements.
    /// </summary>
    public sealed class ArrayHyperbolicArcTangent : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array hyperbolic arc tangent function.</returns>
        protected override string GetName()
        {
            return Names.HyperbolicArctangent;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // System.Math has no Atanh in .NET Framework 4.0, so Mathematics.Functions.Arctanh is
            // applied to each element; the domain is handled there.
            return Vector.Func(new Vector(x), Mathematics.Functions.Arctanh).Data;
        }
    }
}
