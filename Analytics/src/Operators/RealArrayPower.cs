using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Operator of real number in array power.
    /// </summary>
    public sealed class RealArrayPower : GenericPowerOperator<double, double[], double[]>
    {
        /// <summary>
        /// Operation of power exponent.
        /// </summary>
        /// <param name="operand1">First argument.</param>
        /// <param name="operand2">Second argument.</param>
        /// <returns>Result of operation.</returns>
        protected override double[] TypedOperation(double operand1, double[] operand2)
        {
            // The scalar base is raised to each exponent in turn, for example 2 to the power [1,3]
            // gives [2,8].
            return Vector.Power(operand1, new Vector(operand2)).Data;
        }
    }
}
