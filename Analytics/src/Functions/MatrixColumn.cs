using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of matrix column taking.
    /// </summary>
    public sealed class MatrixColumn : GenericParametricFunction<double, double[,], double[]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Column";
        }

        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="p">The column number.</param>
        /// <param name="x">Matrix.</param>
        /// <returns>Result of function.</returns>
        protected override double[] Func(double p, double[,] x)
        {
            // The column index must be a nonnegative integer; an index past the last column is
            // left to GetColumn.
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            // Round before the cast so an integral value stored slightly low still selects the
            // intended column.
            var start = (int)System.Math.Round(p);
            return new RMatrix(x).GetColumn(start).Data;
        }
    }
}
