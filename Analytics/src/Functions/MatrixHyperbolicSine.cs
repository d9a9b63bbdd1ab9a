using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of Hyperbolic sine of matrix elements.
    /// </summary>
    public sealed class MatrixHyperbolicSine : GenericSimpleFunction<double[,], double[,]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return Names.HyperbolicSine;
        }

        /// <summary>
        /// Logic of function
        /// </summary>
        /// <param name="x">Matrix as argument</param>
        /// <returns>The result of function.</returns>
        protected override double[,] Func(double[,] x)
        {
            // This is element-wise hyperbolic sine; large entries overflow to infinity rather than
            // throwing an exception.
            return RMatrix.Func(new RMatrix(x), System.Math.Sinh).Data;
        }
    }
}
