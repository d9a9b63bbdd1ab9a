/*
 * Wraps a syntax tree of formula text in an immutable value. Its operators never change their
 * operands' trees; they build new ones through static folding routines. Text enters through the
 * string conversion, which parses it and passes the tree through Simplify. Every operator then
 * routes to Add, Subtract, Multiply, Divide, Power, Negate or Call, which check identities, fold
 * literal numbers with Fold and otherwise fall back to a plain operator node. Add and Subtract
 * call each other to turn a plus of a negative into a minus and back. Derivative reuses the same
 * routines, so each derivative is folded as it is built.
 */
using System;
using Analytics.Syntactic;

namespace Analytics
{
    /// <summary>
    /// A symbolic expression, read from and written as formula text. Its operators build the
    /// expression tree and fold numbers and the identities x+0, x*1, x*0, x/1, 0/x, --x, x^1,
    /// x^0, x-x and sqrt(0), so a zero reduces to Symbols.ZeroString; x*0, 0/x and x-x are not
    /// folded when x holds NaN or Infinity. As in C#, ^ binds looser than *.
    /// </summary>
    public sealed class Expression
    {
        /// <summary>
        /// Root of the tree; readonly, so every operator returns a new Expression rather than
        /// altering this one.
        /// </summary>
        readonly BaseExpression node;

        /// <summary>
        /// Private, so instances come only from the conversions, the operators and the static
        /// fields, all of which pass a tree that has already been folded.
        /// </summary>
        Expression(BaseExpression node)
        {
            this.node = node;
        }

        /// <summary>
        /// The expression 0.
        /// </summary>
        public static readonly Expression Zero = new Expression(Number(0));

        /// <summary>
        /// The expression 1.
        /// </summary>
        public static readonly Expression Unit = new Expression(Number(1));

        #region Conversions and operators

        /// <summary>
        /// Null text gives a null Expression without parsing; otherwise the parsed tree is folded
        /// bottom-up, so "x*1+0" becomes "x".
        /// </summary>
        public static implicit operator Expression(string text)
        {
            return text == null ? null : new Expression(Simplify(Parser.Parse(text)));
        }

        /// <summary>
        /// Null stays null; otherwise the text is rebuilt from the folded tree, so it may differ
        /// from the text that was read.
        /// </summary>
        public static implicit operator string(Expression expression)
        {
            return expression == null ? null : expression.node.Reconstruct();
        }

        /// <summary>
        /// Like the other operators, this reads a.node and b.node directly, so a null operand
        /// throws NullReferenceException.
        /// </summary>
        public static Expression operator +(Expression a, Expression b)
        {
            return new Expression(Add(a.node, b.node));
        }

        public static Expression operator -(Expression a, Expression b)
        {
            return new Expression(Subtract(a.node, b.node));
        }

        public static Expression operator *(Expression a, Expression b)
        {
            return new Expression(Multiply(a.node, b.node));
        }

        public static Expression operator /(Expression a, Expression b)
        {
            return new Expression(Divide(a.node, b.node));
        }

        /// <summary>
        /// Power a^b (not exclusive or).
        /// </summary>
        public static Expression operator ^(Expression a, Expression b)
        {
            return new Expression(Power(a.node, b.node));
        }

        public static Expression operator -(Expression a)
        {
            return new Expression(Negate(a.node));
        }

        /// <summary>
        /// Square root.
        /// </summary>
        public static Expression Sqrt(Expression a)
        {
            // Goes through Call, so the square root of zero returns the zero itself instead of a
            // function node.
            return new Expression(Call(Names.SquareRoot, a.node));
        }

        /// <summary>
        /// Square.
        /// </summary>
        public static Expression Sqr(Expression a)
        {
            // Power folds numeric bases, so Sqr(3) gives 9, while a name a stays a^2.
            return new Expression(Power(a.node, Number(2)));
        }

        #endregion

        /// <summary>
        /// True when the expression reduces to Symbols.ZeroString.
        /// </summary>
        public bool IsZero()
        {
            // Only a literal that parses to exactly 0 counts; a tree such as x-y, whose value may
            // be zero, gives false.
            return IsNumber(node, 0);
        }

        /// <summary>
        /// True when the expression holds Symbols.NaNName.
        /// </summary>
        public bool IsNaN()
        {
            return node.Contains(Symbols.NaNName);
        }

        /// <summary>
        /// True when the expression holds Symbols.InfinityString.
        /// </summary>
        public bool IsInfinity()
        {
            return node.Contains(Symbols.InfinityString);
        }

        public override string ToString()
        {
            return node.Reconstruct();
        }

        #region Folding

        /// <summary>
        /// Builds a literal node from a double; every number made by folding is written through
        /// Parser.RealToString.
        /// </summary>
        static BaseExpression Number(double value)
        {
            // Adding 0.0 turns -0 into 0.
            return new LiteralExpression(Parser.RealToString(value + 0.0));
        }

        /// <summary>
        /// Only a literal whose TryGetNumber succeeds counts as a number; names, operators and
        /// calls leave value at 0 and return false.
        /// </summary>
        static bool TryNumber(BaseExpression e, out double value)
        {
            LiteralExpression literal = e as LiteralExpression;
            value = 0;
            return literal != null && literal.TryGetNumber(out value);
        }

        static bool IsNumber(BaseExpression e, double value)
        {
            double v;
            // Exact comparison, so the identities apply only to literals equal to the value and
            // 1e-17 is not taken for 0.
            return TryNumber(e, out v) && v == value;
        }

        /// <summary>
        /// Folds two numbers when the result is finite, else gives null.
        /// </summary>
        static BaseExpression Fold(BaseExpression a, BaseExpression b, Func<double, double, double> operation)
        {
            double x, y;
            if (!TryNumber(a, out x) || !TryNumber(b, out y)) return null;
            double result = operation(x, y);
            // NaN and Infinity are never written as literals, so 1/0 and 0/0 give null and the
            // caller builds a division node instead.
            return double.IsNaN(result) || double.IsInfinity(result) ? null : Number(result);
        }

        /// <summary>
        /// True when the expression holds neither Symbols.NaNName nor Symbols.InfinityString.
        /// </summary>
        static bool IsFinite(BaseExpression e)
        {
            return !e.Contains(Symbols.NaNName) && !e.Contains(Symbols.InfinityString);
        }

        static BaseExpression Binary(char sign, BaseExpression a, BaseExpression b)
        {
            return new OperatorExpression(sign, OperatorForm.Binary, a, b);
        }

        /// <summary>
        /// Returns the node only when both sign and form match, so a binary minus is not mistaken
        /// for a prefix one.
        /// </summary>
        static OperatorExpression AsOperator(BaseExpression e, char sign, OperatorForm form)
        {
            OperatorExpression op = e as OperatorExpression;
            return op != null && op.Sign == sign && op.Form == form ? op : null;
        }

        /// <summary>
        /// Equal trees, where the operands of + and * may be swapped.
        /// </summary>
        static bool Same(BaseExpression a, BaseExpression b)
        {
            // Equal text is the quick case. Once the texts differ, only a + or * node is compared,
            // with its operands swapped: x*y matches y*x, and z+(y*x) matches (x*y)+z through the
            // nested swap.
            if (a.Reconstruct() == b.Reconstruct()) return true;
            OperatorExpression x = a as OperatorExpression, y = b as OperatorExpression;
            return x != null && y != null && x.Sign == y.Sign && x.Form == OperatorForm.Binary && y.Form == OperatorForm.Binary
                && (x.Sign == Symbols.AddOperator || x.Sign == Symbols.MultiplyOperator)
                && Same(x.Operands[0], y.Operands[1]) && Same(x.Operands[1], y.Operands[0]);
        }

        /// <summary>
        /// The zero identities come first. Then a + (-u) becomes a - u, and a + (-3) becomes a - 3
        /// when a is not a number. Two numbers fold, so 2 + 3 gives 5; anything else becomes a +
        /// node.
        /// </summary>
        static BaseExpression Add(BaseExpression a, BaseExpression b)
        {
            double x, y;
            OperatorExpression minus = AsOperator(b, Symbols.SubtractOperator, OperatorForm.Prefix);
            if (IsNumber(a, 0)) return b;
            if (IsNumber(b, 0)) return a;
            if (minus != null) return Subtract(a, minus.Operands[0]);
            // Skipped when a is also a number, so 2 + (-3) folds to -1 instead of becoming 2 - 3.
            if (TryNumber(b, out y) && y < 0 && !TryNumber(a, out x)) return Subtract(a, Number(-y));
            return Fold(a, b, (p, q) => p + q) ?? Binary(Symbols.AddOperator, a, b);
        }

        /// <summary>
        /// Mirror of Add: 0 - b negates b, a - a gives 0, a - (-u) and a - (-3) become additions,
        /// numbers fold, and anything else becomes a - node.
        /// </summary>
        static BaseExpression Subtract(BaseExpression a, BaseExpression b)
        {
            double x, y;
            OperatorExpression minus = AsOperator(b, Symbols.SubtractOperator, OperatorForm.Prefix);
            if (IsNumber(b, 0)) return a;
            if (IsNumber(a, 0)) return Negate(b);
            // Uses Same, so x*y - y*x also gives 0. It is skipped when a holds NaN or Infinity,
            // whose difference with itself is not zero.
            if (Same(a, b) && IsFinite(a)) return Number(0);
            if (minus != null) return Add(a, minus.Operands[0]);
            // As in Add, x - (-3) becomes x + 3, while 5 - (-3) falls through to Fold and gives 8.
            if (TryNumber(b, out y) && y < 0 && !TryNumber(a, out x)) return Add(a, Number(-y));
            return Fold(a, b, (p, q) => p - q) ?? Binary(Symbols.SubtractOperator, a, b);
        }

        /// <summary>
        /// Checks a zero factor, then plus or minus one, then a number times a product that starts
        /// with a number, and only then folds or builds a * node.
        /// </summary>
        static BaseExpression Multiply(BaseExpression a, BaseExpression b)
        {
            double x, y;
            // A zero factor wipes out the other factor only when neither side holds NaN or
            // Infinity, so 0*Infinity stays a product.
            if ((IsNumber(a, 0) || IsNumber(b, 0)) && IsFinite(a) && IsFinite(b)) return Number(0);
            if (IsNumber(a, 1)) return b;
            if (IsNumber(b, 1)) return a;
            // Multiplying by -1 goes through Negate, so -1 * (-x) gives x.
            if (IsNumber(a, -1)) return Negate(b);
            if (IsNumber(b, -1)) return Negate(a);
            OperatorExpression product = AsOperator(b, Symbols.MultiplyOperator, OperatorForm.Binary);
            if (product != null && TryNumber(a, out x) && TryNumber(product.Operands[0], out y))
            {
                // A number times a product that starts with a number: 3*(2*x) gives 6*x.
                return Multiply(Number(x * y), product.Operands[1]);
            }
            return Fold(a, b, (p, q) => p * q) ?? Binary(Symbols.MultiplyOperator, a, b);
        }

        /// <summary>
        /// Division by 1 returns a. 0/b gives 0 only when b is not a literal 0 and holds neither
        /// NaN nor Infinity, so 0/0 stays a division; Fold also refuses its NaN. 6/3 folds to 2.
        /// </summary>
        static BaseExpression Divide(BaseExpression a, BaseExpression b)
        {
            if (IsNumber(b, 1)) return a;
            if (IsNumber(a, 0) && !IsNumber(b, 0) && IsFinite(b)) return Number(0);
            return Fold(a, b, (p, q) => p / q) ?? Binary(Symbols.DivideOperator, a, b);
        }

        /// <summary>
        /// x^1 gives x and x^0 gives 1 before any folding, so even 0^0 gives 1. Otherwise 2^3 folds
        /// to 8, while a negative base with a fractional exponent, whose Math.Pow is NaN, stays a ^
        /// node.
        /// </summary>
        static BaseExpression Power(BaseExpression a, BaseExpression b)
        {
            if (IsNumber(b, 1)) return a;
            if (IsNumber(b, 0)) return Number(1);
            return Fold(a, b, Math.Pow) ?? Binary(Symbols.PowerOperator, a, b);
        }

        /// <summary>
        /// --x gives x; a number flips its sign, with Number turning -0 into 0; anything else gets
        /// a prefix minus.
        /// </summary>
        static BaseExpression Negate(BaseExpression a)
        {
            double x;
            OperatorExpression minus = AsOperator(a, Symbols.SubtractOperator, OperatorForm.Prefix);
            if (minus != null) return minus.Operands[0];
            if (TryNumber(a, out x)) return Number(-x);
            return new OperatorExpression(Symbols.SubtractOperator, OperatorForm.Prefix, a);
        }

        /// <summary>
        /// Folds a square root of 0 to the argument itself, Names.Logarithm of 1 to 0, and
        /// Names.Logarithm of the name Symbols.EulerString to 1. Every other call becomes a
        /// one-argument function node with no parameters.
        /// </summary>
        static BaseExpression Call(string name, BaseExpression argument)
        {
            if (name == Names.SquareRoot && IsNumber(argument, 0)) return argument;
            if (name == Names.Logarithm && IsNumber(argument, 1)) return Number(0);
            NameExpression euler = argument as NameExpression;
            if (name == Names.Logarithm && euler != null && euler.Name == Symbols.EulerString) return Number(1);
            return new FunctionExpression(name, new BaseExpression[0], new BaseExpression[] { argument });
        }

        /// <summary>
        /// Rebuilds a parsed tree through the folding operations.
        /// </summary>
        static BaseExpression Simplify(BaseExpression e)
        {
            OperatorExpression op = e as OperatorExpression;
            FunctionExpression function = e as FunctionExpression;
            // A call with no parameters and one argument goes through Call so its identities
            // apply; other calls are rebuilt with simplified parameters and arguments but not
            // folded.
            if (function != null)
            {
                BaseExpression[] arguments = Array.ConvertAll(function.Arguments, Simplify);
                if (function.Parameters.Length == 0 && arguments.Length == 1) return Call(function.Name, arguments[0]);
                return new FunctionExpression(function.Name, Array.ConvertAll(function.Parameters, Simplify), arguments);
            }
            // Literals and names have nothing to fold and are returned as they are.
            if (op == null) return e;
            // Operands are simplified first, so folding runs bottom-up: 2*3+x becomes 6+x.
            BaseExpression[] operands = Array.ConvertAll(op.Operands, Simplify);
            if (op.Form == OperatorForm.Prefix && op.Sign == Symbols.SubtractOperator) return Negate(operands[0]);
            if (op.Form == OperatorForm.Binary)
            {
                switch (op.Sign)
                {
                    case Symbols.AddOperator: return Add(operands[0], operands[1]);
                    case Symbols.SubtractOperator: return Subtract(operands[0], operands[1]);
                    case Symbols.MultiplyOperator: return Multiply(operands[0], operands[1]);
                    case Symbols.DivideOperator: return Divide(operands[0], operands[1]);
                    case Symbols.PowerOperator: return Power(operands[0], operands[1]);
                }
            }
            // Other signs and forms keep their node shape, with simplified operands.
            return new OperatorExpression(op.Sign, op.Form, operands);
        }

        #endregion

        #region Derivative

        /// <summary>
        /// Differentiates a real formula in the variable; other names count as constants.
        /// </summary>
        internal static string Derivative(BaseExpression formula, string variable)
        {
            // Folding first lets the rules below see x*1 as x, and the returned text is already
            // folded.
            return Differentiate(Simplify(formula), variable).Reconstruct();
        }

        static BaseExpression Differentiate(BaseExpression e, string variable)
        {
            // Subtrees free of the variable differentiate to 0, which covers literals and other
            // names as well.
            if (!e.Contains(variable)) return Number(0);
            // A name reached here contains the variable, so its derivative is 1.
            if (e is NameExpression) return Number(1);
            OperatorExpression op = e as OperatorExpression;
            if (op != null && op.Form == OperatorForm.Prefix && op.Sign == Symbols.SubtractOperator)
                return Negate(Differentiate(op.Operands[0], variable));
            if (op != null && op.Form == OperatorForm.Binary)
            {
                BaseExpression u = op.Operands[0], v = op.Operands[1];
                // Constant sides pick shorter rules, so 3*x gives 3 rather than 0*x+3*1.
                bool uConstant = !u.Contains(variable), vConstant = !v.Contains(variable);
                switch (op.Sign)
                {
                    case Symbols.AddOperator:
                        return Add(Differentiate(u, variable), Differentiate(v, variable));
                    case Symbols.SubtractOperator:
                        return Subtract(Differentiate(u, variable), Differentiate(v, variable));
                    case Symbols.MultiplyOperator:
                        if (uConstant) return Multiply(u, Differentiate(v, variable));
                        if (vConstant) return Multiply(Differentiate(u, variable), v);
                        return Add(Multiply(Differentiate(u, variable), v), Multiply(u, Differentiate(v, variable)));
                    case Symbols.DivideOperator:
                        // A constant denominator avoids the quotient rule: x/2 gives 1/2, which
                        // folds to 0.5.
                        if (vConstant) return Divide(Differentiate(u, variable), v);
                        return Divide(Subtract(Multiply(Differentiate(u, variable), v), Multiply(u, Differentiate(v, variable))),
                            Power(v, Number(2)));
                    case Symbols.PowerOperator:
                        // (u^v)' = v*u^(v-1)*u' for a constant exponent, u^v*ln(u)*v' for a constant
                        // base, else u^v*(v'*ln(u) + v*u'/u).
                        if (vConstant) return Multiply(Multiply(v, Power(u, Subtract(v, Number(1)))), Differentiate(u, variable));
                        if (uConstant) return Multiply(Multiply(e, Call(Names.Logarithm, u)), Differentiate(v, variable));
                        return Multiply(e, Add(Multiply(Differentiate(v, variable), Call(Names.Logarithm, u)),
                            Divide(Multiply(v, Differentiate(u, variable)), u)));
                }
            }
            FunctionExpression function = e as FunctionExpression;
            // Only one-argument functions whose parameters are free of the variable use the chain
            // rule f'(u)*u'.
            if (function != null && function.Arguments.Length == 1 && !Array.Exists(function.Parameters, p => p.Contains(variable)))
            {
                BaseExpression outer = OuterDerivative(function);
                if (outer != null) return Multiply(outer, Differentiate(function.Arguments[0], variable));
            }
            // Reached for other operators and for functions with no known outer derivative; the
            // message names the variable and the subtree that failed.
            throw new WrongArgumentException("Cannot differentiate.", variable, e.Reconstruct());
        }

        /// <summary>
        /// Derivative of a function of one argument u with respect to u, null when unknown.
        /// </summary>
        static BaseExpression OuterDerivative(FunctionExpression function)
        {
            BaseExpression u = function.Arguments[0];
            // Built before the switch for the cases that need them; square is u^2, folded when u
            // is a number.
            BaseExpression one = Number(1), square = Power(u, Number(2));
            // Functions without parameters match by name alone, and those with one parameter by
            // name plus Elements.ParameterBrackets. Two or more parameters give a null key and
            // fall to default.
            switch (function.Parameters.Length == 0 ? function.Name : function.Parameters.Length == 1 ? function.Name + Elements.ParameterBrackets : null)
            {
                case Names.Sine: return Call(Names.Cosine, u);
                case Names.Cosine: return Negate(Call(Names.Sine, u));
                case Names.Tangent: return Divide(one, Power(Call(Names.Cosine, u), Number(2)));
                case Names.Arcsine: return Divide(one, Call(Names.SquareRoot, Subtract(one, square)));
                case Names.Arccosine: return Negate(Divide(one, Call(Names.SquareRoot, Subtract(one, square))));
                case Names.Arctangent: return Divide(one, Add(one, square));
                case Names.HyperbolicSine: return Call(Names.HyperbolicCosine, u);
                case Names.HyperbolicCosine: return Call(Names.HyperbolicSine, u);
                case Names.HyperbolicTangent: return Divide(one, Power(Call(Names.HyperbolicCosine, u), Number(2)));
                case Names.HyperbolicArcsine: return Divide(one, Call(Names.SquareRoot, Add(square, one)));
                case Names.HyperbolicArccosine: return Divide(one, Call(Names.SquareRoot, Subtract(square, one)));
                case Names.HyperbolicArctangent: return Divide(one, Subtract(one, square));
                // The derivative of the exponent function is the function itself.
                case Names.Exponent: return function;
                case Names.Logarithm: return Divide(one, u);
                // The square root's derivative is 1/(2*sqrt(u)), reusing the function node.
                case Names.SquareRoot: return Divide(one, Multiply(Number(2), function));
                // With p the parameter, the p-th root of u has derivative root/(p*u), reusing the
                // function node.
                case Names.Root + Elements.ParameterBrackets: return Divide(function, Multiply(function.Parameters[0], u));
                default: return null;
            }
        }

        #endregion
    }
}
