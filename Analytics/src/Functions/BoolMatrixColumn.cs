using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of matrix column taking.
    /// </summary>
    public sealed class BoolMatrixColumn : GenericParametricFunction<double, bool[,], bool[]>
    {
        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="p">The column number.</param>
        /// <param name="x">Boolean matrix.</param>
        /// <returns>Result of function.</returns>
        protected override bool[] Func(double p, bool[,] x)
        {
            // The column index must be a nonnegative integer; the upper bound is not checked here
            // and is left to GetColumn.
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            // Round before the cast so a value checked as integral but stored slightly below its
            // value still selects the intended column.
            var start = (int)System.Math.Round(p);
            return new BMatrix(x).GetColumn(start).Data;
        }

        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Column";
        }
    }
}
