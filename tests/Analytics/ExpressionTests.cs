/*
 * Checks the text-based symbolic algebra end to end. Strings convert to Expression objects that
 * fold identities and constants as they are parsed or combined, print back with minimal brackets,
 * and report NaN and infinity. Derivatives come through a Translator and are checked both as text
 * and by evaluating them at a point with At, which sets x on the same translator before building
 * and calculating. StringVector and StringTensor are tested as algebra on component text.
 */
using Analytics;
using Analytics.LinearAlgebra;
using Xunit;

namespace Scientific.Tests.Analytics
{
    public class ExpressionTests
    {
        /// <summary>
        /// Relies on the implicit conversion from string to Expression. The result converts back to
        /// string where a string is expected, as in Printing_KeepsStructureWithMinimalBrackets.
        /// </summary>
        static Expression E(string text) { return text; }

        static Translator NewTranslator()
        {
            Translator t = new Translator();
            // x is the variable being differentiated, and a is a second variable that the formulas
            // treat as a constant with value 3.
            t.Add("x", 0.0);
            t.Add("a", 3.0);
            return t;
        }

        static double At(Translator t, string formula, double x)
        {
            t.Variables["x"].Value = x;
            // The result is cast to double, so only formulas with a real result can be passed.
            return (double)t.BuildFormula(formula).Calculate();
        }

        // StringVector / StringTensor algebra on expression text, as a caller uses it.
        [Fact]
        public void StringVectorsAndTensors_GiveTheStatedValues()
        {
            StringTensor identity = StringTensor.Identity;
            // Identity tensor: trace 3, sum of principal minors 3, determinant 1.
            Assert.Equal("3", identity.Invariant1());
            Assert.Equal("3", identity.Invariant2());
            Assert.Equal("1", identity.Invariant3());
            Assert.True(identity.Inversed(out StringTensor inverse));
            Assert.Equal(identity.ToString(), inverse.ToString());

            StringTensor twos = new StringTensor("2");
            // Its determinant text is 0, so Inversed reports false.
            Assert.Equal("0", twos.Invariant3());
            Assert.False(twos.Inversed(out _));
            Assert.False(StringTensor.NaN.Inversed(out _));

            Assert.True(StringTensor.SolveVectorSystem(identity, new StringVector("2", "3", "4"), out StringVector x));
            Assert.Equal("(2 3 4)", x.ToString());

            StringVector zero = StringVector.Zero;
            // Normalizing a zero vector is expected to leave it zero rather than fail.
            zero.Normalize();
            Assert.True(zero.IsZero());
            Assert.Equal("(0 0 0)", zero.ToString());

            StringVector v = new StringVector("1", "-2", "3");
            // Inverse negates each component in place.
            v.Inverse();
            Assert.Equal("(-1 2 -3)", v.ToString());

            StringVector v1 = new StringVector("a", "b", "c");
            // An interpolation parameter of 0 yields the first vector unchanged.
            Assert.Equal("(a b c)", StringVector.Interpolate(v1, new StringVector("d", "f", "g"), "0").ToString());
        }

        // Through the translator: x^3 gives 3*x^2, then 6*x, and both evaluate.
        [Fact]
        public void Derivative_OfCubeTwice_IsTextTheTranslatorEvaluates()
        {
            Translator t = new Translator();
            t.Add("x", 0.0);
            string first = t.Derivative("x^3", "x");
            Assert.Equal("3*x^2", first);
            string second = t.Derivative(first, "x");
            Assert.Equal("6*x", second);
            // At x = 2 both give 12: 3*2^2 and 6*2.
            Assert.Equal(12.0, At(t, first, 2), 12);
            Assert.Equal(12.0, At(t, second, 2), 12);
        }

        [Theory]
        [InlineData("x+0", "x")]
        [InlineData("0+x", "x")]
        [InlineData("x*1", "x")]
        [InlineData("x*0", "0")]
        [InlineData("x/1", "x")]
        [InlineData("0/x", "0")]
        [InlineData("--x", "x")]
        [InlineData("x^1", "x")]
        [InlineData("x^0", "1")]
        [InlineData("sqrt(0)", "0")]
        [InlineData("x-x", "0")]
        [InlineData("NaN-NaN", "NaN - NaN")]
        [InlineData("Infinity*0", "Infinity*0")]
        [InlineData("0/NaN", "0/NaN")]
        [InlineData("a*b-b*a", "0")]
        [InlineData("2*3+1", "7")]
        [InlineData("3*(2*x)", "6*x")]
        [InlineData("x + -2", "x - 2")]
        [InlineData("x - -2", "x + 2")]
        [InlineData("1/0", "1/0")]
        public void Folding_ReducesIdentitiesAndNumbers(string text, string expected)
        {
            // Folding happens on conversion. Numeric parts combine, so 3*(2*x) becomes 6*x and
            // 2*3+1 becomes 7, and identities drop. NaN, infinity or a zero divisor blocks
            // folding, so NaN-NaN, Infinity*0, 0/NaN and 1/0 stay as written.
            Expression e = text;
            Assert.Equal(expected, e.ToString());
            // IsZero must be true exactly for the cases that print as 0.
            Assert.Equal(expected == "0", e.IsZero());
        }

        [Fact]
        public void Operators_FoldAsTheyBuild()
        {
            Expression x = "x";
            // Operators on Expression values fold the same way as parsed text.
            Assert.Equal("x", (x * Expression.Unit + Expression.Zero).ToString());
            Assert.True((x - "x").IsZero());
            Assert.True((Expression.Zero / x).IsZero());
            Assert.Equal("x", (-(-x)).ToString());
            Assert.Equal("x^2", Expression.Sqr(x).ToString());
            Assert.True(Expression.Sqrt(Expression.Zero).IsZero());
            Assert.Equal("sqrt(x)", Expression.Sqrt(x).ToString());
            // The right operand string converts to Expression, and the product folds to the
            // constant 6.
            Assert.Equal("6", E("2") * "3");
        }

        [Fact]
        public void Printing_KeepsStructureWithMinimalBrackets()
        {
            // C# ^ binds looser than *, so this is e^(2*x).
            Assert.Equal("e^(2*x)", (E("e") ^ E("2") * "x").ToString());
            Assert.Equal("a*x^b", (E("a") * (E("x") ^ "b")).ToString());
            Assert.Equal("(a*x)^b", ((E("a") * "x") ^ "b").ToString());
            Assert.Equal("-(a*b)", (-(E("a") * "b")).ToString());
            // The prefix sign binds tighter than multiplication. Negating a alone therefore prints
            // without brackets, while negating a product needs them.
            Assert.Equal("-a*b", (-E("a") * "b").ToString());

            string[][] cases =
            {
                new[] { "(a-b)-(c-d)", "a - b - (c - d)" },
                new[] { "a-(b+c)", "a - (b + c)" },
                new[] { "a/(b*c)", "a/(b*c)" },
                new[] { "a^(b^c)", "a^b^c" },
                new[] { "(a^b)^c", "(a^b)^c" },
                new[] { "-(x^2)", "-x^2" },
                new[] { "(-x)^2", "(-x)^2" },
                new[] { "sin(x)^2", "sin(x)^2" },
            };
            foreach (string[] c in cases)
            {
                // Each text is parsed, folded and printed, and the printed form must parse back to
                // itself, so printing never drops a bracket the parser needs. Example: a^(b^c)
                // prints as a^b^c because power nests to the right, while (a^b)^c keeps its
                // brackets.
                string printed = E(c[0]);
                Assert.Equal(c[1], printed);
                Assert.Equal(printed, E(printed));
            }
        }

        [Fact]
        public void NaNAndInfinity_AreFoundInsideExpressions()
        {
            Assert.True(E("2*NaN + x").IsNaN());
            Assert.False(E("x").IsNaN());
            Assert.True(E("x/Infinity").IsInfinity());
            Assert.False(E("x").IsInfinity());
        }

        // a = 3 is another variable, so it is a constant.
        [Theory]
        [InlineData("x^2 + 3*x", 2, 7)]
        [InlineData("x - a/x", 2, 1.75)]
        [InlineData("-x^3", 1.5, -6.75)]
        [InlineData("x*sin(x)", 1, 1.3817732906760363)]
        [InlineData("x/(x + 1)", 2, 0.1111111111111111)]
        [InlineData("sin(x^2)", 1.5, -1.8845208681682175)]
        [InlineData("a*x^2", 2, 12)]
        [InlineData("2^x", 1, 1.3862943611198906)]
        [InlineData("x^x", 2, 6.772588722239782)]
        [InlineData("sin(x)", 1, 0.5403023058681398)]
        [InlineData("cos(x)", 1, -0.8414709848078965)]
        [InlineData("tan(x)", 1, 3.425518820814759)]
        [InlineData("arcsin(x)", 0.5, 1.1547005383792517)]
        [InlineData("arccos(x)", 0.5, -1.1547005383792517)]
        [InlineData("arctan(x)", 2, 0.2)]
        [InlineData("sinh(x)", 1, 1.5430806348152437)]
        [InlineData("cosh(x)", 1, 1.1752011936438014)]
        [InlineData("tanh(x)", 1, 0.4199743416140261)]
        [InlineData("arcsinh(x)", 2, 0.4472135954999579)]
        [InlineData("arccosh(x)", 2, 0.5773502691896258)]
        [InlineData("arctanh(x)", 0.5, 1.3333333333333333)]
        [InlineData("exp(2*x)", 0.5, 5.43656365691809)]
        [InlineData("ln(x)", 4, 0.25)]
        [InlineData("sqrt(x)", 4, 0.25)]
        [InlineData("root{3}(x)", 8, 0.08333333333333333)]
        public void Derivative_EvaluatesToTheKnownValue(string formula, double x, double expected)
        {
            Translator t = NewTranslator();
            // Worked values: x - a/x gives 1 + 3/x^2 = 1.75 at 2. x/(x + 1) gives 1/(x + 1)^2 =
            // 1/9 at 2. x^x gives x^x(ln x + 1) = 4(ln 2 + 1) at 2. root{3}(x) gives 1/(3*8^(2/3))
            // = 1/12 at 8. Nine digits are compared.
            Assert.Equal(expected, At(t, t.Derivative(formula, "x"), x), 9);
        }

        [Fact]
        public void Derivative_OfWhatCannotBeDifferentiated_Throws()
        {
            // Both failures come from Derivative itself, before any value is calculated.
            Translator t = NewTranslator();
            // Not a real formula.
            Assert.Throws<ArgumentTypeException>(() => t.Derivative("x < 1", "x"));
            // Real, but the variable is a parameter of the function.
            Assert.Throws<WrongArgumentException>(() => t.Derivative("root{x}(8)", "x"));
        }
    }
}
