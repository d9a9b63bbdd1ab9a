using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of creating matrix by antidiagonal value and filling value.
    /// </summary>
    public sealed class MatrixCreateAntidiagonal : GenericParametricFunction<double, double, double[,]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Antidiagonal";
        }

        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="p">Matrix size.</param>
        /// <param name="x">Fill value.</param>
        /// <returns>Result of function.</returns>
        protected override double[,] Func(double p, double x)
        {
            // The size must be a nonnegative integer before rounding, so a fractional or negative
            // size is refused.
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            var count = (int)System.Math.Round(p);
            // The true argument picks the antidiagonal constructor overload, which keeps it apart
            // from the diagonal one used by MatrixCreateDiagonal.
            return new RMatrix(true, count, x).Data;
        }
    }
}
