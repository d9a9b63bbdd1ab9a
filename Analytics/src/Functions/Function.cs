/*
 * Defines what a formula function supplies. Subclasses give name, counts, types and result type
 * through protected hooks, and Calculate receives parameter and argument values as object arrays.
 * The generic subclasses fill in counts and types from their type arguments and cast the arrays
 * into a typed Func. A concrete function then only supplies its name and Func, and the types it
 * reports are the ones its values are cast to.
 */
using System;

namespace Analytics.Functions
{
    /// <summary>
    /// A function of formulas, called as name(x, y) or, with parameters, name{p}(x). Functions are
    /// chosen by name and by the counts and types of parameters and arguments.
    /// </summary>
    public abstract class Function
    {
        /// <summary>
        /// Name of the function in formulas.
        /// </summary>
        public string Name { get { return GetName(); } }

        /// <summary>
        /// A null from GetParameterTypes becomes an empty array, so callers never see null; each
        /// read calls the hook again.
        /// </summary>
        internal Type[] ParameterTypes { get { return GetParameterTypes() ?? new Type[0]; } }

        internal Type[] ArgumentTypes { get { return GetArgumentTypes() ?? new Type[0]; } }

        internal Type ResultType { get { return GetResultType(); } }

        /// <summary>
        /// Parameters and arguments arrive already calculated, in declared order.
        /// </summary>
        internal object Calculate(object[] parameters, object[] arguments)
        {
            return DoCalculate(parameters, arguments);
        }

        protected abstract string GetName();

        /// <summary>
        /// Matches the length of GetArgumentTypes in every generic subclass here.
        /// </summary>
        protected abstract int GetArgumentCount();

        protected abstract Type[] GetArgumentTypes();

        protected abstract int GetParameterCount();

        /// <summary>
        /// Types of the parameters, null when there are none.
        /// </summary>
        protected abstract Type[] GetParameterTypes();

        protected abstract Type GetResultType();

        protected abstract object DoCalculate(object[] parameters, object[] arguments);
    }

    /// <summary>
    /// Function R f(X x).
    /// </summary>
    public abstract class GenericSimpleFunction<X, R> : Function
    {
        /// <summary>
        /// Besides the name, this is the only hook a concrete simple function writes.
        /// </summary>
        protected abstract R Func(X x);

        protected override int GetArgumentCount()
        {
            return 1;
        }

        protected override Type[] GetArgumentTypes()
        {
            return new Type[] { typeof(X) };
        }

        protected override int GetParameterCount()
        {
            return 0;
        }

        protected override Type[] GetParameterTypes()
        {
            return null;
        }

        protected override Type GetResultType()
        {
            return typeof(R);
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            // A value of another type throws InvalidCastException; a null for a value type X
            // throws NullReferenceException.
            return Func((X)arguments[0]);
        }
    }

    /// <summary>
    /// Function R f{P p}(X x).
    /// </summary>
    public abstract class GenericParametricFunction<P, X, R> : Function
    {
        protected abstract R Func(P p, X x);

        protected override int GetArgumentCount()
        {
            return 1;
        }

        protected override Type[] GetArgumentTypes()
        {
            return new Type[] { typeof(X) };
        }

        protected override int GetParameterCount()
        {
            return 1;
        }

        protected override Type[] GetParameterTypes()
        {
            return new Type[] { typeof(P) };
        }

        protected override Type GetResultType()
        {
            return typeof(R);
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            // The parameter comes first, then the argument, mirroring f{p}(x).
            return Func((P)parameters[0], (X)arguments[0]);
        }
    }

    /// <summary>
    /// Function R f{P1 p1, P2 p2}(X x).
    /// </summary>
    public abstract class GenericBiparametricFunction<P1, P2, X, R> : Function
    {
        protected abstract R Func(P1 p1, P2 p2, X x);

        protected override int GetArgumentCount()
        {
            return 1;
        }

        protected override Type[] GetArgumentTypes()
        {
            return new Type[] { typeof(X) };
        }

        protected override int GetParameterCount()
        {
            return 2;
        }

        protected override Type[] GetParameterTypes()
        {
            return new Type[] { typeof(P1), typeof(P2) };
        }

        protected override Type GetResultType()
        {
            return typeof(R);
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            // Parameters keep their declared order, p1 then p2.
            return Func((P1)parameters[0], (P2)parameters[1], (X)arguments[0]);
        }
    }

    /// <summary>
    /// Function R f(X1 x1, X2 x2).
    /// </summary>
    public abstract class GenericBinaryFunction<X1, X2, R> : Function
    {
        protected abstract R Func(X1 x1, X2 x2);

        protected override int GetArgumentCount()
        {
            return 2;
        }

        protected override Type[] GetArgumentTypes()
        {
            return new Type[] { typeof(X1), typeof(X2) };
        }

        protected override int GetParameterCount()
        {
            return 0;
        }

        protected override Type[] GetParameterTypes()
        {
            return null;
        }

        protected override Type GetResultType()
        {
            return typeof(R);
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            return Func((X1)arguments[0], (X2)arguments[1]);
        }
    }

    /// <summary>
    /// Function if(condition, a, b) that gives a when the condition holds, else b.
    /// </summary>
    public abstract class GenericIfFunction<T> : Function
    {
        /// <summary>
        /// The name is Names.If for every T; only the branch type differs between if functions.
        /// </summary>
        protected override string GetName()
        {
            return Names.If;
        }

        protected override int GetArgumentCount()
        {
            return 3;
        }

        protected override Type[] GetArgumentTypes()
        {
            // Both branches share the type T, which is also the result type.
            return new Type[] { Types.BooleanType, typeof(T), typeof(T) };
        }

        protected override int GetParameterCount()
        {
            return 0;
        }

        protected override Type[] GetParameterTypes()
        {
            return null;
        }

        protected override Type GetResultType()
        {
            return typeof(T);
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            // The branches arrive as values in arguments, so choosing one does not stop the other
            // from having been computed.
            return (bool)arguments[0] ? arguments[1] : arguments[2];
        }
    }
}
