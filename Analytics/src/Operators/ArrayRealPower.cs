using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operation of array in real power.
    /// </summary>
    public sealed class ArrayRealPower : GenericPowerOperator<double[], double, double[]>
    {
        /// <summary>
        /// Operation of power exponent.
        /// </summary>
        /// <param name="operand1">First argument.</param>
        /// <param name="operand2">Second argument.</param>
        /// <returns>Result of operation.</returns>
        protected override double[] TypedOperation(double[] operand1, double operand2)
        {
            // Every element is raised to the same real exponent, for example [2,3] to the power 2
            // gives [4,9].
            return Vector.Power(new Vector(operand1), operand2).Data;
        }
    }
}
