using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// The cross of vector and tensor.
    /// </summary>
    public sealed class VectorTensorCross : GenericCrossOperator<Vector3D, Tensor3D, Vector3D>
    {
        /// <summary>
        /// Operation of cross.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of cross.</returns>
        protected override Vector3D TypedOperation(Vector3D operand1, Tensor3D operand2)
        {
            // The vector on the left and the tensor on the right use the Vector3D by Tensor3D
            // multiplication operator; operand order matters and is kept.
            return operand1 * operand2;
        }
    }
}
