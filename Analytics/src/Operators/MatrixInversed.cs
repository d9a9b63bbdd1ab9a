using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of matrix inversor.
    /// </summary>
    public sealed class MatrixInversed : GenericAccentOperator<double[,], double[,]>
    {
        /// <summary>
        /// Operation of inversion.
        /// </summary>
        /// <param name="operand">One argument.</param>
        /// <returns>Result of operation.</returns>
        protected override double[,] TypedOperation(double[,] operand)
        {
            // The operand is wrapped in an RMatrix and only its Data comes back, so the result is
            // whatever inverse RMatrix computes; a non-square or singular operand is left to
            // RMatrix to handle.
            return new RMatrix(operand).Inversed().Data;
        }
    }
}
