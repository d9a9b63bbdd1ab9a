using System;
using Analytics;
using Analytics.Formulae;
using Analytics.Variables;

namespace Numerics.Approximation
{
    /// <summary>
    /// Defines a basis of approximation functions written as formulas, and the model built from
    /// them, which is evaluated at given variable and coefficient values.
    /// </summary>
    public abstract class Basis
    {
        // PROTECTED FIELDS

        /// <summary>
        /// Names of the data variables, in the order the values are given to F.
        /// </summary>
        protected string[] variables;

        /// <summary>
        /// Names of the parameters, which the basis functions reference by name.
        /// </summary>
        protected string[] parameters;

        /// <summary>
        /// The basis functions.
        /// </summary>
        protected string[] functions;

        /// <summary>
        /// Holds the variables, coefficients and parameters that the model reads.
        /// </summary>
        protected Translator translator = new Translator();

        string model;
        string[] coefficientNames;
        Formula formula;

        // PROTECTED METHODS

        protected abstract int GetOrder();

        protected abstract Mathematics.ValueType GetCoefficientType();

        protected abstract int GetDimension();

        protected abstract Mathematics.ValueType GetVariableType();

        /// <summary>
        /// Returns the model as text and the names of its coefficients in order.
        /// </summary>
        protected abstract string GetModel(out string[] coefficientNames);

        /// <summary>
        /// Stores the variable names and adds them to the translator, as arrays for a vector basis.
        /// </summary>
        protected void CreateVariables(string[] names)
        {
            variables = names;
            AddNames(names, GetVariableType());
        }

        /// <summary>
        /// Adds names that are not yet in the translator, as reals or as arrays.
        /// </summary>
        void AddNames(string[] names, Mathematics.ValueType type)
        {
            int n = Utilities.SafeArrayLength(names);
            for (int i = 0; i < n; i++)
            {
                if (translator.Variables.Contains(names[i])) continue;
                if (type == Mathematics.ValueType.Vector) translator.Add(new RealArrayVariable(names[i]));
                else translator.Add(names[i], 0.0);
            }
        }

        /// <summary>
        /// Adds parameters to the translator and records their names.
        /// </summary>
        protected void AddParameters(Variable[] parameters)
        {
            int n = Utilities.SafeArrayLength(parameters), m = Utilities.SafeArrayLength(this.parameters);
            if (n == 0) return;
            Array.Resize(ref this.parameters, m + n);
            for (int i = 0; i < n; i++)
            {
                translator.Add(parameters[i]);
                this.parameters[m + i] = parameters[i].Name;
            }
        }

        /// <summary>
        /// Replaces the basis functions.
        /// </summary>
        protected void CreateBasis(string[] functions)
        {
            this.functions = functions;
        }

        /// <summary>
        /// Builds the model from the basis functions; with no functions there is no model.
        /// </summary>
        protected void BuildExpression()
        {
            model = GetModel(out coefficientNames);
            formula = null;
            if (string.IsNullOrEmpty(model)) return;
            AddNames(coefficientNames, GetCoefficientType());
            formula = translator.BuildFormula(model);
            // The model must be real, since F casts its result to double.
            Type t = formula.ResultType;
            if (t != Types.RealType) throw new ArgumentTypeException(Types.RealType, t);
        }

        /// <summary>
        /// Gives the values to names: one real each, or the whole array to a vector name.
        /// </summary>
        void Assign(string[] names, Mathematics.ValueType type, double[] values)
        {
            if (type == Mathematics.ValueType.Vector)
            {
                translator.Variables[names[0]].Value = values;
                return;
            }
            for (int i = 0; i < names.Length; i++)
            {
                translator.Variables[names[i]].Value = values[i];
            }
        }

        // PROPERTIES

        public int Order { get { return GetOrder(); } }

        public int Dimension { get { return GetDimension(); } }

        public Mathematics.ValueType CoefficientType { get { return GetCoefficientType(); } }

        public Mathematics.ValueType VariableType { get { return GetVariableType(); } }

        /// <summary>
        /// The model as formula text, empty when no basis function is given.
        /// </summary>
        public string Value { get { return model; } }

        /// <summary>
        /// Evaluates the model.
        /// </summary>
        /// <param name="x">Values of the variables, in order; for a vector basis, the vector.</param>
        /// <param name="c">Values of the coefficients, in order; for a vector basis, the vector.</param>
        public double F(double[] x, double[] c)
        {
            Assign(variables, GetVariableType(), x);
            Assign(coefficientNames, GetCoefficientType(), c);
            return (double)formula.Calculate();
        }
    }

    /// <summary>
    /// Defines a basis of linear scalar basis functions: the model is the sum of each function
    /// times its coefficient, named coefficient_1, coefficient_2 and so on.
    /// </summary>
    public abstract class LinearScalarBasis : Basis
    {
        /// <summary>
        /// Base name of the coefficients.
        /// </summary>
        protected string coefficient;

        /// <summary>
        /// Names of the parameters, in the order they were added.
        /// </summary>
        protected string[] Parameters { get { return parameters; } }

        protected override int GetOrder()
        {
            return Utilities.SafeArrayLength(functions);
        }

        protected override Mathematics.ValueType GetCoefficientType()
        {
            return Mathematics.ValueType.Scalar;
        }

        protected override int GetDimension()
        {
            return Utilities.SafeArrayLength(variables);
        }

        protected override Mathematics.ValueType GetVariableType()
        {
            return Mathematics.ValueType.Scalar;
        }

        protected override string GetModel(out string[] coefficientNames)
        {
            int n = Utilities.SafeArrayLength(functions);
            coefficientNames = new string[n];
            Expression sum = Expression.Zero;
            for (int i = 0; i < n; i++)
            {
                coefficientNames[i] = coefficient + "_" + (i + 1);
                sum = sum + (Expression)coefficientNames[i] * functions[i];
            }
            return n == 0 ? string.Empty : (string)sum;
        }

        // DEFAULT CONSTRUCTOR

        protected LinearScalarBasis()
        {
        }

        // CONSTRUCTOR

        /// <summary>
        /// Creates a basis of the functions; with null functions nothing is built yet.
        /// </summary>
        /// <param name="variables">A string array of the variables.</param>
        /// <param name="coefficient">The base name of the coefficients.</param>
        /// <param name="parameters">An array of parameters, or null.</param>
        /// <param name="functions">A string array of the basis functions, or null.</param>
        protected LinearScalarBasis(string[] variables, string coefficient, Variable[] parameters, string[] functions)
        {
            this.coefficient = coefficient;
            CreateVariables(variables);
            AddParameters(parameters);
            if (functions == null) return;
            CreateBasis(functions);
            BuildExpression();
        }
    }

    /// <summary>
    /// Defines a basis of nonlinear basis functions: the model is the one function, whose
    /// coefficients are named.
    /// </summary>
    public abstract class NonlinearBasis : Basis
    {
        /// <summary>
        /// Names of the coefficients, in the order the values are given to F.
        /// </summary>
        protected string[] coefficients;

        protected override string GetModel(out string[] coefficientNames)
        {
            coefficientNames = coefficients;
            return Utilities.SafeArrayLength(functions) == 0 ? string.Empty : functions[0];
        }

        // DEFAULT CONSTRUCTOR

        protected NonlinearBasis()
        {
        }

        // CONSTRUCTOR

        /// <summary>
        /// Creates a nonlinear basis of the function; with a null function nothing is built yet.
        /// </summary>
        /// <param name="variables">A string array of the data variables.</param>
        /// <param name="coefficients">A string array of the coefficients.</param>
        /// <param name="parameters">An array of parameters, or null.</param>
        /// <param name="function">A string representing the basis function, or null.</param>
        protected NonlinearBasis(string[] variables, string[] coefficients, Variable[] parameters, string function)
        {
            this.coefficients = coefficients;
            CreateVariables(variables);
            AddParameters(parameters);
            if (function == null) return;
            CreateBasis(new string[] { function });
            BuildExpression();
        }
    }
}
