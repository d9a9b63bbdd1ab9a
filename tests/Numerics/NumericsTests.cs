/*
 * Runs xUnit checks on symbolic one- and two-variable functions, scalar and vector ODE right-hand
 * sides, fitting bases and the function analyser. Small static helpers build the inputs: K
 * supplies the parameter "k", Analyse runs the analyser, and Functions evaluates each basis
 * function. Near compares arrays element by element. No state is shared between tests; each one
 * builds its own objects, so they may run in any order.
 */
using System;
using System.Linq;
using Analytics;
using Analytics.Variables;
using Mathematics.Numerics;
using Numerics.Analysis;
using Numerics.Approximation;
using Numerics.Functions;
using Numerics.ODE;
using Xunit;
using M = Mathematics;

namespace Scientific.Tests.Numerics
{
    public class NumericsTests
    {
        /// <summary>
        /// Wraps a single real parameter named "k", the name the formulas below refer to.
        /// </summary>
        static Variable[] K(double k) => new Variable[] { new RealVariable("k", k) };

        /// <summary>
        /// Builds a one-variable function in "x" and analyses it on [x1, x2] with a fresh
        /// RootFinder and default SolverOptions; n is the subinterval count the test comments speak
        /// of as N.
        /// </summary>
        static FunctionPoint[] Analyse(string f, double x1, double x2, int n) =>
            FunctionAnalyser.Analyse(new SymbolicFunction1D("x", f), new RootFinder(), new SolverOptions(), x1, x2, n);

        // Values of each basis function at x: the model with coefficient i set to 1, the others 0.
        static double[] Functions(Basis b, params double[] x) =>
            Enumerable.Range(0, b.Order).Select(i =>
                b.F(x, Enumerable.Range(0, b.Order).Select(j => j == i ? 1.0 : 0.0).ToArray())).ToArray();

        /// <summary>
        /// Checks the lengths first so the loop never indexes past the shorter array; each element
        /// is then compared after rounding to 9 decimal places.
        /// </summary>
        static void Near(double[] expected, double[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++) Assert.Equal(expected[i], actual[i], 9);
        }

        [Fact]
        public void SymbolicFunctions_WithParameter_Evaluate()
        {
            var f = new SymbolicFunction1D("x", "k*x^2 + sin(x) - exp(x)/sqrt(x) + ln(x)", K(3));
            // At x = 2 with k = 3, k*x^2 is 12; the other terms are recomputed with Math so they
            // match to 9 places.
            Assert.Equal(12 + Math.Sin(2) - Math.Exp(2) / Math.Sqrt(2) + Math.Log(2), f.F(2), 9);

            var g = new SymbolicFunction2D("x", "y", "x^2 - k*y", K(3));
            // x^2 - k*y at (2, 5) is 4 - 15 = -11. Name lookups by number start at 0, so
            // VariableNames(1) is the second variable, "y".
            Assert.Equal(4 - 15, g.F(2, 5), 9);
            Assert.Equal(2, g.VariableCount);
            Assert.Equal("y", g.VariableNames(1));
            Assert.Equal(1, g.ParameterCount);
            Assert.Equal("k", g.ParameterNames(0));
            Assert.Equal(3.0, (double)g.Parameters("k").Value);
        }

        [Fact]
        public void Derivative_OfCube_Twice()
        {
            // Differentiates the derivative again. A negative x is also checked, so sign errors
            // show: at -1.5 the expected values are 6.75 and -9.
            var d = new SymbolicFunction1D("x", "x^3").Derivative();
            var d2 = d.Derivative();
            foreach (double x in new[] { 2.0, -1.5 })
            {
                Assert.Equal(3 * x * x, d.F(x), 9);
                Assert.Equal(6 * x, d2.F(x), 9);
            }
        }

        // -1 and 0 lie on shared subinterval ends, so they are found twice and kept once.
        [Fact]
        public void Analyse_CubicMinusLinear_ZerosAndExtremaOnce()
        {
            // With 6 subintervals of width 1, the zeros of f are at ±√3 and 0, and those of f' =
            // 3x^2 - 3 are at ±1. The test expects the zeros of f to be reported as Stationary.
            var pts = Analyse("x^3 - 3*x", -3, 3, 6);
            Assert.NotNull(pts);
            var expected = new (PointType, double)[]
            {
                (PointType.Stationary, -Math.Sqrt(3)), (PointType.Stationary, 0), (PointType.Stationary, Math.Sqrt(3)),
                (PointType.Maximum, -1), (PointType.Minimum, 1),
            };
            Assert.Equal(expected.Length, pts.Length);
            foreach (var (type, x) in expected)
                Assert.Single(pts, p => p.PointType == type && Math.Abs(p.Variable - x) < 1e-6);
            var max = pts.Single(p => p.PointType == PointType.Maximum);
            // f(-1) = -1 + 3 = 2 is the value at the maximum.
            Assert.Equal(2, max.Value, 9);
        }

        [Fact]
        public void ScalarODE_WithParameter_EvaluatesAndPrints()
        {
            var ode = new ScalarODE("t", new[] { "y", "z" }, new[] { "-k*y", "t*z + y" }, K(3));
            // At t = 3, y = 2, z = 4: y' = -3*2 = -6 and z' = 3*4 + 2 = 14.
            Near(new[] { -6.0, 3 * 4 + 2.0 }, ode.ODEF(3, new[] { 2.0, 4.0 }));
            Assert.Equal(2, ode.Dimension);
            string s = ode.Print();
            Assert.Contains("y' = -k*y", s);
            Assert.Contains("z' = t*z + y", s);
            Assert.Contains("k = 3", s);
            // With null parameters, looking up a parameter name is expected to return null rather
            // than throw.
            Assert.Null(new ScalarODE("t", new[] { "y" }, new[] { "-y" }, null).Parameters("k"));
        }

        [Fact]
        public void VectorODE_WithParameter_Evaluates()
        {
            // The formula is applied to each of the 3 components at t = 2: -3*y_i + 2 gives -1,
            // -4, -7.
            var ode = new VectorODE("t", "y", "-k*y + t", 3, K(3));
            Assert.Equal(3, ode.Dimension);
            Near(new[] { -1.0, -4.0, -7.0 }, ode.ODEF(2, new[] { 1.0, 2.0, 3.0 }));
        }

        // The comment's example, Polynomial Mixed order 5 is 1, v, v^-1, v^2, v^-2.
        [Fact]
        public void Polynomial_Mixed_ModelIsSumOfCommentedFunctions()
        {
            var b = new Polynomial("v", "c", 5, M.Indexing.Mixed);
            Assert.Equal("c_1 + c_2*v + c_3*v^-1 + c_4*v^2 + c_5*v^-2", b.Value);
            Assert.Equal(5, b.Order);
            Assert.Equal(1, b.Dimension);
            // At v = 2 the five basis terms are 1, 2, 0.5, 4 and 0.25. Weighted by 1..5 they sum
            // to 23.75.
            Assert.Equal(1 + 2 * 2 + 3 * 0.5 + 4 * 4 + 5 * 0.25, b.F(new[] { 2.0 }, new[] { 1.0, 2, 3, 4, 5 }), 9);
        }

        [Fact]
        public void NonlinearBases_ModelsEvaluate()
        {
            var pow = new NonlinearPower("x", "a", "b");
            Assert.Equal("a*x^b", pow.Value);
            // a*x^b with a = 3, b = 0.5 at x = 2 is 3√2. Order counts the two coefficients.
            Assert.Equal(3 * Math.Pow(2, 0.5), pow.F(new[] { 2.0 }, new[] { 3.0, 0.5 }), 9);
            Assert.Equal(2, pow.Order);

            // For both bases b*x = -0.5*2 = -1, hence the exp(-1) factor; SinExp also multiplies
            // by sin(a*x) = sin(6).
            Assert.Equal(3 * Math.Exp(-1.0), new NonlinearExponent("x", "a", "b").F(new[] { 2.0 }, new[] { 3.0, -0.5 }), 9);
            Assert.Equal(Math.Sin(3 * 2.0) * Math.Exp(-1.0), new SinExp("x", "a", "b").F(new[] { 2.0 }, new[] { 3.0, -0.5 }), 9);

            var e2 = new Nonlinear2DExponent("x", "y", "a", "b", "c", "d");
            Assert.Equal(2, e2.Dimension);
            // The model is a*exp(b*x) + c*exp(d*y) at (1, -2) with coefficients 2, 3, 4, 5.
            Assert.Equal(2 * Math.Exp(3 * 1.0) + 4 * Math.Exp(5 * -2.0),
                e2.F(new[] { 1.0, -2.0 }, new[] { 2.0, 3, 4, 5 }), 9);

            var sc = new NonlinearScalarBasis(new[] { "x" }, new[] { "a" }, K(10), "a*x + k");
            // a*x + k with a = 3, x = 2 and the parameter k = 10 gives 16.
            Assert.Equal(16, sc.F(new[] { 2.0 }, new[] { 3.0 }), 9);

            var vb = new NonlinearVectorBasis("x", "c", 3, 3, null, "c·x + ∑x");
            Assert.Equal(M.ValueType.Vector, vb.VariableType);
            Assert.Equal(M.ValueType.Vector, vb.CoefficientType);
            Assert.Equal(3, vb.Dimension);
            // c·x = 4 + 10 + 18 = 32 and ∑x = 6, so the expected value is 38.
            Assert.Equal(4 + 10 + 18 + 6, vb.F(new[] { 1.0, 2, 3 }, new[] { 4.0, 5, 6 }), 9);
        }

        // With N = 2 the zero lies on the shared subinterval end, which is returned as it is.
        [Theory]
        [InlineData(3)]
        [InlineData(2)]
        public void Analyse_Cube_ZeroAlsoInflection(int n)
        {
            // x^3 on [-1, 1] has a single zero at 0, and its inflection point is also at 0.
            // Exactly those two points are expected, whichever of the given subinterval counts is
            // used.
            var pts = Analyse("x^3", -1, 1, n);
            Assert.Equal(2, pts.Length);
            Assert.Single(pts, p => p.PointType == PointType.Stationary && Math.Abs(p.Variable) < 1e-6);
            Assert.Single(pts, p => p.PointType == PointType.Inflection && Math.Abs(p.Variable) < 1e-6);
        }

        // f'' is 0 at the minimum of x^4, but f' changes sign across it; with N = 2 it lies on
        // the shared subinterval end.
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void Analyse_Quartic_FlatMinimumIsMinimum(int n)
        {
            var pts = Analyse("x^4", -1, 1, n);
            // A sign change of f' across 0 makes this point a minimum, even though f'' is also 0
            // there.
            Assert.Single(pts, p => p.PointType == PointType.Minimum && Math.Abs(p.Variable) < 1e-6);
            Assert.DoesNotContain(pts, p => p.PointType == PointType.Inflection);
        }

        [Fact]
        public void Analyse_NothingConverges_ReturnsNull()
        {
            // No zero of x^2+1 anywhere; its derivative's zero (0) lies outside [1, 3].
            Assert.Null(Analyse("x^2 + 1", 1, 3, 2));
            // Newton starts at 0, where the slope of sqrt is infinite: a zero step is no zero.
            Assert.Null(Analyse("sqrt(x) - 2", -1, 1, 1));
        }

        [Fact]
        public void NonRealFormula_ThrowsArgumentType()
        {
            // A comparison is not a real-valued formula, so both constructors reject it at
            // construction time.
            Assert.Throws<ArgumentTypeException>(() => new SymbolicFunction1D("x", "x > 1"));
            Assert.Throws<ArgumentTypeException>(() => new ScalarODE("t", new[] { "y" }, new[] { "y > 1" }, null));
        }

        [Fact]
        public void VectorODE_RealFormula_ThrowsArgumentType()
        {
            // ∑y sums the vector into one real value, which a vector ODE does not accept as its
            // right-hand side.
            Assert.Throws<ArgumentTypeException>(() => new VectorODE("t", "y", "∑y", 3, null));
        }

        [Fact]
        public void ScalarODE_CountMismatch_ThrowsArgumentCount()
        {
            // Two dependent variables are paired with only one formula.
            Assert.Throws<ArgumentCountException>(() => new ScalarODE("t", new[] { "y", "z" }, new[] { "-y" }, null));
        }

        // Linear / Negative / Mixed indexing, for powers and for exponents.
        [Fact]
        public void Indexing_LinearNegativeMixed()
        {
            // At v = 2, Linear gives the powers 2^0..2^3 and Negative gives 2^0..2^-3.
            Near(new[] { 1.0, 2, 4, 8 }, Functions(new Polynomial("v", "c", 4, M.Indexing.Linear), 2));
            Near(new[] { 1.0, 0.5, 0.25, 0.125 }, Functions(new Polynomial("v", "c", 4, M.Indexing.Negative), 2));
            double e = Math.E;
            // At v = 1 the exponent bases reduce to powers of e, so the ordering can be read
            // directly.
            Near(new[] { 1.0, e, e * e }, Functions(new ExponentBasis("v", "c", 3), 1));
            Near(new[] { 1.0, 1 / e, 1 / (e * e) }, Functions(new NegativeExponentBasis("v", "c", 3), 1));
            Near(new[] { 1.0, e, 1 / e, e * e, 1 / (e * e) }, Functions(new MixedExponentBasis("v", "c", 5), 1));
        }

        // Even gives sines, Odd cosines, Mixed sine then cosine per frequency.
        [Fact]
        public void Fourier_EvennessChoosesSineOrCosine()
        {
            // The 2 after the order is the length L, giving w = 2π/2 = π. Coefficient 1 is always
            // the constant term.
            double v = 0.3, w = 2 * Math.PI / 2;
            Near(new[] { 1.0, Math.Sin(w * v), Math.Sin(2 * w * v) },
                Functions(new Fourier("v", "c", 3, 2, M.Evenness.Even), v));
            Near(new[] { 1.0, Math.Cos(w * v), Math.Cos(2 * w * v) },
                Functions(new Fourier("v", "c", 3, 2, M.Evenness.Odd), v));
            Near(new[] { 1.0, Math.Sin(w * v), Math.Cos(w * v), Math.Sin(2 * w * v), Math.Cos(2 * w * v) },
                Functions(new Fourier("v", "c", 5, 2, M.Evenness.Mixed), v));
        }

        // order 6 gives 1, S1, C1, S1*C1, S2, C2 (S of x with L1, C of y with L2).
        [Fact]
        public void Fourier2D_OrderingAndEvennessPerVariable()
        {
            // w1 uses L1 = 2 for x and w2 uses L2 = 4 for y. Even applies to x, and Odd to y.
            double x = 0.3, y = 0.7, w1 = 2 * Math.PI / 2, w2 = 2 * Math.PI / 4;
            var b = new Fourier2D("x", "y", "c", 6, 2, 4, M.Evenness.Even, M.Evenness.Odd);
            Assert.Equal(2, b.Dimension);
            double s1 = Math.Sin(w1 * x), c1 = Math.Cos(w2 * y);
            // The fourth function is the product of the first-frequency x and y terms; it comes
            // before the second frequencies.
            Near(new[] { 1.0, s1, c1, s1 * c1, Math.Sin(2 * w1 * x), Math.Cos(2 * w2 * y) }, Functions(b, x, y));
        }
    }
}
