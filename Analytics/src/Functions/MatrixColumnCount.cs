using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of matrix columns count.
    /// </summary>
    public sealed class MatrixColumnCount : MatrixRealFunction
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "ColumnCount";
        }

        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="x">Matrix.</param>
        /// <returns>Result of function.</returns>
        protected override double Func(double[,] x)
        {
            // The column count is returned as a double, the engine's number type.
            return new RMatrix(x).ColumnCount;
        }
    }
}
