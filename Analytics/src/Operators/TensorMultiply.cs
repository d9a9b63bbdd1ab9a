using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Tensor multiplication.
    /// </summary>
    public sealed class TensorMultiply : GenericMultiplyOperator<Tensor3D, Tensor3D, Tensor3D>
    {
        /// <summary>
        /// Operation of multiplication.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of operation.</returns>
        protected override Tensor3D TypedOperation(Tensor3D operand1, Tensor3D operand2)
        {
            // Tensors are combined component by component here, not by tensor product; the cross
            // operator is the one that uses the Tensor3D multiplication operator.
            return Tensor3D.MultiplyComponents(operand1, operand2);
        }
    }
}
