/*
 * Builds an evaluation tree in which each node fixes its result type once, at construction;
 * operator and function nodes also pick their implementation then. After that, Calculate is called
 * on every evaluation. Child formulas are evaluated in order by the static Calculate helper and
 * typed by GetTypes, so value positions line up with the types used in the lookup. Leaves either
 * hold a fixed value or read a variable at each call, so a changed variable changes later results
 * without rebuilding the tree.
 */
using System;
using Analytics.Functions;
using Analytics.Operators;
using Analytics.Variables;

namespace Analytics.Formulae
{
    /// <summary>
    /// A formula bound to the variables, functions and operators of a translator. It reads the
    /// variables' values current at each calculation.
    /// </summary>
    public abstract class Formula
    {
        /// <summary>
        /// Type of the value that the formula gives.
        /// </summary>
        public Type ResultType { get { return GetResultType(); } }

        /// <summary>
        /// Calculates the formula.
        /// </summary>
        public object Calculate()
        {
            return DoCalculate();
        }

        protected abstract Type GetResultType();

        protected abstract object DoCalculate();

        /// <summary>
        /// Types in the same order as the formulas, matching the order in which Calculate gives
        /// their values.
        /// </summary>
        internal static Type[] GetTypes(Formula[] formulae)
        {
            Type[] result = new Type[formulae.Length];
            for (int i = 0; i < formulae.Length; i++)
            {
                result[i] = formulae[i].ResultType;
            }
            return result;
        }

        /// <summary>
        /// Evaluates every formula left to right each time; nothing is cached, so variables are
        /// read afresh.
        /// </summary>
        internal static object[] Calculate(Formula[] formulae)
        {
            object[] result = new object[formulae.Length];
            for (int i = 0; i < formulae.Length; i++)
            {
                result[i] = formulae[i].Calculate();
            }
            return result;
        }
    }

    /// <summary>
    /// A literal or a constant.
    /// </summary>
    internal sealed class ConstantFormula : Formula
    {
        /// <summary>
        /// Must not be null, since its run-time type is the formula's result type.
        /// </summary>
        readonly object value;

        internal ConstantFormula(object value)
        {
            this.value = value;
        }

        protected override Type GetResultType()
        {
            return value.GetType();
        }

        protected override object DoCalculate()
        {
            return value;
        }
    }

    /// <summary>
    /// The current value of a variable.
    /// </summary>
    internal sealed class VariableFormula : Formula
    {
        readonly Variable variable;

        internal VariableFormula(Variable variable)
        {
            this.variable = variable;
        }

        protected override Type GetResultType()
        {
            // Taken from the variable on each call rather than stored.
            return variable.ValueType;
        }

        protected override object DoCalculate()
        {
            // Read at calculation time, so the formula follows later changes to the variable.
            return variable.Value;
        }
    }

    /// <summary>
    /// An item or a slice of an indexed variable; a slice index is null and is passed as -1.
    /// </summary>
    internal sealed class ItemFormula : Formula
    {
        readonly IndexedVariable variable;
        /// <summary>
        /// One entry per index of the variable; a null entry marks a sliced dimension.
        /// </summary>
        readonly Formula[] indexes;
        /// <summary>
        /// Item type fixed at construction from the slicing pattern.
        /// </summary>
        readonly Type type;

        internal ItemFormula(IndexedVariable variable, Formula[] indexes)
        {
            this.variable = variable;
            this.indexes = indexes;
            // The count must match exactly before any entry is inspected.
            if (indexes.Length != variable.IndexCount)
                throw new ArgumentCountException(variable.IndexCount, indexes.Length);
            // Pattern passed to GetItemType: -1 for a sliced dimension and 1 for an indexed one.
            // For two indexes with the first sliced, it is {-1, 1}.
            int[] pattern = new int[indexes.Length];
            for (int i = 0; i < indexes.Length; i++)
            {
                if (indexes[i] == null)
                {
                    if (!variable.SlicingImplemented)
                        throw new FormatException(variable.Name + " cannot be sliced.");
                    pattern[i] = -1;
                }
                else
                {
                    // Indexes must be real formulas; the cast to double in DoCalculate depends on
                    // this check.
                    if (indexes[i].ResultType != Types.RealType)
                        throw new ArgumentTypeException(Types.RealType, indexes[i].ResultType);
                    pattern[i] = 1;
                }
            }
            type = variable.GetItemType(pattern);
        }

        protected override Type GetResultType()
        {
            return type;
        }

        protected override object DoCalculate()
        {
            int[] values = new int[indexes.Length];
            for (int i = 0; i < indexes.Length; i++)
            {
                // Sliced dimensions stay -1, matching the pattern used for the type.
                values[i] = -1;
                if (indexes[i] != null)
                {
                    double index = (double)indexes[i].Calculate();
                    // The index is checked before rounding, and Math.Round then turns a value such
                    // as 2.0 into the int 2.
                    Utilities.CheckIntegerArgument(index, variable.Name);
                    values[i] = (int)Math.Round(index);
                }
            }
            return variable.GetItemValue(values);
        }
    }

    /// <summary>
    /// An operator applied to its operands.
    /// </summary>
    internal sealed class OperatorFormula : Formula
    {
        readonly Operator op;
        readonly Formula[] operands;

        internal OperatorFormula(Context context, char sign, Formula[] operands)
        {
            this.operands = operands;
            // The operator is found once, here, from the operands' result types, so each
            // calculation skips the lookup.
            op = context.FindOperator(sign, GetTypes(operands));
        }

        protected override Type GetResultType()
        {
            return op.ReturnType;
        }

        protected override object DoCalculate()
        {
            // All operands are calculated before the operator runs.
            return op.Calculate(Calculate(operands));
        }
    }

    /// <summary>
    /// A function applied to its parameters and arguments.
    /// </summary>
    internal sealed class FunctionFormula : Formula
    {
        readonly Function function;
        readonly Formula[] parameters;
        readonly Formula[] arguments;

        internal FunctionFormula(Context context, string name, Formula[] parameters, Formula[] arguments)
        {
            this.parameters = parameters;
            this.arguments = arguments;
            // As with operators, the function is chosen once from the types of parameters and
            // arguments.
            function = context.FindFunction(name, GetTypes(parameters), GetTypes(arguments));
        }

        protected override Type GetResultType()
        {
            return function.ResultType;
        }

        protected override object DoCalculate()
        {
            // Parameters and arguments are all calculated before the function runs, so no argument
            // is skipped.
            return function.Calculate(Calculate(parameters), Calculate(arguments));
        }
    }
}
