using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of Tangent of matrix elements.
    /// </summary>
    public sealed class MatrixTangent : GenericSimpleFunction<double[,], double[,]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return Names.Tangent;
        }

        /// <summary>
        /// Logic of function
        /// </summary>
        /// <param name="x">Matrix as argument</param>
        /// <returns>The result of function.</returns>
        protected override double[,] Func(double[,] x)
        {
            // This is element-wise tangent; entries near odd multiples of pi over 2 produce very
            // large values.
            return RMatrix.Func(new RMatrix(x), System.Math.Tan).Data;
        }
    }
}
