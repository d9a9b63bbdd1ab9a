using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of Hyperbolic Cosine of matrix elements.
    /// </summary>
    public sealed class MatrixHyperbolicCosine : GenericSimpleFunction<double[,], double[,]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return Names.HyperbolicCosine;
        }

        /// <summary>
        /// Logic of function
        /// </summary>
        /// <param name="x">Matrix as argument</param>
        /// <returns>The result of function.</returns>
        protected override double[,] Func(double[,] x)
        {
            // This is element-wise hyperbolic cosine; large entries of either sign overflow to
            // positive infinity rather than throwing an exception.
            return RMatrix.Func(new RMatrix(x), System.Math.Cosh).Data;
        }
    }
}
