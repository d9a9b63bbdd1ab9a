using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of matrix columns count.
    /// </summary>
    public sealed class BoolMatrixColumncount : GenericSimpleFunction<bool[,], double>
    {
        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="x">Boolean matrix.</param>
        /// <returns>Result of function.</returns>
        protected override double Func(bool[,] x)
        {
            // Only the column count is used, and it is returned as a double for the engine.
            return new BMatrix(x).ColumnCount;
        }

        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "ColumnCount";
        }
    }
}
