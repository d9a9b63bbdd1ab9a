/*
 * Builds operators in layers. Operator exposes sign, result type, operand types and an
 * object-array Calculate. BinaryOperator and UnaryOperator spread that array over two or one
 * operands. GenericBinaryOperator and GenericUnaryOperator take the types from their type
 * arguments and cast the operands. The per-sign classes seal GetSign. A concrete operator
 * therefore picks a per-sign base and writes only TypedOperation. OperandTypes and Calculate must
 * list operands in the same order, since values are passed in the order of the types that were
 * matched.
 */
using System;
using Analytics.Operators.Collections;

namespace Analytics.Operators
{
    /// <summary>
    /// An operator of formulas. Operators are chosen by sign and operand types.
    /// </summary>
    public abstract class Operator
    {
        /// <summary>
        /// Sign of the operator in formulas.
        /// </summary>
        public char Sign { get { return GetSign(); } }

        /// <summary>
        /// Type of the result.
        /// </summary>
        public Type ReturnType { get { return GetReturnType(); } }

        protected abstract char GetSign();

        protected abstract Type GetReturnType();

        /// <summary>
        /// One entry per operand, in the order Calculate expects the values.
        /// </summary>
        internal abstract Type[] OperandTypes { get; }

        /// <summary>
        /// Receives operand values already calculated, as many as OperandTypes lists.
        /// </summary>
        internal abstract object Calculate(object[] operands);
    }

    /// <summary>
    /// Operator with two operands.
    /// </summary>
    public abstract class BinaryOperator : Operator
    {
        public Type Operand1Type { get { return GetOperand1Type(); } }

        public Type Operand2Type { get { return GetOperand2Type(); } }

        protected abstract Type GetOperand1Type();

        protected abstract Type GetOperand2Type();

        protected abstract object Operation(object operand1, object operand2);

        /// <summary>
        /// Built anew on each read from the two type hooks.
        /// </summary>
        internal override Type[] OperandTypes { get { return new Type[] { Operand1Type, Operand2Type }; } }

        internal override object Calculate(object[] operands)
        {
            // Reads only the first two entries: the left operand at 0, the right at 1.
            return Operation(operands[0], operands[1]);
        }
    }

    /// <summary>
    /// Operator with one operand: prefix, postfix or enclosing.
    /// </summary>
    public abstract class UnaryOperator : Operator
    {
        public Type OperandType { get { return GetOperandType(); } }

        protected abstract Type GetOperandType();

        protected abstract object Operation(object operand);

        internal override Type[] OperandTypes { get { return new Type[] { OperandType }; } }

        internal override object Calculate(object[] operands)
        {
            // Prefix, postfix and enclosing forms all arrive as one value; the form plays no part
            // in the calculation.
            return Operation(operands[0]);
        }
    }

    /// <summary>
    /// Power operator x ^ y.
    /// </summary>
    public abstract class PowerOperator : BinaryOperator
    {
        /// <summary>
        /// Sealed, so subclasses share the sign with GenericPowerOperator; the two differ only in
        /// whether types come from type arguments or from overridden hooks.
        /// </summary>
        protected sealed override char GetSign()
        {
            return Symbols.PowerOperator;
        }
    }

    /// <summary>
    /// Dot operator x · y.
    /// </summary>
    public abstract class DotOperator : BinaryOperator
    {
        /// <summary>
        /// Same arrangement as PowerOperator, with GenericDotOperator as the typed counterpart.
        /// </summary>
        protected sealed override char GetSign()
        {
            return Symbols.DotOperator;
        }
    }

    /// <summary>
    /// Postfix apostrophe operator x'.
    /// </summary>
    public abstract class ApostropheOperator : UnaryOperator
    {
        protected sealed override char GetSign()
        {
            return Symbols.ApostropheOperator;
        }
    }

    /// <summary>
    /// Binary operator R operand1 sign operand2 on operands of types T1 and T2.
    /// </summary>
    public abstract class GenericBinaryOperator<T1, T2, R> : BinaryOperator
    {
        protected abstract R TypedOperation(T1 operand1, T2 operand2);

        protected override Type GetOperand1Type()
        {
            return typeof(T1);
        }

        protected override Type GetOperand2Type()
        {
            return typeof(T2);
        }

        protected override Type GetReturnType()
        {
            return typeof(R);
        }

        protected override object Operation(object operand1, object operand2)
        {
            // Casts each operand; a value of another type throws InvalidCastException, and a null
            // for a value type throws NullReferenceException.
            return TypedOperation((T1)operand1, (T2)operand2);
        }
    }

    /// <summary>
    /// Unary operator R sign operand on an operand of type T.
    /// </summary>
    public abstract class GenericUnaryOperator<T, R> : UnaryOperator
    {
        protected abstract R TypedOperation(T operand);

        protected override Type GetOperandType()
        {
            return typeof(T);
        }

        protected override Type GetReturnType()
        {
            return typeof(R);
        }

        protected override object Operation(object operand)
        {
            // Same casting rule as the binary form, applied to the single operand.
            return TypedOperation((T)operand);
        }
    }

    #region Binary operators by sign

    /// <summary>
    /// Each class in this region only seals its sign; subclasses choose T1, T2 and R and write
    /// TypedOperation.
    /// </summary>
    public abstract class GenericAddOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.AddOperator;
        }
    }

    public abstract class GenericSubtractOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.SubtractOperator;
        }
    }

    public abstract class GenericMultiplyOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.MultiplyOperator;
        }
    }

    public abstract class GenericDivideOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.DivideOperator;
        }
    }

    public abstract class GenericPowerOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.PowerOperator;
        }
    }

    public abstract class GenericCrossOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.CrossOperator;
        }
    }

    public abstract class GenericDotOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.DotOperator;
        }
    }

    /// <summary>
    /// Approximate equality with a boolean result.
    /// </summary>
    public abstract class GenericApproximatelyOperator<T1, T2> : BaseGenericApproximatelyOperator<T1, T2, bool>
    {
    }

    #endregion

    #region Unary operators by sign

    /// <summary>
    /// Prefix minus -x.
    /// </summary>
    public abstract class GenericMinusOperator<T, R> : GenericUnaryOperator<T, R>
    {
        /// <summary>
        /// The unary minus reuses Symbols.SubtractOperator and is told apart from subtraction by
        /// having one operand.
        /// </summary>
        protected sealed override char GetSign()
        {
            return Symbols.SubtractOperator;
        }
    }

    public abstract class GenericApostropheOperator<T, R> : GenericUnaryOperator<T, R>
    {
        /// <summary>
        /// Typed counterpart of ApostropheOperator, with the same sign.
        /// </summary>
        protected sealed override char GetSign()
        {
            return Symbols.ApostropheOperator;
        }
    }

    public abstract class GenericTildeOperator<T, R> : GenericUnaryOperator<T, R>
    {
        /// <summary>
        /// Like every class below, this only seals its sign over GenericUnaryOperator, leaving
        /// operand and result types to the type arguments.
        /// </summary>
        protected sealed override char GetSign()
        {
            return Symbols.TildeOperator;
        }
    }

    public abstract class GenericAccentOperator<T, R> : GenericUnaryOperator<T, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.AccentOperator;
        }
    }

    public abstract class GenericAbsoluteOperator<T, R> : GenericUnaryOperator<T, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.AbsoluteOperator;
        }
    }

    public abstract class GenericDeltaOperator<T, R> : GenericUnaryOperator<T, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.DeltaOperator;
        }
    }

    public abstract class GenericNormOperator<T, R> : GenericUnaryOperator<T, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.NormOperator;
        }
    }

    public abstract class GenericNumberOperator<T, R> : GenericUnaryOperator<T, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.NumberOperator;
        }
    }

    public abstract class GenericProductOperator<T, R> : GenericUnaryOperator<T, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.ProductOperator;
        }
    }

    public abstract class GenericSquareRootOperator<T, R> : GenericUnaryOperator<T, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.SquareRootOperator;
        }
    }

    public abstract class GenericSumOperator<T, R> : GenericUnaryOperator<T, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.SumOperator;
        }
    }

    #endregion
}
