using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Vector multiplication.
    /// </summary>
    public sealed class VectorMultiply : GenericMultiplyOperator<Vector3D, Vector3D, Vector3D>
    {
        /// <summary>
        /// Operation of multiplication.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of operation.</returns>
        protected override Vector3D TypedOperation(Vector3D operand1, Vector3D operand2)
        {
            // The multiply sign on two vectors is component by component, for example (1,2,3)
            // times (4,5,6) gives (4,10,18); the cross product has its own operator.
            return Vector3D.MultiplyComponents(operand1, operand2);
        }
    }
}
