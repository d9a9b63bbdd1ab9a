using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Multiplication of tensor on vector.
    /// </summary>
    public sealed class TensorVectorMultiply : GenericMultiplyOperator<Tensor3D, Vector3D, Vector3D>
    {
        /// <summary>
        /// Operation not defined.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of operation.</returns>
        protected override Vector3D TypedOperation(Tensor3D operand1, Vector3D operand2)
        {
            // Multiply with these operand types always throws, so formulas must use the cross sign
            // for tensor-vector products; the exception carries the sign and both operand types.
            throw new OperationForbiddenException(Sign, Operand1Type, Operand2Type);
        }
    }

    /// <summary>
    /// Multiplication of vector on tensor.
    /// </summary>
    public sealed class VectorTensorMultiply : GenericMultiplyOperator<Vector3D, Tensor3D, Vector3D>
    {
        /// <summary>
        /// Operation not defined.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of operation.</returns>
        protected override Vector3D TypedOperation(Vector3D operand1, Tensor3D operand2)
        {
            // The multiply sign with a vector on the left and a tensor on the right is likewise
            // always rejected; the cross operator gives the defined product.
            throw new OperationForbiddenException(Sign, Operand1Type, Operand2Type);
        }
    }
}
