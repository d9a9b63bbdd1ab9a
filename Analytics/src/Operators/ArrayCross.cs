using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of vector cross.
    /// </summary>
    public sealed class ArrayCross : GenericCrossOperator<double[], double[], double[,]>
    {
        /// <summary>
        /// Operation of cross.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of cross.</returns>
        protected override double[,] TypedOperation(double[] operand1, double[] operand2)
        {
            // The cross sign on two arrays builds their outer product matrix, for example [1,2]
            // and [3,4] give [[3,4],[6,8]].
            return RMatrix.Outer(new Vector(operand1), new Vector(operand2)).Data;
        }
    }
}
