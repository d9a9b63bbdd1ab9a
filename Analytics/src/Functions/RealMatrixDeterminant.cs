using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of matrix determinant.
    /// </summary>
    public sealed class RealMatrixDeterminant : GenericSimpleFunction<double[,], double>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return Names.Determinant;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Matrix as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double Func(double[,] x)
        {
            // The determinant comes from RMatrix, and whether non-square input is accepted is
            // decided there.
            return new RMatrix(x).Determinant();
        }
    }
}
