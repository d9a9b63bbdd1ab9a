using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of Сine of matrix elements.
    /// </summary>
    public sealed class MatrixSine : GenericSimpleFunction<double[,], double[,]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return Names.Sine;
        }

        /// <summary>
        /// Logic of function
        /// </summary>
        /// <param name="x">Matrix as argument</param>
        /// <returns>The result of function.</returns>
        protected override double[,] Func(double[,] x)
        {
            // This is element-wise sine, not a matrix function from a power series, so each entry
            // is treated separately.
            return RMatrix.Func(new RMatrix(x), System.Math.Sin).Data;
        }
    }
}
