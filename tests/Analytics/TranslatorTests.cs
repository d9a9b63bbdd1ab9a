/*
 * Helpers keep each check to one line. New builds a translator from name and value pairs, Calc
 * builds and calculates a formula, and Eq and Near compare the result exactly or to ten digits. Eq
 * and Near rethrow any failure with the formula text in front. Each fact builds its own
 * translator. The two error theories separate formulas that BuildFormula refuses from formulas
 * that build but fail in Calculate.
 */
using System;
using System.Linq;
using Analytics;
using Analytics.Variables;
using Mathematics.LA;
using Xunit;
using Xunit.Sdk;

namespace Scientific.Tests.Analytics
{
    /// <summary>
    /// Real and boolean arrays and matrices, 3D vectors and tensors and printed values, run as a
    /// caller runs them: new Translator(), Add(...), BuildFormula(...).Calculate(); then the rules
    /// they rest on and the error paths.
    /// </summary>
    public class TranslatorTests
    {
        /// <summary>
        /// Rows (1, 2) and (3, 4), determinant -2. Several tests use it both as a matrix variable
        /// and as an expected value.
        /// </summary>
        static readonly double[,] M = { { 1, 2 }, { 3, 4 } };

        static Translator New(params (string Name, object Value)[] variables)
        {
            Translator t = new Translator();
            // Add takes the value as object, so arrays, matrices, booleans, Vector3D and Tensor3D
            // values all go through one call.
            foreach (var v in variables) t.Add(v.Name, v.Value);
            return t;
        }

        static object Calc(Translator t, string formula)
        {
            return t.BuildFormula(formula).Calculate();
        }

        /// <summary>Exact check (Vector3D and Tensor3D compare with their own tolerance).</summary>
        static void Eq(Translator t, string formula, object expected)
        {
            // Any assertion failure or calculation exception is rethrown with the formula text in
            // front.
            try { Assert.Equal(expected, Calc(t, formula)); }
            catch (Exception e) { throw new XunitException(formula + ": " + e.Message); }
        }

        /// <summary>Check to 10 digits of a real, an array or a matrix.</summary>
        static void Near(Translator t, string formula, object expected)
        {
            try
            {
                object actual = Calc(t, formula);
                // A real result is compared to 10 decimal places.
                if (expected is double d) { Assert.Equal(d, (double)actual, 10); return; }
                Array e = (Array)expected, a = (Array)actual;
                // Type and every dimension length are compared before the elements, so an array of
                // 4 cannot pass for a 2 by 2 matrix with the same entries.
                Assert.Equal(e.GetType(), a.GetType());
                Assert.Equal(Enumerable.Range(0, e.Rank).Select(e.GetLength), Enumerable.Range(0, a.Rank).Select(a.GetLength));
                // Cast<double> flattens row by row, and rounding both sides to 10 places absorbs
                // differences in the last digits. Only double arrays fit this path.
                Assert.Equal(e.Cast<double>().Select(x => Math.Round(x, 10)), a.Cast<double>().Select(x => Math.Round(x, 10)));
            }
            catch (Exception e) { throw new XunitException(formula + ": " + e.Message); }
        }

        [Fact]
        public void RealArrays()
        {
            Translator t = New(("a", new double[] { 1, 2 }), ("b", new double[] { 3, 4 }));
            // With a = (1, 2) and b = (3, 4), the signs +, -, *, / and ^ act element by element,
            // and a scalar applies to each element.
            Eq(t, "a + b", new double[] { 4, 6 });
            Eq(t, "b - 1", new double[] { 2, 3 });
            Eq(t, "a * b", new double[] { 3, 8 });
            Eq(t, "b / a", new double[] { 3, 2 });
            Eq(t, "a ^ 2", new double[] { 1, 4 });
            Eq(t, "-a", new double[] { -1, -2 });
            // The dot sign gives the scalar 1*3 + 2*4 = 11, and the cross sign gives the outer
            // product.
            Eq(t, "a · b", 11.0);
            Eq(t, "a × b", new double[,] { { 3, 4 }, { 6, 8 } });
            // Bars take each element's absolute value, and double bars give the length sqrt(9 +
            // 16) = 5.
            Eq(t, "|a - b|", new double[] { 2, 2 });
            Eq(t, "‖b‖", 5.0);
            // Δ gives successive differences, one element shorter: 4 - 3 = 1. ∑, ∏ and # give sum,
            // product and count.
            Eq(t, "Δb", new double[] { 1 });
            Eq(t, "∑b", 7.0);
            Eq(t, "∏b", 12.0);
            Eq(t, "#a", 2.0);
            Eq(t, "√(b ^ 2)", new double[] { 3, 4 });
            Near(t, "exp(a)", new double[] { Math.Exp(1), Math.Exp(2) });
            Near(t, "root{2}(b ^ 2)", new double[] { 3, 4 });
            Eq(t, "Array{3}(1.5)", new double[] { 1.5, 1.5, 1.5 });
            Eq(t, "Min(b)", 3.0);
            Eq(t, "Max(b)", 4.0);
            Eq(t, "Length(b)", 5.0);
        }

        [Fact]
        public void RealMatrices()
        {
            Translator t = New(("m", M), ("a", new double[] { 1, 2 }));
            Near(t, "Determinant(m)", -2.0);
            // The array is added to every row: (1+1, 2+2) and (3+1, 4+2).
            Eq(t, "m + a", new double[,] { { 2, 4 }, { 4, 6 } });
            Eq(t, "m - 1", new double[,] { { 0, 1 }, { 2, 3 } });
            // Array times matrix: (1*1 + 2*3, 1*2 + 2*4) = (7, 10).
            Eq(t, "a * m", new double[] { 7, 10 });
            Eq(t, "m × m", new double[,] { { 7, 10 }, { 15, 22 } });
            Eq(t, "m / 2", new double[,] { { 0.5, 1 }, { 1.5, 2 } });
            // For matrices, ^ works element by element, while the cross sign is the matrix
            // product.
            Eq(t, "m ^ 2", new double[,] { { 1, 4 }, { 9, 16 } });
            Eq(t, "|-m|", M);
            Eq(t, "m'", new double[,] { { 1, 3 }, { 2, 4 } });
            // ~ gives the adjoint, and the backtick gives the inverse, which is the adjoint
            // divided by the determinant -2.
            Near(t, "~m", new double[,] { { 4, -2 }, { -3, 1 } });
            Near(t, "m`", new double[,] { { -2, 1 }, { 1.5, -0.5 } });
            // The norm runs over all entries: sqrt(1 + 4 + 9 + 16).
            Near(t, "‖m‖", Math.Sqrt(30));
            // Δ, ∑ and ∏ work along each row: 2 - 1 and 4 - 3, 1 + 2 and 3 + 4, 1*2 and 3*4.
            Eq(t, "Δm", new double[,] { { 1 }, { 1 } });
            Eq(t, "∑m", new double[] { 3, 7 });
            Eq(t, "∏m", new double[] { 2, 12 });
            Eq(t, "#m", 4.0);
            Eq(t, "√(m ^ 2)", M);
            Near(t, "Inverse(m)", new double[,] { { -2, 1 }, { 1.5, -0.5 } });
            Eq(t, "Transpose(m)", new double[,] { { 1, 3 }, { 2, 4 } });
            Near(t, "Adjoint(m)", new double[,] { { 4, -2 }, { -3, 1 } });
            // m * a is (5, 11), so solving m*x = m*a must give a back.
            Near(t, "Solve(m, m * a)", new double[] { 1, 2 });
            // Minor, Row and Column indices start at 0, so removing row 0 and column 1 leaves 3.
            Eq(t, "Minor{0, 1}(m)", new double[,] { { 3 } });
            Eq(t, "Min(m) + 10 * Max(m)", 41.0);
            Eq(t, "Row{1}(m)", new double[] { 3, 4 });
            Eq(t, "Column{0}(m)", new double[] { 1, 3 });
            Eq(t, "Matrix{2, 3}(0.5)", new double[,] { { 0.5, 0.5, 0.5 }, { 0.5, 0.5, 0.5 } });
            // Packing two counts as RowCount + 10*ColumnCount checks both in one real: 2 + 10*3 =
            // 32.
            Eq(t, "RowCount(Matrix{2, 3}(0.5)) + 10 * ColumnCount(Matrix{2, 3}(0.5))", 32.0);
            Eq(t, "Diagonal(m)", new double[] { 1, 4 });
            Eq(t, "Antidiagonal(m)", new double[] { 2, 3 });
            Eq(t, "Diagonal{2}(3)", new double[,] { { 3, 0 }, { 0, 3 } });
            Eq(t, "Antidiagonal{2}(1)", new double[,] { { 0, 1 }, { 1, 0 } });
            Eq(t, "cos(m - m)", new double[,] { { 1, 1 }, { 1, 1 } });
        }

        [Fact]
        public void BooleanArraysAndMatrices()
        {
            Translator t = New(("a", new double[] { 1, 2 }), ("m", M),
                ("p", new[] { true, false }), ("mb", new[,] { { true, false }, { false, false } }),
                ("mc", new[,] { { true, false, true }, { false, false, true } }));
            // Comparisons act element by element and return booleans of the same shape.
            Eq(t, "a > 1", new[] { false, true });
            Eq(t, "2 ≤ a", new[] { false, true });
            Eq(t, "a ≠ a * 2", new[] { true, true });
            Eq(t, "m ≥ 2", new[,] { { false, true }, { true, true } });
            Eq(t, "m ≡ m'", new[,] { { true, false }, { false, true } });
            Eq(t, "1 < m", new[,] { { false, true }, { true, true } });
            Eq(t, "¬p", new[] { false, true });
            Eq(t, "p ∧ true", new[] { true, false });
            // Comparison binds tighter than ∨ and ∧, so this is p ∨ (a > 1), that is (true, false)
            // ∨ (false, true).
            Eq(t, "p ∨ a > 1", new[] { true, true });
            Eq(t, "mb ∨ m > 3", new[,] { { true, false }, { false, true } });
            Eq(t, "¬mb ∧ m ≈ m", new[,] { { false, true }, { true, true } });
            // In arithmetic, true counts as 1 and false as 0, and the result is doubles.
            Eq(t, "3 * mb", new double[,] { { 3, 0 }, { 0, 0 } });
            Eq(t, "a * p", new double[] { 1, 0 });
            // p holds one true, and no element of a is 0 or less, so the result is 1 + 10*0 = 1.
            Eq(t, "Count{true}(p) + 10 * Count{false}(a > 0)", 1.0);
            Eq(t, "Array{2}(true)", new[] { true, true });
            Eq(t, "Matrix{1, 2}(false)", new[,] { { false, false } });
            Eq(t, "Row{0}(mc)", new[] { true, false, true });
            Eq(t, "Column{0}(mc)", new[] { true, false });
            Eq(t, "RowCount(mc) + 10 * ColumnCount(mc)", 32.0);
            // p has 2 elements and mb has 4: 2 + 10*4.
            Eq(t, "#p + 10 * #mb", 42.0);
        }

        [Fact]
        public void Vectors3D()
        {
            // w is added through the generic Add and v through a Vector3DVariable, and both are
            // used alike below.
            Translator t = New(("w", new Vector3D(0, 2, 0)));
            t.Add(new Vector3DVariable("v", new Vector3D(3, 0, 4)));
            Eq(t, "Vector(1, 2, 3)", new Vector3D(1, 2, 3));
            // Division works component by component: (3/3, 0/1, 4/2).
            Eq(t, "v / Vector(3, 1, 2)", new Vector3D(1, 0, 2));
            Eq(t, "v ^ 2", new Vector3D(9, 0, 16));
            // Cross product of (3, 0, 4) and (0, 2, 0): (0*0 - 4*2, 4*0 - 3*0, 3*2 - 0*0) = (-8,
            // 0, 6). Cross(w, v) below is its negative.
            Eq(t, "v × w", new Vector3D(-8, 0, 6));
            Eq(t, "v · v", 25.0);
            Eq(t, "v ≈ Vector(3, 0, 4)", true);
            Eq(t, "v ≈ w", false);
            // v · w is 0, so the angle is π/2. Against (3, 0, 0), the cosine is 9/(5*3) = 0.6.
            Near(t, "Angle(v, w)", Math.PI / 2);
            Near(t, "AngleDegree(v, Vector(3, 0, 0))", Math.Acos(0.6) * 180 / Math.PI);
            Eq(t, "Cross(w, v)", new Vector3D(8, 0, -6));
            // Direction from the origin is v divided by its length 5. Normal is the unit cross
            // product (-8, 0, 6)/10.
            Eq(t, "Direction(Vector(0, 0, 0), v)", new Vector3D(0.6, 0, 0.8));
            Eq(t, "Distance(v, Vector(0, 0, 0))", 5.0);
            Eq(t, "Dot(v, Vector(1, 1, 1))", 7.0);
            Eq(t, "Length(v)", 5.0);
            Eq(t, "Normal(v, w)", new Vector3D(-0.8, 0, 0.6));
            Eq(t, "if(Length(v) > 4, v, w)", new Vector3D(3, 0, 4));
            Eq(t, "if(v ≈ w, v, w)", new Vector3D(0, 2, 0));
        }

        [Fact]
        public void Tensors3D()
        {
            Translator t = new Translator();
            // The nine components are read row by row, so the rows are (1, 2, 0), (0, 1, 0) and
            // (0, 0, 2).
            t.Add(new Tensor3DVariable("T", new Tensor3D(1, 2, 0, 0, 1, 0, 0, 0, 2)));
            Eq(t, "Invariant1(Tensor(1, 0, 0, 0, 2, 0, 0, 0, 3))", 6.0);
            // Invariant2 sums the principal 2 by 2 minors: 1 + 2 + 2 = 5. Invariant3 is the
            // determinant 1*1*2 = 2.
            Eq(t, "Invariant2(T)", 5.0);
            Eq(t, "Invariant3(T)", 2.0);
            // TensorS fills the upper triangle row by row and mirrors it. TensorA fills above the
            // diagonal and negates below.
            Eq(t, "TensorS(1, 2, 3, 4, 5, 6)", new Tensor3D(1, 2, 3, 2, 4, 5, 3, 5, 6));
            Eq(t, "TensorA(1, 2, 3)", new Tensor3D(0, 1, 2, -1, 0, 3, -2, -3, 0));
            Eq(t, "TensorD(1, 2, 3)", new Tensor3D(1, 0, 0, 0, 2, 0, 0, 0, 3));
            Eq(t, "Transpose(T)", new Tensor3D(1, 0, 0, 2, 1, 0, 0, 0, 2));
            Eq(t, "T'", new Tensor3D(1, 0, 0, 2, 1, 0, 0, 0, 2));
            Eq(t, "Inverse(T)", new Tensor3D(1, -2, 0, 0, 1, 0, 0, 0, 0.5));
            Eq(t, "Symmetric(T)", new Tensor3D(1, 1, 0, 1, 1, 0, 0, 0, 2));
            Eq(t, "Antisymmetric(T)", new Tensor3D(0, 1, 0, -1, 0, 0, 0, 0, 0));
            // The symmetric input has rows (2, 1, 0), (1, 2, 0) and (0, 0, 5), with eigenvalues 3,
            // 1 and 5. The result holds them on the diagonal, largest first.
            Eq(t, "PrincipalSymmetric(TensorS(2, 1, 0, 2, 0, 5))", new Tensor3D(5, 0, 0, 0, 3, 0, 0, 0, 1));
            // T x = (5, 1, 4) gives x2 = 1, x3 = 2, and x1 = 5 - 2*1 = 3.
            Eq(t, "Solve(T, Vector(5, 1, 4))", new Vector3D(3, 1, 2));
            // / divides component by component: 2/2 = 1, 1/1 = 1 and 2/2 = 1.
            Eq(t, "T / Tensor(1, 2, 1, 1, 1, 1, 1, 1, 2)", new Tensor3D(1, 1, 0, 0, 1, 0, 0, 0, 1));
            Eq(t, "T × Inverse(T)", new Tensor3D(1, 0, 0, 0, 1, 0, 0, 0, 1));
            // Tensor times vector sums each row, giving (3, 1, 2). Vector times tensor sums each
            // column, giving (1, 3, 2).
            Eq(t, "T × Vector(1, 1, 1)", new Vector3D(3, 1, 2));
            Eq(t, "Vector(1, 1, 1) × T", new Vector3D(1, 3, 2));
            Eq(t, "T ^ 2", new Tensor3D(1, 4, 0, 0, 1, 0, 0, 0, 4));
            // ^ is a matrix power: T^3 has 6 above the diagonal and 8 in the corner, where
            // element-wise cubes would give 8 in both places. An exponent of 2.9999999 is taken as
            // 3, while 0.5 is refused in ErrorPaths_ThrowOnCalculate.
            Eq(t, "T ^ 2.9999999", new Tensor3D(1, 6, 0, 0, 1, 0, 0, 0, 8));
            // A determinant of 1e-12 must still be inverted, not treated as singular.
            Eq(t, "Inverse(TensorD(0.0001, 0.0001, 0.0001))", new Tensor3D(10000, 0, 0, 0, 10000, 0, 0, 0, 10000));
            Eq(t, "T ^ -1 ≈ Inverse(T)", true);
            Eq(t, "T ≈ T'", false);
            Eq(t, "if(Invariant3(T) > 0, T, TensorD(0, 0, 0))", new Tensor3D(1, 2, 0, 0, 1, 0, 0, 0, 2));
        }

        [Fact]
        public void PrintingValues()
        {
            Translator t = New(("m", M), ("a", new double[] { 1.5, 2 }),
                ("p", new[] { true, false }), ("mb", new[,] { { true }, { false } }));
            t.Add(new Vector3DVariable("v", new Vector3D(1, 2, 3)));
            t.Add(new Tensor3DVariable("T", new Tensor3D(1, 0, 0, 0, 2, 0, 0, 0, 3)));
            string n = Environment.NewLine;
            // A matrix prints its size in brackets, then one bracketed row per line, each ending
            // with a new line. An array prints a single row with no trailing new line, and items
            // are separated by a space and a tab.
            Assert.Equal("m = [2, 2]" + n + "(1 \t2)" + n + "(3 \t4)" + n, t.Variables["m"].ToString());
            Assert.Equal("a = [2]" + n + "(1.5 \t2)", t.Variables["a"].ToString());
            Assert.Equal("p = [2]" + n + "(True \tFalse)", t.Variables["p"].ToString());
            Assert.Equal("mb = [2, 1]" + n + "(True)" + n + "(False)" + n, t.Variables["mb"].ToString());
            Assert.Equal("v = (1 \t2 \t3)", t.Variables["v"].ToString());
            // A tensor prints no size, only its three rows.
            Assert.Equal("T = " + n + "(1 \t0 \t0)" + n + "(0 \t2 \t0)" + n + "(0 \t0 \t3)" + n, t.Variables["T"].ToString());
        }

        [Fact]
        public void SameSign_DispatchesOnOperandTypes()
        {
            Translator t = New(("a", new double[] { 1, 2 }), ("m", M), ("p", new[] { true, false }),
                ("v", new Vector3D(1, 2, 3)), ("T", new Tensor3D(1, 2, 3, 4, 5, 6, 7, 8, 9)));
            (string Formula, Type Type, object Value)[] cases =
            {
                ("2 * 3", typeof(double), 6.0),
                ("2 * a", typeof(double[]), new double[] { 2, 4 }),
                ("m * a", typeof(double[]), new double[] { 5, 11 }),
                ("m * m", typeof(double[,]), new double[,] { { 7, 10 }, { 15, 22 } }),
                ("p * 2", typeof(double[]), new double[] { 2, 0 }),
                ("v * v", typeof(Vector3D), new Vector3D(1, 4, 9)),
                ("T * T", typeof(Tensor3D), new Tensor3D(1, 4, 9, 16, 25, 36, 49, 64, 81)),
            };
            // The same sign gives matrix times vector, (1 + 4, 3 + 8), and the matrix product for
            // m * m, but element-wise squares for v * v and T * T.
            foreach (var c in cases)
            {
                // ResultType is read from the built formula without calculating it.
                Assert.Equal(c.Type, t.BuildFormula(c.Formula).ResultType);
                Eq(t, c.Formula, c.Value);
            }
        }

        [Fact]
        public void Area_IsOverloadedByArgumentCount()
        {
            Translator t = New(("o", new Vector3D(0, 0, 0)), ("x", new Vector3D(1, 0, 0)), ("y", new Vector3D(0, 1, 0)));
            // Three points give the triangle area 0.5, four give the unit square's area 1, and two
            // points are refused.
            Eq(t, "Area(o, x, y)", 0.5);
            Eq(t, "Area(o, x, Vector(1, 1, 0), y)", 1.0);
            Assert.Throws<WrongArgumentException>(() => Calc(t, "Area(o, x)"));
        }

        [Fact]
        public void Parameters_SelectAndFeedTheFunction()
        {
            Translator t = New(("a", new double[] { 2, 3 }));
            // The braced parameter feeds the function. Exponent 2 squares each element, while an
            // array parameter gives 2^2 and 2^3.
            Eq(t, "pow{2}(a)", new double[] { 4, 9 });
            Eq(t, "pow{a}(2)", new double[] { 4, 8 });
            // Parameters are formulas too: #a + 1 = 3 items. 2.9999999 is taken as 3, while 2.5 is
            // refused in ErrorPaths_ThrowOnCalculate.
            Eq(t, "Array{#a + 1}(0)", new double[] { 0, 0, 0 });
            Eq(t, "Array{2.9999999}(1)", new double[] { 1, 1, 1 });
            // An odd root of a negative real gives the real root.
            Near(t, "root{3}(-8)", -2.0);
        }

        [Fact]
        public void IndexedVariables_ItemsAndSlices()
        {
            Translator t = new Translator();
            t.Add(new Vector3DVariable("v", new Vector3D(4, 5, 6)));
            t.Add(new Tensor3DVariable("T", new Tensor3D(1, 2, 3, 4, 5, 6, 7, 8, 9)));
            // Item indices start at 1 here, unlike Row and Column. v[1] is 4, and T[2, 3] is the
            // third entry of the second row, 6.
            Eq(t, "v[1]", 4.0);
            Eq(t, "v[1 + 2]", 6.0);
            Eq(t, "T[2, 3]", 6.0);
            // A slice keeps a whole column, so the result is a vector: column 2 is (2, 5, 8), and
            // row 3 dotted with v is 4*7 + 5*8 + 6*9.
            Assert.Equal(typeof(Vector3D), t.BuildFormula("T[:, 2]").ResultType);
            Eq(t, "T[:, 2]", new Vector3D(2, 5, 8));
            Eq(t, "T[3, :] · v", 4 * 7 + 5 * 8 + 6 * 9.0);
            // A slice alone on a vector is refused with FormatException, and a tensor needs two
            // indices.
            Assert.Throws<FormatException>(() => t.BuildFormula("v[:]"));
            Assert.Throws<ArgumentCountException>(() => t.BuildFormula("T[1]"));
        }

        [Fact]
        public void Formula_ReadsCurrentValueAtEachCalculate()
        {
            Translator t = New(("x", 2.0));
            t.Add(new Vector3DVariable("v", new Vector3D(1, 2, 3)));
            var f = t.BuildFormula("x * v[2]");
            // 4 = 2 * v[2]. After both values are replaced, the same built formula gives 5 * 7 =
            // 35.
            Assert.Equal(4.0, f.Calculate());
            t.Variables["x"].Value = 5.0;
            t.Variables["v"].Value = new Vector3D(0, 7, 0);
            Assert.Equal(35.0, f.Calculate());
        }

        static Translator ErrorCases()
        {
            // Each case gets a fresh translator holding a boolean array, an array, a vector and an
            // invertible tensor.
            return New(("a", new double[] { 1, 2 }), ("p", new[] { true }),
                ("v", new Vector3D(1, 2, 3)), ("T", new Tensor3D(1, 2, 0, 0, 1, 0, 0, 0, 1)));
        }

        // No class fits, or the text does not parse: BuildFormula throws.
        [Theory]
        [InlineData("p + 1", typeof(OperationForbiddenException))]
        [InlineData("Determinant(a)", typeof(WrongArgumentException))]
        [InlineData("x + 1", typeof(FormatException))]
        [InlineData("(a +", typeof(FormatException))]
        public void ErrorPaths_ThrowOnBuild(string formula, Type exception)
        {
            // Build-time refusals: a number added to a boolean array, Determinant of an array, a
            // name that was never added (x), and text that ends mid-expression.
            Assert.Throws(exception, () => ErrorCases().BuildFormula(formula));
        }

        // The formula builds; its class refuses the values when it is calculated.
        [Theory]
        [InlineData("T * v", typeof(OperationForbiddenException))]
        [InlineData("v * T", typeof(OperationForbiddenException))]
        [InlineData("Array{-1}(1)", typeof(WrongArgumentException))]
        [InlineData("Array{2.5}(1)", typeof(WrongArgumentException))]
        [InlineData("root{-2}(4)", typeof(WrongArgumentException))]
        [InlineData("root{2.5}(a)", typeof(WrongArgumentException))]
        [InlineData("T ^ 0.5", typeof(WrongArgumentException))]
        [InlineData("Inverse(Tensor(1, 2, 3, 2, 4, 6, 0, 0, 1))", typeof(ArgumentException))]
        [InlineData("Inverse(TensorD(0, 0, 0))", typeof(ArgumentException))]
        [InlineData("PrincipalSymmetric(T)", typeof(WrongArgumentException))]
        public void ErrorPaths_ThrowOnCalculate(string formula, Type exception)
        {
            // These formulas build, and their values are refused only in Calculate. The cases are
            // a tensor times a vector either way round, a size of -1 or 2.5, a root degree of -2
            // or 2.5, and a tensor power of 0.5. Two tensors cannot be inverted: one whose second
            // row is twice its first, and one that is all zero. PrincipalSymmetric is refused for
            // T, which is not symmetric.
            var f = ErrorCases().BuildFormula(formula);
            Assert.Throws(exception, () => f.Calculate());
        }
    }
}
