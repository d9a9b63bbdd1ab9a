using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// The cross of tensor and vector.
    /// </summary>
    public sealed class TensorVectorCross : GenericCrossOperator<Tensor3D, Vector3D, Vector3D>
    {
        /// <summary>
        /// Operation of cross.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of cross.</returns>
        protected override Vector3D TypedOperation(Tensor3D operand1, Vector3D operand2)
        {
            // The cross sign with a tensor on the left and a vector on the right uses the Tensor3D
            // by Vector3D multiplication operator and yields a vector.
            return operand1 * operand2;
        }
    }
}
