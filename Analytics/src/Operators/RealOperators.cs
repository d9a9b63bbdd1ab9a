using System;
using Analytics.Operators.Collections;

namespace Analytics.Operators
{
    #region Real arithmetic

    /// <summary>
    /// Real add operator.
    /// </summary>
    public sealed class RealAdd : GenericAddOperator<double, double, double>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override double TypedOperation(double operand1, double operand2)
        {
            return operand1 + operand2;
        }
    }

    /// <summary>
    /// Real subtract operator.
    /// </summary>
    public sealed class RealSubtract : GenericSubtractOperator<double, double, double>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override double TypedOperation(double operand1, double operand2)
        {
            return operand1 - operand2;
        }
    }

    /// <summary>
    /// Real multiply operator.
    /// </summary>
    public sealed class RealMultiply : GenericMultiplyOperator<double, double, double>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override double TypedOperation(double operand1, double operand2)
        {
            return operand1 * operand2;
        }
    }

    /// <summary>
    /// Real divide operator.
    /// </summary>
    public sealed class RealDivide : GenericDivideOperator<double, double, double>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override double TypedOperation(double operand1, double operand2)
        {
            return operand1 / operand2;
        }
    }

    /// <summary>
    /// Real power operator.
    /// </summary>
    public sealed class RealPower : GenericPowerOperator<double, double, double>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override double TypedOperation(double operand1, double operand2)
        {
            return Math.Pow(operand1, operand2);
        }
    }

    /// <summary>
    /// Real minus operator.
    /// </summary>
    public sealed class RealMinus : GenericMinusOperator<double, double>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override double TypedOperation(double operand)
        {
            return -operand;
        }
    }

    #endregion

    #region Real comparisons

    /// <summary>
    /// Real less operator.
    /// </summary>
    public sealed class RealLess : BaseGenericLessOperator<double, double, bool>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override bool TypedOperation(double operand1, double operand2)
        {
            return operand1 < operand2;
        }
    }

    /// <summary>
    /// Real greater operator.
    /// </summary>
    public sealed class RealGreater : BaseGenericGreaterOperator<double, double, bool>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override bool TypedOperation(double operand1, double operand2)
        {
            return operand1 > operand2;
        }
    }

    /// <summary>
    /// Real less or equal operator.
    /// </summary>
    public sealed class RealLessorequal : BaseGenericLessorequalOperator<double, double, bool>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override bool TypedOperation(double operand1, double operand2)
        {
            return operand1 <= operand2;
        }
    }

    /// <summary>
    /// Real greater or equal operator.
    /// </summary>
    public sealed class RealGreaterorequal : BaseGenericGreaterorequalOperator<double, double, bool>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override bool TypedOperation(double operand1, double operand2)
        {
            return operand1 >= operand2;
        }
    }

    /// <summary>
    /// Real identically operator.
    /// </summary>
    public sealed class RealIdentically : BaseGenericIdenticallyOperator<double, double, bool>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override bool TypedOperation(double operand1, double operand2)
        {
            return operand1 == operand2;
        }
    }

    /// <summary>
    /// Real not equal operator.
    /// </summary>
    public sealed class RealNotequal : BaseGenericNotequalOperator<double, double, bool>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override bool TypedOperation(double operand1, double operand2)
        {
            return operand1 != operand2;
        }
    }

    /// <summary>
    /// Equality within a relative tolerance of 1e-10.
    /// </summary>
    public sealed class RealApproximately : BaseGenericApproximatelyOperator<double, double, bool>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override bool TypedOperation(double operand1, double operand2)
        {
            return Math.Abs(operand1 - operand2) <= 1e-10 * Math.Max(1, Math.Max(Math.Abs(operand1), Math.Abs(operand2)));
        }
    }

    #endregion

    #region Logic

    /// <summary>
    /// Boolean and operator.
    /// </summary>
    public sealed class BooleanAnd : BaseGenericAndOperator<bool, bool, bool>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override bool TypedOperation(bool operand1, bool operand2)
        {
            return operand1 && operand2;
        }
    }

    /// <summary>
    /// Boolean or operator.
    /// </summary>
    public sealed class BooleanOr : BaseGenericOrOperator<bool, bool, bool>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override bool TypedOperation(bool operand1, bool operand2)
        {
            return operand1 || operand2;
        }
    }

    /// <summary>
    /// Boolean not operator.
    /// </summary>
    public sealed class BooleanNot : BaseGenericNotOperator<bool, bool>
    {
        /// <summary>
        /// Logic of operator.
        /// </summary>
        protected override bool TypedOperation(bool operand)
        {
            return !operand;
        }
    }

    #endregion
}
