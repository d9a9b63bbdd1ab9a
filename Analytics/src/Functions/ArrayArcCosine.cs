using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of arc cosine array elements.
    /// </summary>
    public sealed class ArrayArcCosine : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array arc cosine function.</returns>
        protected override string GetName()
        {
            return Names.Arccosine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // Acos is applied element by element; elements outside [-1,1] give NaN rather than an
            // exception, for example 2 gives NaN.
            return Vector.Func(new Vector(x), System.Math.Acos).Data;
        }
    }
}
