using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Analytics.Formulae;
using Analytics.Functions;
using Analytics.LinearAlgebra;
using Analytics.Operators;
using Analytics.Syntactic;
using Analytics.Variables;

namespace Analytics
{
    /// <summary>
    /// Variables of a translator, by insertion order and by name.
    /// </summary>
    public class VariableCollection : KeyedCollection<string, Variable>
    {
        protected override string GetKeyForItem(Variable item)
        {
            return item.Name;
        }
    }

    /// <summary>
    /// The names that formulas of a translator may use: its variables, and the functions and
    /// operators of this assembly.
    /// </summary>
    public sealed class Context
    {
        static readonly List<Function> functions = new List<Function>();
        static readonly List<Operator> operators = new List<Operator>();
        static readonly List<Variable> variableKinds = new List<Variable>();

        internal readonly VariableCollection Variables = new VariableCollection();

        /// <summary>
        /// Finds the function, operator and variable classes of this assembly; where two have
        /// the same name or sign and the same types, the first by full class name is kept.
        /// </summary>
        static Context()
        {
            IEnumerable<Type> types = typeof(Context).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters)
                .OrderBy(t => t.FullName, StringComparer.Ordinal);
            foreach (Type type in types)
            {
                if (typeof(Function).IsAssignableFrom(type))
                {
                    Function function = (Function)Activator.CreateInstance(type);
                    if (!functions.Any(f => f.Name == function.Name && Fit(f.ParameterTypes, function.ParameterTypes, true)
                        && Fit(f.ArgumentTypes, function.ArgumentTypes, true)))
                        functions.Add(function);
                }
                else if (typeof(Operator).IsAssignableFrom(type))
                {
                    Operator op = (Operator)Activator.CreateInstance(type);
                    if (!operators.Any(o => o.Sign == op.Sign && Fit(o.OperandTypes, op.OperandTypes, true)))
                        operators.Add(op);
                }
                else if (typeof(Variable).IsAssignableFrom(type) && type.GetConstructor(new Type[] { typeof(string) }) != null)
                {
                    variableKinds.Add((Variable)Activator.CreateInstance(type, string.Empty));
                }
            }
        }

        internal Context()
        {
        }

        /// <summary>
        /// True when every actual type is the declared one, or, unless exact, can be assigned to it.
        /// </summary>
        static bool Fit(Type[] declared, Type[] actual, bool exact)
        {
            if (declared.Length != actual.Length) return false;
            for (int i = 0; i < declared.Length; i++)
            {
                if (declared[i] != actual[i] && (exact || !declared[i].IsAssignableFrom(actual[i]))) return false;
            }
            return true;
        }

        /// <summary>
        /// The first item that fits with exact types, else the first that fits by assignment, else null.
        /// </summary>
        static T Find<T>(List<T> items, Func<T, bool, bool> fits) where T : class
        {
            return items.FirstOrDefault(item => fits(item, true)) ?? items.FirstOrDefault(item => fits(item, false));
        }

        internal Operator FindOperator(char sign, Type[] operandTypes)
        {
            Operator op = Find(operators, (o, exact) => o.Sign == sign && Fit(o.OperandTypes, operandTypes, exact));
            if (op != null) return op;
            throw new OperationForbiddenException(sign, operandTypes[0], operandTypes.Length > 1 ? operandTypes[1] : null);
        }

        internal Function FindFunction(string name, Type[] parameterTypes, Type[] argumentTypes)
        {
            Function function = Find(functions, (f, exact) => f.Name == name
                && Fit(f.ParameterTypes, parameterTypes, exact) && Fit(f.ArgumentTypes, argumentTypes, exact));
            if (function != null) return function;
            throw new WrongArgumentException("No function fits these types.", name,
                "{" + string.Join(", ", parameterTypes.Select(ArgumentTypeException.TypeName)) + "}("
                + string.Join(", ", argumentTypes.Select(ArgumentTypeException.TypeName)) + ")");
        }

        /// <summary>
        /// Creates a variable of the class that holds values of the value's type.
        /// </summary>
        internal Variable CreateVariable(string name, object value)
        {
            Type type = value == null ? null : value.GetType();
            Variable kind = Find(variableKinds, (v, exact) => type != null && Fit(new Type[] { v.ValueType }, new Type[] { type }, exact));
            if (kind != null)
            {
                Variable variable = (Variable)Activator.CreateInstance(kind.GetType(), name);
                variable.Value = value;
                return variable;
            }
            throw new ArgumentException("No variable holds values of type " + ArgumentTypeException.TypeName(type) + ".");
        }
    }

    /// <summary>
    /// Translates formulas written as text into calculations over its variables.
    /// </summary>
    public class Translator
    {
        readonly Context context = new Context();

        /// <summary>
        /// The converters are registered before any value is printed.
        /// </summary>
        static Translator()
        {
            AssemblyManager.Register();
        }

        /// <summary>
        /// The variables, by insertion order or by name.
        /// </summary>
        public VariableCollection Variables { get { return context.Variables; } }

        /// <summary>
        /// The names that the formulas of this translator may use.
        /// </summary>
        public Context Context { get { return context; } }

        /// <summary>
        /// Adds a variable of the value's type: real, boolean, real or boolean array or matrix,
        /// Vector3D or Tensor3D.
        /// </summary>
        /// <param name="name">Name of the variable.</param>
        /// <param name="value">Its value.</param>
        public Variable Add(string name, object value)
        {
            return Add(context.CreateVariable(name, value));
        }

        /// <summary>
        /// Adds a variable.
        /// </summary>
        /// <param name="variable">The variable.</param>
        public Variable Add(Variable variable)
        {
            context.Variables.Add(variable);
            return variable;
        }

        /// <summary>
        /// Builds a formula over the variables added so far.
        /// </summary>
        /// <param name="formula">The formula text.</param>
        public Formula BuildFormula(string formula)
        {
            return Parser.Parse(formula).Compile(context);
        }

        /// <summary>
        /// Differentiates a real formula in one variable; the other variables count as constants.
        /// </summary>
        /// <param name="formula">The formula text.</param>
        /// <param name="variable">Name of the variable.</param>
        /// <returns>The simplified derivative, as formula text for this translator.</returns>
        public string Derivative(string formula, string variable)
        {
            Type type = BuildFormula(formula).ResultType;
            if (type != Types.RealType) throw new ArgumentTypeException(Types.RealType, type);
            return Expression.Derivative(Parser.Parse(formula), variable);
        }
    }
}
