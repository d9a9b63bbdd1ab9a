using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of creation of matrix by rows/columns counts and fill value.
    /// </summary>
    public sealed class BoolMatrixCreate : GenericBiparametricFunction<double, double, bool, bool[,]>
    {
        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="p1">Rows count.</param>
        /// <param name="p2">Columns count.</param>
        /// <param name="x">Fill value.</param>
        /// <returns>Result of function.</returns>
        protected override bool[,] Func(double p1, double p2, bool x)
        {
            // Both dimensions are checked to be nonnegative integers before rounding, so inputs
            // like 2.5 or -1 are refused instead of being truncated into a matrix size.
            Utilities.CheckNonnegativeArgument(p1, Name);
            Utilities.CheckIntegerArgument(p1, Name);
            Utilities.CheckNonnegativeArgument(p2, Name);
            Utilities.CheckIntegerArgument(p2, Name);
            // Round before the cast, since a checked integral double such as 2.9999999999 would
            // otherwise truncate to 2.
            var rows = (int)System.Math.Round(p1);
            var columns = (int)System.Math.Round(p2);
            return new BMatrix(rows, columns, x).Data;
        }

        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Matrix";
        }
    }
}
