using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Vector dovision.
    /// </summary>
    public sealed class VectorDivide : GenericDivideOperator<Vector3D, Vector3D, Vector3D>
    {

        /// <summary>
        /// Operation of division.
        /// </summary>
        /// <param name="operand1">The first operand.</param>
        /// <param name="operand2">The second operand.</param>
        /// <returns>Result of division.</returns>
        protected override Vector3D TypedOperation(Vector3D operand1, Vector3D operand2)
        {
            // Each component of the first vector is divided by the matching component of the
            // second; a zero divisor follows double division rules.
            return Vector3D.DivideComponents(operand1, operand2);
        }
    }
}
