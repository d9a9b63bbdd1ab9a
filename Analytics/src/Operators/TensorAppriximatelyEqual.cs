/*
 * Supplies the Tensor3D comparison for the approximate-equality operator by deferring to the
 * tensor type's own equality.
 */
namespace Analytics.Operators
{
    /// <summary>
    /// Tensor comparison operator.
    /// </summary>
    public sealed class TensorAppriximatelyEqual : GenericApproximatelyOperator<Mathematics.LA.Tensor3D, Mathematics.LA.Tensor3D>
    {
        protected override bool TypedOperation(Mathematics.LA.Tensor3D operand1, Mathematics.LA.Tensor3D operand2)
        {
            // object.Equals returns true for the same reference or two nulls, false if only one is
            // null, otherwise calls operand1.Equals(operand2).
            return object.Equals(operand1, operand2);
        }
    }
}
