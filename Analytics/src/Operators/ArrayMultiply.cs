using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of multiplying arrays.
    /// </summary>
    public sealed class ArrayMultiply : GenericMultiplyOperator<double[], double[], double[]>
    {
        /// <summary>
        /// Operation of multiplication.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of multiplication.</returns>
        protected override double[] TypedOperation(double[] operand1, double[] operand2)
        {
            // Arrays are multiplied element by element, for example [1,2] times [3,4] gives [3,8];
            // any length mismatch is left to Vector.Multiplication.
            return Vector.Multiplication(new Vector(operand1), new Vector(operand2)).Data;
        }
    }
}
