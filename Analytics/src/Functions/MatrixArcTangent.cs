using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of Arc tangent of matrix elements.
    /// </summary>
    public sealed class MatrixArcTangent : GenericSimpleFunction<double[,], double[,]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return Names.Arctangent;
        }

        /// <summary>
        /// Logic of function
        /// </summary>
        /// <param name="x">Matrix as argument</param>
        /// <returns>The result of function.</returns>
        protected override double[,] Func(double[,] x)
        {
            // This is element-wise arc tangent, defined for every real entry, with results in
            // (-pi/2, pi/2).
            return RMatrix.Func(new RMatrix(x), System.Math.Atan).Data;
        }
    }
}
