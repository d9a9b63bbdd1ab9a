using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of Arc cosine of matrix elements.
    /// </summary>
    public sealed class MatrixArcCosine : GenericSimpleFunction<double[,], double[,]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return Names.Arccosine;
        }

        /// <summary>
        /// Logic of function
        /// </summary>
        /// <param name="x">Matrix as argument</param>
        /// <returns>The result of function.</returns>
        protected override double[,] Func(double[,] x)
        {
            // This is element-wise arc cosine; entries outside [-1,1] give NaN rather than an
            // exception.
            return RMatrix.Func(new RMatrix(x), System.Math.Acos).Data;
        }
    }
}
