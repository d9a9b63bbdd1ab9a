using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Tensor division.
    /// </summary>
    public sealed class TensorDivide : GenericDivideOperator<Tensor3D, Tensor3D, Tensor3D>
    {

        /// <summary>
        /// Operation of division.
        /// </summary>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>Result of operation.</returns>
        protected override Tensor3D TypedOperation(Tensor3D operand1, Tensor3D operand2)
        {
            // Division is component by component, so each component of the first tensor is divided
            // by the matching component of the second; zero components follow double division
            // rules.
            return Tensor3D.DivideComponents(operand1, operand2);
        }
    }
}
