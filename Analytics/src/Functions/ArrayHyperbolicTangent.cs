using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of hyperbolic tangent array elements.
    /// </summary>
    public sealed class ArrayHyperbolicTangent : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array hyperbolic tangent function.</returns>
        protected override string GetName()
        {
            return Names.HyperbolicTangent;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // Tanh is applied element by element and is defined everywhere, with results bounded
            // within [-1,1].
            return Vector.Func(new Vector(x), System.Math.Tanh).Data;
        }
    }
}
