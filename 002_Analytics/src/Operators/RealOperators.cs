using System;
using Analytics.Operators.Collections;

namespace Analytics.Operators
{
    #region Real arithmetic

    public sealed class RealAdd : GenericAddOperator<double, double, double>
    {
        protected override double TypedOperation(double operand1, double operand2) { return operand1 + operand2; }
    }

    public sealed class RealSubtract : GenericSubtractOperator<double, double, double>
    {
        protected override double TypedOperation(double operand1, double operand2) { return operand1 - operand2; }
    }

    public sealed class RealMultiply : GenericMultiplyOperator<double, double, double>
    {
        protected override double TypedOperation(double operand1, double operand2) { return operand1 * operand2; }
    }

    public sealed class RealDivide : GenericDivideOperator<double, double, double>
    {
        protected override double TypedOperation(double operand1, double operand2) { return operand1 / operand2; }
    }

    public sealed class RealPower : GenericPowerOperator<double, double, double>
    {
        protected override double TypedOperation(double operand1, double operand2) { return Math.Pow(operand1, operand2); }
    }

    public sealed class RealMinus : GenericMinusOperator<double, double>
    {
        protected override double TypedOperation(double operand) { return -operand; }
    }

    #endregion

    #region Real comparisons

    public sealed class RealLess : BaseGenericLessOperator<double, double, bool>
    {
        protected override bool TypedOperation(double operand1, double operand2) { return operand1 < operand2; }
    }

    public sealed class RealGreater : BaseGenericGreaterOperator<double, double, bool>
    {
        protected override bool TypedOperation(double operand1, double operand2) { return operand1 > operand2; }
    }

    public sealed class RealLessorequal : BaseGenericLessorequalOperator<double, double, bool>
    {
        protected override bool TypedOperation(double operand1, double operand2) { return operand1 <= operand2; }
    }

    public sealed class RealGreaterorequal : BaseGenericGreaterorequalOperator<double, double, bool>
    {
        protected override bool TypedOperation(double operand1, double operand2) { return operand1 >= operand2; }
    }

    public sealed class RealIdentically : BaseGenericIdenticallyOperator<double, double, bool>
    {
        protected override bool TypedOperation(double operand1, double operand2) { return operand1 == operand2; }
    }

    public sealed class RealNotequal : BaseGenericNotequalOperator<double, double, bool>
    {
        protected override bool TypedOperation(double operand1, double operand2) { return operand1 != operand2; }
    }

    /// <summary>
    /// Equality within a relative tolerance of 1e-10.
    /// </summary>
    public sealed class RealApproximately : BaseGenericApproximatelyOperator<double, double, bool>
    {
        protected override bool TypedOperation(double operand1, double operand2)
        {
            return Math.Abs(operand1 - operand2) <= 1e-10 * Math.Max(1, Math.Max(Math.Abs(operand1), Math.Abs(operand2)));
        }
    }

    #endregion

    #region Logic

    public sealed class BooleanAnd : BaseGenericAndOperator<bool, bool, bool>
    {
        protected override bool TypedOperation(bool operand1, bool operand2) { return operand1 && operand2; }
    }

    public sealed class BooleanOr : BaseGenericOrOperator<bool, bool, bool>
    {
        protected override bool TypedOperation(bool operand1, bool operand2) { return operand1 || operand2; }
    }

    public sealed class BooleanNot : BaseGenericNotOperator<bool, bool>
    {
        protected override bool TypedOperation(bool operand) { return !operand; }
    }

    #endregion
}
