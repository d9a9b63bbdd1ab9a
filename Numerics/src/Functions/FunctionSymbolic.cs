using System;

using Analytics;
using Analytics.Formulae;
using Analytics.Variables;

namespace Numerics.Functions
{
    /// <summary>
    /// Defines a basic symbolic function, i.e., a mathematical function entered with a string
    /// </summary>
    public abstract class SymbolicFunction
    {
        /// <summary>
        /// Variable names in the order given; index 0 is the first variable, index 1 the second.
        /// </summary>
        protected string[] _variables;
        protected string[] _parameters;

        protected Translator _translator;
        protected string _value;
        protected Formula _formula;
        protected bool IsDataExternal;

        protected virtual void CreateVariables(string[] v)
        {
            _variables = v;
            for (int i = 0, n = v.Length; i < n; i++)
            {
                // Each variable is registered with value 0.0 before the formula is parsed, so the
                // parser resolves its name; F later overwrites it by position in the translator.
                _translator.Add(v[i],0.0);
            }
        }

        /// <summary>
        /// A null array leaves _parameters null, which the count helpers treat as length zero.
        /// </summary>
        protected virtual void AssignParameters(Variable[] parameters)
        {
            _parameters = null;
            if (parameters != null)
            {
                int n = Utilities.SafeArrayLength(parameters);
                _parameters = new string[n];
                for (int i = 0; i < n; i++)
                {
                    _translator.Add(parameters[i]);
                    _parameters[i] = parameters[i].Name;
                }
            }
        }

        protected virtual void BuildFormula()
        {
            // Parsing needs every variable and parameter already added to _translator, so this
            // runs after CreateVariables and AssignParameters.
            _formula = _translator.BuildFormula(_value);
            Type t = _formula.ResultType;
            // Only real-valued formulas are accepted, since F casts the result to double.
            if (t != Types.RealType) throw new ArgumentTypeException(Types.RealType, t);
        }

        /// <summary>
        /// Returns null when the name is not among this function's parameters, even if the
        /// translator holds a variable of that name.
        /// </summary>
        protected Variable GetParameters(string index)
        {
            int n = Utilities.SafeArrayLength(_parameters);
            Variable res = null;
            for (int i = 0; i < n; i++)
            {
                if (index == _parameters[i])
                {
                    res = _translator.Variables[index];
                    break;
                }
            }
            return res;
        }

        protected int GetParameterCount()
        {
            return Utilities.SafeArrayLength(_parameters);
        }

        protected string GetParameterNames(int index)
        {
            return _parameters[index];
        }

        protected int GetVariableCount()
        {
            return Utilities.SafeArrayLength(_variables);
        }

        protected string GetVariableNames(int index)
        {
            return _variables[index];
        }

        /// <summary>
        /// Shares an existing translator: variables are not added again and parameters are not
        /// recorded, so ParameterCount is zero and IsDataExternal is set.
        /// </summary>
        public SymbolicFunction(string[] v, string f, Translator t)
        {
            IsDataExternal = true;
            _translator = t;
            _variables = v;
            _value = f;
            BuildFormula();
        }

        public string Value { get { return _value; } }
        public Translator Evaluator { get { return _translator; } }
		

		public Variable Parameters(string index)
		{
			return GetParameters(index);
		}
		
		public int ParameterCount { get { return GetParameterCount(); } }
		
		public string ParameterNames(int index)
		{
			return GetParameterNames(index);
		}

        public int VariableCount { get { return GetVariableCount(); } }

        public string VariableNames(int index)
        {
            return GetVariableNames(index);
        }

        #region Constructors

        /// <summary>
        /// Creates a new symbolic function with variables v and value f.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="f"></param>
        public SymbolicFunction(string[] v, string f, Variable[] parameters)
        {
            _translator = new Translator();
            CreateVariables(v);
            AssignParameters(parameters);
            _value = f;
            BuildFormula();
        }

        /// <summary>
        /// Creates a new symbolic function with variables v and value f.
        /// </summary>
        /// <param name="v">The variables</param>
        /// <param name="f">The function in symbolic format</param>
        public SymbolicFunction(string[] v, string f)
            : this(v, f, (Variable[])null)
        {
        }
        #endregion
    }

    /// <summary>
    /// Represents a symbolic function of one variable
    /// </summary>
    public class SymbolicFunction1D : SymbolicFunction
    {
        /// <summary>
        /// Creates a symbolic function with the evaluator as an external object.
        /// The external object must be shared by all objects that use it.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="f"></param>
        /// <param name="t"></param>
        	public SymbolicFunction1D(string v, string f, Translator t) : base(new string[] { v }, f, t)
		{
		}
		
		public SymbolicFunction1D(string v, string f, Variable[] parameters) : base(new string[] { v }, f, parameters)
		{
		}

        /// <summary>
        /// Creates a new symbolic function from entered value string.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="f"></param>
        public SymbolicFunction1D(string v, string f) : this(v,f,(Variable[])null)
        {
        }

        public double F(double v)
        {
            // Relies on the variable being at position 0 of the translator; with a shared
            // translator this is the slot filled by whoever created it.
            _translator.Variables[0].Value = v;
            return (double)_formula.Calculate();
        }

        /// <summary>
        /// method to do a symbolic differentiation, 
        /// copying everything and re-parsing the symbols is expensive so we just copy the references for
        /// the evaluator object, and new variable and function objects.
        /// </summary>
        /// <returns></returns>
        public SymbolicFunction1D Derivative()
        {
            // The derivative comes back as text and is parsed again against the same translator,
            // so f, its derivatives and their variable values all share state.
            string f = _translator.Derivative(_value, _variables[0]);
            return new SymbolicFunction1D(_variables[0], f, _translator);
        }
    }

    /// <summary>
    /// Represent a symbolic function of two variables
    /// </summary>
    public class SymbolicFunction2D : SymbolicFunction
    {
        public SymbolicFunction2D(string v1, string v2, string f, Variable[] parameters)
            : base(new string[] { v1, v2 }, f, parameters)
        {
        }

        /// <summary>
        /// Creates a new symbolic function from entered value string.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="f"></param>
        public SymbolicFunction2D(string v1, string v2, string f) : this(v1, v2, f, null)
        {
        }

        public double F(double x, double y)
        {
            // x and y go to positions 0 and 1, matching the order v1, v2 was registered in.
            _translator.Variables[0].Value = x;
            _translator.Variables[1].Value = y;

            return (double)_formula.Calculate();
        }
    }
}
