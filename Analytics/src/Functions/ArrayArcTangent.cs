using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of arc tangent array elements.
    /// </summary>
    public sealed class ArrayArcTangent : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array arc tangent function.</returns>
        protected override string GetName()
        {
            return Names.Arctangent;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // Atan is applied element by element and is defined for every real number, with
            // results in (-pi/2, pi/2).
            return Vector.Func(new Vector(x), System.Math.Atan).Data;
        }
    }
}
