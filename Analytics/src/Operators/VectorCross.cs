using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Vector cross.
    /// </summary>
    public sealed class VectorCross : GenericCrossOperator<Vector3D, Vector3D, Vector3D>
    {
        /// <summary>
        /// Operation of cross.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of cross.</returns>
        protected override Vector3D TypedOperation(Vector3D operand1, Vector3D operand2)
        {
            // The cross sign on two vectors gives the vector cross product, unlike the multiply
            // sign, which is component-wise.
            return Vector3D.Cross(operand1, operand2);
        }
    }
}
