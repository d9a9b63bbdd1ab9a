using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of matrix row taking.
    /// </summary>
    public sealed class MatrixRow : GenericParametricFunction<double, double[,], double[]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Row";
        }

        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="p">The row number.</param>
        /// <param name="x">Matrix.</param>
        /// <returns>Result of function.</returns>
        protected override double[] Func(double p, double[,] x)
        {
            // The row index must be a nonnegative integer; an index past the last row is left to
            // GetRow.
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            // Round before the cast so an integral value stored as 0.9999999999 selects row 1.
            var start = (int)System.Math.Round(p);
            return new RMatrix(x).GetRow(start).Data;
        }
    }
}
