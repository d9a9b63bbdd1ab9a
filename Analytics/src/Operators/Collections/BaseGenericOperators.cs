/*
 * Fixes the sign of each logical and comparison operator by sealing GetSign over the generic
 * binary and unary operator bases. A subclass supplies operand and result types through the type
 * arguments and writes TypedOperation, while the sign can no longer change below these bases.
 */
namespace Analytics.Operators.Collections
{
    // Logical and comparison operators, whose results are booleans or boolean collections.

    public abstract class BaseGenericAndOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        /// <summary>
        /// Sealed, so every subclass is the and operator; the bases below follow the same pattern,
        /// each with its own sign.
        /// </summary>
        protected sealed override char GetSign()
        {
            return Symbols.AndOperator;
        }
    }

    public abstract class BaseGenericOrOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.OrOperator;
        }
    }

    public abstract class BaseGenericGreaterOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.GreaterOperator;
        }
    }

    public abstract class BaseGenericGreaterorequalOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.GreaterorequalOperator;
        }
    }

    public abstract class BaseGenericLessOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.LessOperator;
        }
    }

    public abstract class BaseGenericLessorequalOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.LessorequalOperator;
        }
    }

    /// <summary>
    /// Symbols.IdenticallyOperator and Symbols.ApproximatelyOperator are separate signs, so both
    /// comparisons can exist for the same operand types.
    /// </summary>
    public abstract class BaseGenericIdenticallyOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.IdenticallyOperator;
        }
    }

    public abstract class BaseGenericApproximatelyOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.ApproximatelyOperator;
        }
    }

    public abstract class BaseGenericNotequalOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        protected sealed override char GetSign()
        {
            return Symbols.NotequalOperator;
        }
    }

    /// <summary>
    /// Prefix logical negation ¬x.
    /// </summary>
    public abstract class BaseGenericNotOperator<T, R> : GenericUnaryOperator<T, R>
    {
        /// <summary>
        /// Unary, so it takes one operand where the other bases here take two.
        /// </summary>
        protected sealed override char GetSign()
        {
            return Symbols.NotOperator;
        }
    }
}
