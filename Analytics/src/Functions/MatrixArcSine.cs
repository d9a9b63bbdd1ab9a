using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of Arc sine of matrix elements.
    /// </summary>
    public sealed class MatrixArcSine : GenericSimpleFunction<double[,], double[,]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return Names.Arcsine;
        }

        /// <summary>
        /// Logic of function
        /// </summary>
        /// <param name="x">Matrix as argument</param>
        /// <returns>The result of function.</returns>
        protected override double[,] Func(double[,] x)
        {
            // This is element-wise arc sine; entries outside [-1,1] give NaN rather than an
            // exception.
            return RMatrix.Func(new RMatrix(x), System.Math.Asin).Data;
        }
    }
}
