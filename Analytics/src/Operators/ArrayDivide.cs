using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of array division.
    /// </summary>
    public sealed class ArrayDivide : GenericDivideOperator<double[], double[], double[]>
    {

        /// <summary>
        /// Operation of division.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of operation.</returns>
        protected override double[] TypedOperation(double[] operand1, double[] operand2)
        {
            // Arrays are divided element by element, for example [6,8] divided by [2,4] gives
            // [3,2]; a zero divisor follows double rules.
            return Vector.Division(new Vector(operand1), new Vector(operand2)).Data;
        }
    }
}
