using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of cosine array elements.
    /// </summary>
    public sealed class ArrayCosine : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array cosine function.</returns>
        protected override string GetName()
        {
            return Names.Cosine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // Cosine is applied element by element; the name comes from Names.Cosine and is shared
            // with MatrixCosine.
            return Vector.Func(new Vector(x), System.Math.Cos).Data;
        }
    }
}
