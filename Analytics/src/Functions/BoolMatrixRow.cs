using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of matrix row taking.
    /// </summary>
    public sealed class BoolMatrixRow : GenericParametricFunction<double, bool[,], bool[]>
    {
        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="p">The row number.</param>
        /// <param name="x">Boolean matrix.</param>
        /// <returns>Result of function.</returns>
        protected override bool[] Func(double p, bool[,] x)
        {
            // The row index must be a nonnegative integer; the upper bound is not checked here and
            // is left to GetRow.
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            // Round before the cast so a value checked as integral but stored as 1.9999999999
            // selects row 2, not row 1.
            var start = (int)System.Math.Round(p);
            return new BMatrix(x).GetRow(start).Data;
        }

        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Row";
        }
    }
}
