using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Tensor cross.
    /// </summary>
    public sealed class TensorCross : GenericCrossOperator<Tensor3D, Tensor3D, Tensor3D>
    {
        /// <summary>
        /// Operation of cross.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of cross.</returns>
        protected override Tensor3D TypedOperation(Tensor3D operand1, Tensor3D operand2)
        {
            // The cross sign maps to the Tensor3D multiplication operator, while the multiply sign
            // maps to component-wise multiplication.
            return operand1 * operand2;
        }
    }
}
