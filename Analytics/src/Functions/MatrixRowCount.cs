using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of matrix rows count.
    /// </summary>
    public sealed class MatrixRowCount : MatrixRealFunction
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "RowCount";
        }

        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="x">Matrix.</param>
        /// <returns>Result of function.</returns>
        protected override double Func(double[,] x)
        {
            // The row count is returned as a double, the engine's number type.
            return new RMatrix(x).RowCount;
        }
    }
}
