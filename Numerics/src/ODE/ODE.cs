using System;
using Analytics;
using Analytics.Syntactic;
using Analytics.Formulae;
using Analytics.Variables;

namespace Numerics.ODE
{
    /// <summary>
    /// Represents an abstract class that defines a constructed ODE problem.
    /// </summary>
    public abstract class AnalyticalODE : Mathematics.Numerics.ConstructedODE
    {

        #region Fields

        /// <summary>
        /// Holds the independent variable, the parameters and the function variables. Formulas
        /// built from it read the values current at each evaluation.
        /// </summary>
        protected Translator _translator;
        protected string _variable;

        // The lefthand side of ODEF
        protected string[] _functions;

        // The a constant or parametric terms of ODEF = g(t,y(t))
        protected string[] _parameters;

        // The rhs of ODEF
        protected string[] _equations;

        // The evaluation objects
        protected Analytics.Formulae.Formula[] _formulae;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Initializes the function variables needed to compute the ODEF.
        /// </summary>
        /// <param name="fv">A string array of variable names.</param>
        protected abstract void CreateFunctionVariables(string[] fv);

        /// <summary>
        /// Returns the results of the ODE, ODEF = f(t,y(t).
        /// </summary>
        public abstract double[] ODEF(double t, double[] y);

        // INITIALIZATION

        /// <summary>
        /// Assigns the parameters defined in the ODE.
        /// </summary>
        /// <param name="parameters">An array of variable parameters.</param>
        protected virtual void AssignParameters(Variable[] parameters)
        {
            // Cleared first, so a null argument leaves the ODE with no parameters.
            _parameters = null;

            if (parameters == null)
                return;

            int len = parameters.Length;

            _parameters = new string[len];

            for (int i = 0; i < len; i++)
            {
                _translator.Add(parameters[i]);
                _parameters[i] = parameters[i].Name;
            }
        }

        /// <summary>
        /// Creates variables for translator initialization.  By default the variable is set equal to zero.
        /// </summary>
        /// <param name="v">A string of the variable.</param>
        public virtual void CreateVariable(string v)
        {
            _translator.Add(v, 0d);
        }

        /// <summary>
        /// Returns null when the name is not one of the ODE parameters, even if the translator
        /// holds a variable of that name, such as the independent variable.
        /// </summary>
        protected Variable GetParameters(string index)
        {
            int len = Utilities.SafeArrayLength(_parameters);
            Variable _v = null;

            for (int i = 0; i < len; i++)
            {
                if (index == _parameters[i])
                {
                    _v = _translator.Variables[index];
                    break;
                }
            }
            return _v;
        }

        protected int GetParameterCount()
        {
            return Utilities.SafeArrayLength(_parameters);
        }

        protected string GetParameterNames(int index)
        {
            return _parameters[index];
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the analytical ODE object.
        /// </summary>
        /// <param name="v">A string of the independent variable of the ODE.</param>
        /// <param name="fv">A string array of the dependent variables.</param>
        /// <param name="equations">A string array of the ODE equations associated with fv (F = RHS).</param>
        /// <param name="parameters">An array of variable parameters used in the intialization.</param>
        public AnalyticalODE(string v, string[] fv, string[] equations, Variable[] parameters)
        {
            this._variable = v;
            this._functions = fv;
            this._equations = equations;

            // The independent variable is added first so it occupies slot 0, which ODEF writes
            // through Variables[0]. Parameters follow, and the derived constructors add the
            // function variables last.
            _translator = new Translator();
            // Create and add the independent variable
            CreateVariable(v);
            // Assign ODE parameters
            AssignParameters(parameters);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the right-hand side of the given equations.
        /// </summary>
        public string[] Equations
        {
            get { return _equations; }
        }

        /// <summary>
        /// Returns the evaluator.
        /// </summary>
        public Translator Evaluator
        {
            get { return _translator; }
        }

        public Variable Parameters(string index)
        {
            return GetParameters(index);
        }

        /// <summary>
        /// Returns the number of parameters.
        /// </summary>
        public int ParameterCount
        {
            get { return GetParameterCount(); }
        }

        /// <summary>
        /// Returns the names of the parameters.
        /// </summary>
        public string ParameterNames(int index)
        {
            return GetParameterNames(index);
        }

        /// <summary>
        /// Returns the independent variable t.
        /// </summary>
        public string VariableName
        {
            get { return _variable; }
        }
        #endregion

        /// <summary>
        /// Returns the display of the ODE.
        /// </summary>
        /// <returns></returns>
        public override string Print()
        {
            string s = base.Print() + Environment.NewLine;

            s += "Variable: " + _variable;

            string r = string.Empty;
            int len = Utilities.SafeArrayLength(_functions);

            for (int i = 0; i < len; i++)
            {
                r += _functions[i] + "  ";
            }
            s += Environment.NewLine + "Functions: " + r;

            r = string.Empty;
            len = Utilities.SafeArrayLength(_parameters);

            for (int i = 0; i < len; i++)
            {
                r += _translator.Variables[_parameters[i]].ToString() + "  ";
            }
            s += Environment.NewLine + "Parameters: " + r;

            r = string.Empty;
            len = Utilities.SafeArrayLength(_equations);

            for (int i = 0; i < len; i++)
            {
                // Each equation is printed against the function at the same index.
                r += _functions[i] + "' = " + Equations[i] + Environment.NewLine;
            }
            s += Environment.NewLine + "Equations: " + Environment.NewLine + r;

            return s;
        }
    }

    /// <summary>
    /// Represents a collection of analytical ODE equations.
    /// </summary>
    public class ScalarODE : AnalyticalODE
    {
        protected override void CreateFunctionVariables(string[] fv)
        {
            int len = Utilities.SafeArrayLength(fv);
            for (int i = 0; i < len; i++)
            {
                _translator.Add(fv[i], 0d);
            }
        }

        protected override int ConstructODE(ref Mathematics.Numerics.ODE ode)
        {
            int len = Utilities.SafeArrayLength(_equations);
            _formulae = new Formula[len];

            for (int i = 0; i < len; i++)
            {
                _formulae[i] = _translator.BuildFormula(_equations[i]);
                Type t = _formulae[i].ResultType;
                // Each right-hand side must evaluate to a real scalar. Checking this here lets
                // ODEF cast every result to double.
                if (t != Types.RealType)
                    throw new ArgumentTypeException(Types.RealType, t);
            }

            // Binds this instance's ODEF as the solver callback.
            ode = ODEF;
            return len;
        }

        /// <summary>
        /// Returns the results of the ODE, f(t,y(t)).
        /// </summary>
        public override double[] ODEF(double t, double[] y)
        {
            // Slot 0 is the independent variable, added first by the AnalyticalODE constructor.
            _translator.Variables[0].Value = t;

            // y must hold at least Dimension values, in the same order as the function names.
            int len = Dimension;
            for (int i = 0; i < len; i++)
            {
                _translator.Variables[_functions[i]].Value = y[i];
            }

            // All states are written before any formula is evaluated, because each right-hand side
            // may read every component.
            double[] ydot = new double[len];
            for (int i = 0; i < len; i++)
            {
                ydot[i] = (double)_formulae[i].Calculate();
            }

            return ydot;
        }

        /// <summary>
        /// Creates the analytical ODE object.
        /// </summary>
        /// <param name="v">A string of the independent variable of the ODE.</param>
        /// <param name="fv">A string array of the dependent variables.</param>
        /// <param name="equations">A string array of the ODE equations associated with fv (F = RHS).</param>
        public ScalarODE(string v, string[] fv, string[] equations, Variable[] parameters)
            : base(v, fv, equations, parameters)
        {
            int lvars = Utilities.SafeArrayLength(fv);
            int leqns = Utilities.SafeArrayLength(equations);
            // Each dependent variable needs exactly one equation, and at least one must be given.
            // This runs after the base constructor, so the translator already holds t and the
            // parameters if it throws.
            if (lvars == 0 || lvars != leqns)
                throw new ArgumentCountException(leqns == 0 ? 1 : leqns, lvars);
            // The function variables must exist in the translator before ConstructODE parses the
            // equations.
            CreateFunctionVariables(fv);
            // The dimension equals the number of equations.
            base._dimension = ConstructODE(ref base._ode);
        }
    }


    /// <summary>
    /// Represents a collection of analytical ODE equations.  Only one vector ODE can exist at a time.  Only one array-type function variable may exist in the analytical ODE problem.
    /// </summary>
    public class VectorODE : AnalyticalODE
    {
        protected override void CreateFunctionVariables(string[] fv)
        {
            // Only one vector array can be created
            int len = Utilities.SafeArrayLength(fv);
            // A vector ODE carries its whole state in a single array variable.
            if (len != 1)
                throw new ArgumentCountException(1, len);

            Variable v = new RealArrayVariable(fv[0]);

            _translator.Add(v);
        }

        protected override int ConstructODE(ref Mathematics.Numerics.ODE ode)
        {
            // With no equation, the dimension becomes 0 and no callback is assigned.
            if (_equations == null || _equations.Length == 0) return 0;

            _formulae = new Formula[1];

            _formulae[0] = _translator.BuildFormula(_equations[0]);
            Type t = _formulae[0].ResultType;
            if (t != Types.RealArrayType)
                throw new ArgumentTypeException(Types.RealArrayType, t);

            ode = ODEF;
            // Returns the dimension set by the constructor, so _dimension must be assigned before
            // this is called.
            return _dimension;
        }

        /// <summary>
        /// Returns the results of the ODE, r = f(t,y(t)).
        /// </summary>
        public override double[] ODEF(double t, double[] y)
        {
            _translator.Variables[0].Value = t;
            _translator.Variables[_functions[0]].Value = y;
            // The whole state array is bound to the single array variable. The length of the
            // result is whatever the formula produces.
            return (double[])_formulae[0].Calculate();
        }

        /// <summary>
        /// Creates the analytical ODE object.
        /// </summary>
        /// <param name="v">A string of the independent variable of the ODE.</param>
        /// <param name="fv">A string of the dependent array variable.</param>
        /// <param name="equation">A string of the ODE equation associated with fv (F = RHS).</param>
        /// <param name="dimension">The dimension of the system.</param>
        public VectorODE(string v, string fv, string equation, int dimension, Variable[] parameters)
            : base(v, new string[] { fv }, new string[] { equation }, parameters)
        {
            // Set before ConstructODE, which returns it, so the second assignment keeps the same
            // value.
            base._dimension = dimension;
            CreateFunctionVariables(new string[] { fv });
            base._dimension = ConstructODE(ref base._ode);
        }
    }
}
