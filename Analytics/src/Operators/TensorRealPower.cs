namespace Analytics.Operators
{
    /// <summary>
    /// Tensor real power operator.
    /// </summary>
    public sealed class TensorRealPower : PowerOperator
    {
        protected override System.Type GetOperand1Type()
        {
            return LinearAlgebra.LATypes.Tensor3DType;
        }

        protected override System.Type GetOperand2Type()
        {
            return Types.RealType;
        }

        protected override System.Type GetReturnType()
        {
            return LinearAlgebra.LATypes.Tensor3DType;
        }

        /// <summary>
        /// The casts assume operands of the types declared above: a Tensor3D and a double.
        /// </summary>
        protected override object Operation(object operand1, object operand2)
        {
            Mathematics.LA.Tensor3D tensor = (Mathematics.LA.Tensor3D)operand1;
            double power = (double)operand2;
            // The check comes before the cast so that a non-integer such as 2.5 is refused; the
            // value is rounded because a value such as 2.9999999 passes the check.
            Analytics.Utilities.CheckIntegerArgument(power, "Tensor3D power");
            int power_ = (int)System.Math.Round(power);
            return tensor.Power(power_);
        }
    }
}
