using Mathematics;
using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of hyperbolic arc cosine array elements.
    /// </summary>
    public sealed class ArrayHyperbolicArcCosine : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array hyperbolic arc cosine function.</returns>
        protected override string GetName()
        {
            return Names.HyperbolicArccosine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // System.Math has no Acosh in .NET Framework 4.0, so Mathematics.Functions.Arccosh is
            // applied to each element; the domain is handled there.
            return Vector.Func(new Vector(x), Mathematics.Functions.Arccosh).Data;
        }
    }
}
