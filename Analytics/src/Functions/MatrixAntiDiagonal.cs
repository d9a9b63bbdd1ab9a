using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of getting matrix antidiagonal.
    /// </summary>
    public sealed class MatrixAntiDiagonal : GenericSimpleFunction<double[,], double[]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Antidiagonal";
        }

        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="x">Matrix.</param>
        /// <returns>Result of function.</returns>
        protected override double[] Func(double[,] x)
        {
            // The antidiagonal comes from RMatrix.AntiDiag, which reads from the top-right corner
            // down toward the bottom-left.
            return new RMatrix(x).AntiDiag().Data;
        }
    }
}
