using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of creating matrix by diagonal value and filling value.
    /// </summary>
    public sealed class MatrixCreateDiagonal : GenericParametricFunction<double, double, double[,]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Diagonal";
        }

        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="p">Matrix size.</param>
        /// <param name="x">Fill value.</param>
        /// <returns>Result of function.</returns>
        protected override double[,] Func(double p, double x)
        {
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            // The rounded size becomes an int; this constructor is taken to build a square matrix
            // of that size with x on the diagonal.
            return new RMatrix((int)System.Math.Round(p), x).Data;
        }
    }
}
