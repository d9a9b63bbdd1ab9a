using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Vector in real power.
    /// </summary>
    public sealed class VectorRealPower : GenericPowerOperator<Vector3D, double, Vector3D>
    {
        /// <summary>
        /// Operation of power exponent.
        /// </summary>
        /// <param name="operand1">First argument.</param>
        /// <param name="operand2">Second argument.</param>
        /// <returns>Result of operation.</returns>
        protected override Vector3D TypedOperation(Vector3D operand1, double operand2)
        {
            // Each component is raised to the same real power, for example (1,2,3) to the power 2
            // gives (1,4,9).
            return Vector3D.PowerComponents(operand1, operand2);
        }
    }
}
