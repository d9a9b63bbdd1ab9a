/*
 * Implements the apostrophe operator for Tensor3D values. It declares Tensor3D as both the operand
 * and the result type and returns the transposed tensor, the same result as the Transpose tensor
 * function.
 */
using System;
using Analytics;
using Analytics.Operators;

namespace Analytics.Operators
{
    public sealed class TensorTranspose : ApostropheOperator
    {
        protected override Type GetOperandType()
        {
            return Analytics.LinearAlgebra.LATypes.Tensor3DType;
        }

        protected override Type GetReturnType()
        {
            return Analytics.LinearAlgebra.LATypes.Tensor3DType;
        }

        protected override object Operation(object operand)
        {
            Mathematics.LA.Tensor3D tensor = (Mathematics.LA.Tensor3D)operand;
            return tensor.Transposed();
        }
    }// class TensorTranspose
}// namespace Analytics.Operators
