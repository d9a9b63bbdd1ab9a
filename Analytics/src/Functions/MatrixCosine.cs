using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of Cosine of matrix elements.
    /// </summary>
    public sealed class MatrixCosine : GenericSimpleFunction<double[,], double[,]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return Names.Cosine;
        }

        /// <summary>
        /// Logic of function
        /// </summary>
        /// <param name="x">Matrix as argument</param>
        /// <returns>The result of function.</returns>
        protected override double[,] Func(double[,] x)
        {
            // This is element-wise cosine, not a matrix function from a power series; each entry
            // is transformed on its own.
            return RMatrix.Func(new RMatrix(x), System.Math.Cos).Data;
        }
    }
}
