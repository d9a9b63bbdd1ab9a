using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of array in arrau power.
    /// </summary>
    public sealed class ArrayPower : GenericPowerOperator<double[], double[], double[]>
    {
        /// <summary>
        /// Operation of power exponent.
        /// </summary>
        /// <param name="operand1">First argument.</param>
        /// <param name="operand2">Second argument.</param>
        /// <returns>Result of operation.</returns>
        protected override double[] TypedOperation(double[] operand1, double[] operand2)
        {
            // Each element is raised to the matching element's power, for example [2,3] to the
            // power [3,2] gives [8,9].
            return Vector.Power(new Vector(operand1), new Vector(operand2)).Data;
        }
    }
}
