using System;
using Analytics;
using Analytics.Syntactic;
using Analytics.Variables;

namespace Numerics.Approximation
{
    /// <summary>
    /// Defines an arbitrary basis of scalar nonlinear basis functions.
    /// </summary>
    public class NonlinearScalarBasis : NonlinearBasis
    {
        /// <summary>
        /// Returns the order of the basis.
        /// </summary>
        /// <returns></returns>
        protected override int GetOrder()
        {
            // The order is the number of coefficient names supplied, so a two-coefficient model
            // such as a·x^b has order 2.
            return Utilities.SafeArrayLength(coefficients);
        }

        /// <summary>
        /// Returns the coefficient type (scalar) of the basis.
        /// </summary>
        /// <returns></returns>
        protected override Mathematics.ValueType GetCoefficientType()
        {
            return Mathematics.ValueType.Scalar;
        }

        /// <summary>
        /// Returns the dimension of the scalar basis.
        /// </summary>
        /// <returns></returns>
        protected override int GetDimension()
        {
            // The dimension is the number of variable names, so the 2-D constructed bases report
            // 2.
            return Utilities.SafeArrayLength(variables);
        }

        /// <summary>
        /// Returns the data type of the basis variables (scalar).
        /// </summary>
        /// <returns></returns>
        protected override Mathematics.ValueType GetVariableType()
        {
            return Mathematics.ValueType.Scalar;
        }

        // DEFAULT CONSTRUCTOR

        protected NonlinearScalarBasis() : base() { }

        // PUBLIC CONSTRUCTOR

        /// <summary>
        /// Creates a scalar nonlinear basis from a collection of basis functions given as strings.
        /// </summary>
        /// <param name="variables">A string array of the data variables.</param>
        /// <param name="coefficients">A string array of the linear coefficients.</param>
        /// <param name="parameters">An array of parameters.</param>
        /// <param name="function">A string representing the basis function.</param>
        public NonlinearScalarBasis(string[] variables, string[] coefficients, Variable[] parameters, string function)
            : base(variables, coefficients, parameters, function) { }
    }

    /// <summary>
    /// Defines an arbitrary basis of vector nonlinear basis functions.
    /// </summary>
    public class NonlinearVectorBasis : NonlinearBasis
    {

        // PROTECTED FIELDS

        protected int dimension;
        /// <summary>
        /// The vector basis gets one variable name and one coefficient name, so dimension and order
        /// cannot be read from those arrays and are stored here instead.
        /// </summary>
        protected int order;


        // PROTECTED METHODS

        /// <summary>
        /// Returns the order of the basis.
        /// </summary>
        /// <returns></returns>
        protected override int GetOrder()
        {
            return order;
        }

        /// <summary>
        /// Returns the coefficient type (vector) of the basis.
        /// </summary>
        /// <returns></returns>
        protected override Mathematics.ValueType GetCoefficientType()
        {
            return Mathematics.ValueType.Vector;
        }

        /// <summary>
        /// Returns the dimension of the basis.
        /// </summary>
        /// <returns></returns>
        protected override int GetDimension()
        {
            return dimension;
        }

        /// <summary>
        /// Returns the data type of the basis variables (vector).
        /// </summary>
        /// <returns></returns>
        protected override Mathematics.ValueType GetVariableType()
        {
            return Mathematics.ValueType.Vector;
        }

        // DEFAULT CONSTRUCTOR

        protected NonlinearVectorBasis() : base() { }

        // PUBLIC CONSTRUCTOR

        /// <summary>
        /// Creates a vector nonlinear basis from a collection of basis functions given as strings.
        /// </summary>
        /// <param name="variable">A string of the data variable.</param>
        /// <param name="coefficient">A string of the linear coefficients.</param>
        /// <param name="dimension">The dimension of the basis.</param>
        /// <param name="order">The order of the basis.</param>
        /// <param name="parameters">An array of parameters.</param>
        /// <param name="function">A string representing the basis function.</param>
        public NonlinearVectorBasis(string variable, string coefficient, int dimension, int order, Variable[] parameters, string function)
            : base(new string[] { variable }, new string[] { coefficient }, parameters, function)
        {
            this.dimension = dimension;
            this.order = order;
        }
    }


    /// <summary>
    /// Defines a basis constructed from a collection of linear scalar basis functions of a single variable.
    /// </summary>
    public abstract class LinearConstructedBasis : LinearScalarBasis
    {

        /// <summary>
        /// Constructs the basis according to the given order into an array of strings.
        /// </summary>
        /// <param name="order"></param>
        protected abstract string[] Construct(int order);

        // DEFAULT CONSTRUCTOR

        protected LinearConstructedBasis() : base() { }

        // CONSTRUCTOR

        /// <summary>
        /// Creates an order zero basis of independent variables u with coefficients c.
        /// </summary>
        /// <param name="variables">A string array of variables.</param>
        /// <param name="coefficient">A string of coefficients.</param>
        /// <param name="order">The order of the basis.</param>
        protected LinearConstructedBasis(string[] variables, string coefficient, int order)
            : base(variables, coefficient, null, null)
        {
            // Construct expression array
            string[] bf = Construct(order);
            // Create Basis
            CreateBasis(bf);
            // Build Expression
            BuildExpression();

        }
    }

    /// <summary>
    /// Defines a basis constructed from a collection of linear scalar basis functions of a 1-D variable.
    /// </summary>
    public abstract class LinearConstructed1DBasis : LinearConstructedBasis
    {

        // DEFAULT CONSTRUCTOR

        protected LinearConstructed1DBasis() : base() { }

        // CONSTRUCTOR

        /// <summary>
        /// Creates an order zero basis of independent variables v with coefficients c.
        /// </summary>
        /// <param name="v">A string of a variable.</param>
        /// <param name="coefficient">A string of coefficients.</param>
        /// <param name="order">The order of the basis.</param>
        protected LinearConstructed1DBasis(string v, string coefficient, int order)
            : base(new string[] { v }, coefficient, order){}
    }

    /// <summary>
    /// Defines a basis constructed from a collection of linear scalar basis functions of a 2-D variable.
    /// </summary>
    public abstract class LinearConstructed2DBasis : LinearConstructedBasis
    {
        // DEFAULT CONSTRUCTOR

        protected LinearConstructed2DBasis() : base() { }

        // CONSTRUCTOR

        /// <summary>
        /// Creates an order zero basis of independent variables v with coefficients c.
        /// </summary>
        /// <param name="v1">A string of a variable.</param>
        /// <param name="v2">A string of a variable.</param>
        /// <param name="coefficient">A string of coefficients.</param>
        /// <param name="order">The order of the basis.</param>
        protected LinearConstructed2DBasis(string v1, string v2, string coefficient, int order)
            : base(new string[] { v1, v2 }, coefficient, order) { }
    }

    /// <summary>
    /// Defines a basis constructed from a collection of nonlinear scalar basis functions of a single variable.
    /// </summary>
    public abstract class NonlinearConstructedBasis : NonlinearScalarBasis
    {
        /// <summary>
        /// Constructs the basis function as a string to be used to create the basis.
        /// </summary>
        protected abstract string Construct();

        // DEFAULT CONSTRUCTOR

        protected NonlinearConstructedBasis() : base() { }

        // CONSTRUCTOR

        /// <summary>
        /// Construct a nonlinear basis of independent variables v with coefficients c.
        /// </summary>
        /// <param name="variables">A string array of variables.</param>
        /// <param name="coefficients">A string array of coefficients.</param>
        /// <returns></returns>
        protected NonlinearConstructedBasis(string[] variables, string[] coefficients)
            : base(variables, coefficients, null, null)
        {
            // Construct expression array
            string[] bf = new string[] { Construct() };
            // Create Basis
            CreateBasis(bf);
            // Build Expression
            BuildExpression();

        }
    }

    /// <summary>
    /// Defines a basis constructed from a collection of nonlinear scalar basis functions of a single 1-D variable.
    /// </summary>
    public abstract class NonlinearConstructed1DBasis : NonlinearConstructedBasis
    {
        // DEFAULT CONSTRUCTOR
        protected NonlinearConstructed1DBasis() : base() { }

        // CONSTRUCTOR

        /// <summary>
        /// Construct a nonlinear order zero basis of independent variables v with coefficients c.
        /// </summary>
        /// <param name="v">A string of a variable.</param>
        /// <param name="coefficients">A string array of coefficients.</param>
        /// <returns></returns>
        protected NonlinearConstructed1DBasis(string v, string[] coefficients)
            : base(new string[] { v }, coefficients) { }
    }

    /// <summary>
    /// Defines a basis constructed from a collection of nonlinear scalar basis functions of a 2-D variable.
    /// </summary>
    public abstract class NonlinearConstructed2DBasis : NonlinearConstructedBasis
    {

        // DEFAULT CONSTRUCTOR
        protected NonlinearConstructed2DBasis() : base() { }

        // CONSTRUCTOR

        /// <summary>
        /// Construct a nonlinear order zero basis of independent variables v with coefficients c.
        /// </summary>
        /// <param name="v1">A string of a variable.</param>
        /// <param name="v2">A string of a variable.</param>
        /// <param name="coefficients">A string array of coefficients.</param>
        /// <returns></returns>
        protected NonlinearConstructed2DBasis(string v1, string v2, string[] coefficients)
            : base(new string[] { v1, v2 }, coefficients) { }
    }





    // EXPONENTIAL BASES

    /// <summary>
    /// Defines an exponential basis of one variable.
    /// </summary>
    public class GeneralizedExponential : LinearConstructed1DBasis
    {

        #region Fields

        /// <summary>
        /// Read by Construct. The base constructor also calls Construct, but it passes order 0, so
        /// that call returns before these fields are used.
        /// </summary>
        protected double exponentBase;
        protected Mathematics.Indexing powerIndexing;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates the exponential basis .
        /// </summary>
        /// <param name="order"></param>
        protected override string[] Construct(int order)
        {
            // Order 0 must return null without reading any field. The base constructor calls this
            // override with order 0 before exponentBase and powerIndexing are assigned, and this
            // class's constructor builds the real basis afterwards.
            if (order == 0) return null;
            // General case order >= 1
            string[] bf = new string[order];
            // 
            LiteralExpression e = new LiteralExpression(exponentBase.ToString());
            // variables[0] is the single variable handed to the 1-D base.
            Analytics.Expression v = variables[0];
            Analytics.Expression exp = e.Reconstruct();
            for (int i = 0; i < order; i++)
            {
                // Zeroth Order Basis -> a_1 * g0(x) where g0(x) = 1
                if (i == 0) bf[i] = Symbols.UnitString;
                else
                {
                    // Linear keeps the exponent index equal to i. Negative flips its sign, so
                    // order 4 gives 1, b^(-1·v), b^(-2·v), b^(-3·v).
                    int index = i;
                    if (powerIndexing == Mathematics.Indexing.Negative) index = -index;
                    else if (powerIndexing == Mathematics.Indexing.Mixed)
                    {
                        // Mixed alternates sign while the magnitude grows: i = 1, 2, 3, 4 give 1,
                        // -1, 2, -2, so order 5 with base e yields 1, e^(v), e^(-v), e^(2v),
                        // e^(-2v).
                        index = (i + 1) / 2;
                        // Even power index (-) odd power index (+)
                        if (i % 2 == 0) index = -index;
                    }
                    Analytics.Expression pwr = index.ToString();
                    // In C# the ^ operator binds looser than *, so this reads exp ^ (pwr * v),
                    // which is base^(index·v). Putting parentheses around exp ^ pwr would change
                    // the basis.
                    bf[i] = exp ^ pwr * v;
                }
            }
            return bf;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a basis of variables u, functions g, with linear vector coefficients c, and a constant vector d.
        /// </summary>
        /// <param name="v">A string of the variables.</param>
        /// <param name="coefficient">A string of the linear coefficients.</param>
        /// <param name="order">The order of the approximation.</param>
        /// <param name="eBase">Double value of the exponent base.</param>
        /// <param name="indexing">Enumeration describing exponent indexing scheme.</param>
        public GeneralizedExponential(string v, string coefficient, int order,
            double eBase, Mathematics.Indexing indexing)
            : base(v, coefficient, 0)
        {
            // The fields must be set before Construct is called again with the requested order.
            // CreateBasis and BuildExpression then run on the full set of functions.
            this.exponentBase = eBase;
            this.powerIndexing = indexing;
            // Construct expression array
            string[] bf = Construct(order);
            // Create Basis
            CreateBasis(bf);
            // Build Expression
            BuildExpression();
        }

        #endregion
    }

    /// <summary>
    /// Defines an exponential basis of one variable.
    /// </summary>
    public sealed class ExponentBasis : GeneralizedExponential
    {
        /// <summary>
        /// Creates a basis of variables v, functions e, with linear vector coefficients c, and a constant vector d.
        /// </summary>
        /// <param name="v">A string of the variables.</param>
        /// <param name="coefficient">A string of the linear coefficients.</param>
        /// <param name="order">The order of the approximation.</param>
        public ExponentBasis(string v, string coefficient, int order)
            : base(v, coefficient, order, Math.E, Mathematics.Indexing.Linear) { }
    }

    /// <summary>
    /// Defines an exponential basis of one variable.
    /// </summary>
    public sealed class NegativeExponentBasis : GeneralizedExponential
    {
        /// <summary>
        /// Creates a basis of variables v, functions e, with linear vector coefficients c, and a constant vector d.
        /// </summary>
        /// <param name="v">A string of the variables.</param>
        /// <param name="coefficient">A string of the linear coefficients.</param>
        /// <param name="order">The order of the approximation.</param>
        public NegativeExponentBasis(string v, string coefficient, int order)
            : base(v, coefficient, order, Math.E, Mathematics.Indexing.Negative) { }
    }

    /// <summary>
    /// Defines an exponential basis of one variable.
    /// </summary>
    public sealed class MixedExponentBasis : GeneralizedExponential
    {
        /// <summary>
        /// Creates a basis of variables v, functions e, with linear vector coefficients c, and a constant vector d.
        /// </summary>
        /// <param name="v">A string of the variables.</param>
        /// <param name="coefficient">A string of the linear coefficients.</param>
        /// <param name="order">The order of the approximation.</param>
        public MixedExponentBasis(string v, string coefficient, int order)
            : base(v, coefficient, order, Math.E, Mathematics.Indexing.Mixed) { }
    }



    /// <summary>
    /// Defines a Fourier basis, sine and cosine functions, of one variable.
    /// </summary>
    public class Fourier : LinearConstructed1DBasis
    {

        #region Fields

        /// <summary>
        /// Also published as the parameter L, which the basis strings reference by name rather than
        /// by value.
        /// </summary>
        protected double period;
        protected Mathematics.Evenness evenness;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Constructs the Fourier basis based on the specified order.
        /// </summary>
        /// <param name="order"></param>
        protected override string[] Construct(int order)
        {
            // This returns before parameters[0] is read. The base constructor calls it with order
            // 0, before the L parameter has been added.
            if (order == 0) return null;
            string[] bf = new string[order];
            // 2*Pi/L
            BaseExpression ws = BaseExpression.Build(translator.Context, "2*Pi/" + parameters[0]);
            Analytics.Expression v = variables[0];
            Analytics.Expression w = ws.Reconstruct();
            for (int i = 0; i < order; i++)
            {
                // Zeroth Order Basis -> a_1 * g0(x) where g0(x) = 1
                if (i == 0) bf[i] = Symbols.UnitString;
                else
                {
                    // Any evenness other than Odd or Mixed gives sines of increasing index: order
                    // 4 gives 1, sin(w·1·v), sin(w·2·v), sin(w·3·v). Odd switches every term to
                    // cosine with the same index.
                    string name = Names.Sine;
                    int index = i;

                    // Order (+) to all cosine
                    if (evenness == Mathematics.Evenness.Odd) name = Names.Cosine;

                    // Order (+)(-)(+)
                    else if (evenness == Mathematics.Evenness.Mixed)
                    {
                        // Mixed pairs each frequency as a sine followed by a cosine: i = 1, 2, 3,
                        // 4 give sin, cos, sin, cos at indices 1, 1, 2, 2.
                        index = (i + 1) / 2;
                        // Even order
                        if (i % 2 == 0) name = Names.Cosine;
                    }

                    Analytics.Expression pwr = index.ToString();
                    bf[i] = Builder.BuildFunction(name, null, new
                        System.Collections.Generic.List<string>(new string[] { w * (pwr * v) }));
                }
            }
            return bf;
        }

        #endregion

        #region Constructors

        /// <summary>
        ///  Defines a Fourier basis of independent variables u with coefficients c.
        /// </summary>
        /// <param name="v">A string of the variables.</param>
        /// <param name="coefficient">A string of the linear coefficients.</param>
        /// <param name="order">The order of the approximation.</param>
        /// <param name="l">The period [Units] of the sin and cos funcitons</param>
        public Fourier(string v, string coefficient, int order, double l, Mathematics.Evenness even)
            : base(v, coefficient, 0)
        {
            // The L parameter must be added before Construct(order) runs, because Construct reads
            // parameters[0].
            period = l;
            evenness = even;
            // Create the length
            Variable L = new RealVariable("L", period);
            // Add parameter
            AddParameters(new Variable[] { L });
            // Construct expression array
            string[] bf = Construct(order);
            // Create Basis
            CreateBasis(bf);
            // Build Expression
            BuildExpression();
        }

        #endregion
    }

    /// <summary>
    /// Defines a 2-D Fourier basis, sine and cosine functions, of two variables.
    /// </summary>
    public class Fourier2D : LinearConstructed2DBasis
    {

        #region Fields

        /// <summary>
        /// Published as the parameters L1 and L2, which Construct reads in that order for the first
        /// and second variable.
        /// </summary>
        protected double period1;
        protected double period2;
        protected Mathematics.Evenness evenness1;
        protected Mathematics.Evenness evenness2;

        #endregion

        #region Protected Methods

        protected override string[] Construct(int order)
        {
            // Order 0 returns null before Parameters is read. The base constructor's call relies
            // on this, as in the 1-D Fourier basis.
            if (order == 0) return null;
            string[] bf = new string[order];
            // Variables
            Analytics.Expression p = variables[0]; //x
            Analytics.Expression q = variables[1]; //y
            // Fundamental frequencies
            Analytics.Expression w1 = "2" + Symbols.MultiplyOperator.ToString()
                             + Symbols.PiName + Symbols.DivideOperator.ToString() + Parameters[0];
            Analytics.Expression w2 = "2" + Symbols.MultiplyOperator.ToString()
                             + Symbols.PiName + Symbols.DivideOperator.ToString() + Parameters[1];

            // S holds factors of the first variable (L1, evenness1) and C holds factors of the
            // second (L2, evenness2); either array may contain sines or cosines. Half the order is
            // buffered once that half reaches 3, otherwise the full order. The pairing loop only
            // reaches index i while i² < order, which stays below either size.
            int vDim = order / 2;

            // Less than 3, use the full order
            if (vDim < 3) vDim = order;

            // Prebuffer expression
            Analytics.Expression[] S = new Analytics.Expression[vDim];
            Analytics.Expression[] C = new Analytics.Expression[vDim];

            // First order
            S[0] = Symbols.UnitString;
            // Index 0 of both arrays is the unit function, so a product with it carries only the
            // other variable's factor.
            C[0] = Symbols.UnitString;

            for (int i = 1; i < vDim; i++)
            {
                // Individual Cosine or Sine
                string nameS = Names.Sine;
                string nameC = Names.Sine;
                int indexS = i;
                int indexC = i;

                // Order (+) to all cosine
                if (evenness1 == Mathematics.Evenness.Odd) nameS = Names.Cosine;
                // Order (+)(-)(+)
                else if (evenness1 == Mathematics.Evenness.Mixed)
                {
                    // The index mapping is the same as in the 1-D Fourier basis. The two variables
                    // may use different evenness schemes.
                    indexS = (i + 1) / 2;
                    // Even order
                    if (i % 2 == 0) nameS = Names.Cosine;
                }

                // Order (+) to all cosine
                if (evenness2 == Mathematics.Evenness.Odd) nameC = Names.Cosine;
                // Order (+)(-)(+)
                else if (evenness2 == Mathematics.Evenness.Mixed)
                {
                    indexC = (i + 1) / 2;
                    // Even order
                    if (i % 2 == 0) nameC = Names.Cosine;
                }

                // Build expression
                Analytics.Expression pwrS = indexS.ToString();
                Analytics.Expression pwrC = indexC.ToString();
                S[i] = Builder.BuildFunction(nameS, null, new
                        System.Collections.Generic.List<string>(new string[] { w1 * (pwrS * p) }));
                C[i] = Builder.BuildFunction(nameC, null, new
                        System.Collections.Generic.List<string>(new string[] { w2 * (pwrC * q) }));
            }

            // Zeroth Order Basis -> a_1 * g0(x) where g0(x) = 1
            bf[0] = Symbols.UnitString;

            // Now create basis
            int index = 1;
            // Terms are filled in shells. For each i the pairs (i,k) and (k,i) are added for k <
            // i, then (i,i). After shell i the count is (i+1)², and filling stops as soon as order
            // entries exist. Order 6 gives 1, S1·C0, S0·C1, S1·C1, S2·C0, S0·C2.
            for (int i = 1; i < order; i++)
            {
                for (int k = 0; k <= i; k++)
                {
                    bf[index] = S[i] * C[k];
                    index++;
                    if (index >= order) break;
                    // The diagonal pair has no mirror term, so it is added only once.
                    if (k == i) continue;
                    bf[index] = S[k] * C[i];
                    index++;
                    if (index >= order) break;
                }
                // This also leaves the outer loop, since the inner break only exits the k loop.
                if (index >= order) break;
            }
            return bf;
        }

        #endregion

        #region Constructors

        /// <summary>
        ///  Defines a Fourier basis of independent variables u with coefficients c.
        /// </summary>
        /// <param name="v1">A string of the first variable.</param>
        /// <param name="v2">A string of the second variable.</param>
        /// <param name="coefficient">A string of the linear coefficients.</param>
        /// <param name="order">The order of the approximation.</param>
        /// <param name="l1">The period [Units] of the sin and cos funcitons of the first variable</param>
        /// <param name="l2">The period [Units] of the sin and cos funcitons of the second variable</param>
        public Fourier2D(string v1, string v2, string coefficient, int order, double l1, double l2, Mathematics.Evenness even1, Mathematics.Evenness even2)
            : base(v1, v2, coefficient, 0)
        {
            period1 = l1;
            evenness1 = even1;
            period2 = l2;
            evenness2 = even2;

            // Create the lengths
            Variable L1 = new RealVariable("L1", period1);
            Variable L2 = new RealVariable("L2", period2);
            // Add parameter
            AddParameters(new Variable[] { L1, L2 });
            // Construct expression array
            string[] bf = Construct(order);
            // Create Basis
            CreateBasis(bf);
            // Build Expression
            BuildExpression();
        }

        #endregion
    }


    /// <summary>
    /// Defines a power series basis of one variable.
    /// </summary>
    public class Polynomial : LinearConstructed1DBasis
    {
        #region Fields

        /// <summary>
        /// Read by Construct. The base constructor's call uses order 0 and returns before this
        /// field is set.
        /// </summary>
        protected Mathematics.Indexing powerIndexing;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates the polynomial basis.
        /// </summary>
        /// <param name="order"></param>
        protected override string[] Construct(int order)
        {
            // Returning null for order 0 is what makes the base constructor's call, made before
            // powerIndexing is assigned, harmless.
            if (order == 0) return null;
            // General case order >= 1
            string[] bf = new string[order];
            Analytics.Expression v = variables[0];
            for (int i = 0; i < order; i++)
            {
                // Zeroth Order Basis -> a_1 * g0(x) where g0(x) = 1
                if (i == 0) bf[i] = Symbols.UnitString;
                else
                {
                    int index = i;
                    if (powerIndexing == Mathematics.Indexing.Negative) index = -index;
                    else if (powerIndexing == Mathematics.Indexing.Mixed)
                    {
                        // Mixed powers: i = 1, 2, 3, 4 give 1, -1, 2, -2, so order 5 yields 1,
                        // v^1, v^-1, v^2, v^-2.
                        index = (i + 1) / 2;
                        // Even power index (-) odd power index (+)
                        if (i % 2 == 0) index = -index;
                    }
                    Analytics.Expression pwr = index.ToString();
                    bf[i] = v ^ pwr;
                }
            }
            return bf;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a basis of independent variables u with linear vector coefficients c.
        /// </summary>
        /// <param name="v">A string of the variables.</param>
        /// <param name="coefficient">A string of the linear coefficients.</param>
        /// <param name="order">The order of the approximation.</param>
        public Polynomial(string v, string coefficient, int order, Mathematics.Indexing indexing)
            : base(v, coefficient, 0)
        {
            powerIndexing = indexing;
            // Construct expression array
            string[] bf = Construct(order);
            // Create Basis
            CreateBasis(bf);
            // Build Expression
            BuildExpression();
        }

        #endregion
    }


    // Nonlinear Models
    // 1 -> c_1 * e^(c_2 * x)

    /// <summary>
    ///  Defines a basis of two nonlinear exponential functions of a single variable.
    /// </summary>
    public sealed class NonlinearExponent : NonlinearConstructed1DBasis
    {
        /// <summary>
        /// Called from the NonlinearConstructedBasis constructor, so it may use only the variables
        /// and coefficients stored by the base, never fields of a derived class.
        /// </summary>
        protected override string Construct()
        {
            if (variables == null || variables.Length == 0 || coefficients == null || coefficients.Length == 0)
                return string.Empty;

            Analytics.Expression x = variables[0];
            Analytics.Expression c1 = coefficients[0];
            // The cast binds before *, so this is c2·x. Coefficients are read by position, with c1
            // first.
            Analytics.Expression cx = (Analytics.Expression)coefficients[1] * x;

            // The parentheses are required. Since ^ binds looser than * in C#, without them the
            // result would be (c1·e)^(c2·x).
            return c1 * ((Analytics.Expression)Symbols.EulerString ^ cx);

        }

        /// <summary>
        ///  Defines a basis of two nonlinear exponential functions.
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="v">A string of the variable.</param>
        /// <param name="c2"></param>
        public NonlinearExponent(string v, string c1, string c2)
            : base(v, new string[] { c1, c2 }) { }
    }

    // Nonlinear Models
    // 2 -> a * x ^ b

    /// <summary>
    /// Defines a basis of two nonlinear power series functions of a single variable.
    /// </summary>
    public sealed class NonlinearPower : NonlinearConstructed1DBasis
    {
        protected override string Construct()
        {
            if (variables == null || variables.Length == 0 || coefficients == null || coefficients.Length == 0)
                return string.Empty;

            Analytics.Expression x = variables[0];
            Analytics.Expression a = coefficients[0];
            Analytics.Expression b = coefficients[1];

            // Parenthesised for the same precedence reason, giving a·(x^b) rather than (a·x)^b.
            return a * (x ^ b);
        }

        /// <summary>
        ///  Defines a basis of two nonlinear power series functions.
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="v">A string of the variable.</param>
        /// <param name="c2"></param>
        public NonlinearPower(string v, string c1, string c2)
            : base(v, new string[] { c1, c2 }) { }
    }

    // Nonlinear Models
    // 3 -> c_1 * e^(c_2 * x) + c_3 * e^(c_4 * y)

    /// <summary>
    /// Defines a basis of two nonlinear exponential functions of two variables.
    /// </summary>
    public sealed class Nonlinear2DExponent : NonlinearConstructed2DBasis
    {
        protected override string Construct()
        {
            if (variables == null || variables.Length == 0 || coefficients == null || coefficients.Length == 0)
                return string.Empty;

            // Coefficients 0 and 1 belong to the x term and 2 and 3 to the y term, matching c1..c4
            // in the constructor.
            Analytics.Expression x = variables[0];
            Analytics.Expression c1 = coefficients[0];
            Analytics.Expression c1x = (Analytics.Expression)coefficients[1] * x;

            Analytics.Expression y = variables[1];
            Analytics.Expression c2 = coefficients[2];
            Analytics.Expression c2y = (Analytics.Expression)coefficients[3] * y;

            Analytics.Expression p1 = c1 * ((Analytics.Expression)Symbols.EulerString ^ c1x);
            Analytics.Expression p2 = c2 * ((Analytics.Expression)Symbols.EulerString ^ c2y);

            return p1 + p2;
        }

        /// <summary>
        /// Defines a basis of two nonlinear exponential functions.
        /// </summary>
        /// <param name="v1">A string of the first variable.</param>
        /// <param name="v2">A string of the second variabe.</param>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <param name="c3"></param>
        /// <param name="c4"></param>
        public Nonlinear2DExponent(string v1, string v2, string c1, string c2, string c3, string c4)
            : base(v1, v2, new string[] { c1, c2, c3, c4 }) { }
    }

    // Nonlinear Models
    // 4 -> sin(c_1 * x) * e^(c_2 * x)

    /// <summary>
    /// Defines a basis of a sine function and an exponential function of a single variable.
    /// </summary>
    public sealed class SinExp : NonlinearConstructed1DBasis
    {
        protected override string Construct()
        {
            if (variables == null || variables.Length == 0 || coefficients == null || coefficients.Length == 0)
                return string.Empty;

            Analytics.Expression x = variables[0];
            Analytics.Expression c1x = (Analytics.Expression)coefficients[0] * x;

            Analytics.Expression c2x = (Analytics.Expression)coefficients[1] * x;
            Analytics.Expression p1 = Builder.BuildFunction(Names.Sine, null, new
                        System.Collections.Generic.List<string>(new string[] { c1x }));
            // The cast applies to the Euler symbol first, so this is e^(c2·x).
            Analytics.Expression p2 = (Analytics.Expression)Symbols.EulerString ^ c2x;

            return p1 * p2;
        }

        /// <summary>
        /// Defines a basis of a sine function and an exponential function.
        /// </summary>
        /// <param name="v">A string of the variables.</param>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        public SinExp(string v, string c1, string c2)
            : base(v, new string[] { c1, c2 }) { }
    }
}
