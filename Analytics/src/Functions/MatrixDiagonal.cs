using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of getting matrix diagonal.
    /// </summary>
    public sealed class MatrixDiagonal : GenericSimpleFunction<double[,], double[]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Diagonal";
        }

        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="x">Matrix.</param>
        /// <returns>Result of function.</returns>
        protected override double[] Func(double[,] x)
        {
            // The diagonal comes from RMatrix.Diagonal; for non-square input its length is set by
            // that method.
            return new RMatrix(x).Diagonal().Data;
        }
    }
}
