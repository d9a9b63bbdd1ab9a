using System;

namespace Analytics
{
    /// <summary>
    /// Texts and signs of the formula language.
    /// </summary>
    public static class Symbols
    {
        /// <summary>
        /// Text of zero.
        /// </summary>
        public const string ZeroString = "0";
        /// <summary>
        /// Text of one.
        /// </summary>
        public const string UnitString = "1";
        /// <summary>
        /// Text of an unknown (not a number) value.
        /// </summary>
        public const string NaNName = "NaN";
        /// <summary>
        /// Text of an infinite value.
        /// </summary>
        public const string InfinityString = "Infinity";
        /// <summary>
        /// Text of a null value.
        /// </summary>
        public const string NullValue = "null";
        /// <summary>
        /// Name of the Euler number e.
        /// </summary>
        public const string EulerString = "e";
        /// <summary>
        /// Name of the number Pi.
        /// </summary>
        public const string PiName = "Pi";
        /// <summary>
        /// Text of the true value.
        /// </summary>
        public const string TrueString = "true";
        /// <summary>
        /// Text of the false value.
        /// </summary>
        public const string FalseString = "false";

        #region Operator signs

        /// <summary>
        /// Sign of the or operator.
        /// </summary>
        public const char OrOperator = '∨';
        /// <summary>
        /// Sign of the and operator.
        /// </summary>
        public const char AndOperator = '∧';
        /// <summary>
        /// Sign of the less operator.
        /// </summary>
        public const char LessOperator = '<';
        /// <summary>
        /// Sign of the greater operator.
        /// </summary>
        public const char GreaterOperator = '>';
        /// <summary>
        /// Sign of the less or equal operator.
        /// </summary>
        public const char LessorequalOperator = '≤';
        /// <summary>
        /// Sign of the greater or equal operator.
        /// </summary>
        public const char GreaterorequalOperator = '≥';
        /// <summary>
        /// Sign of the identically operator.
        /// </summary>
        public const char IdenticallyOperator = '≡';
        /// <summary>
        /// Sign of the not equal operator.
        /// </summary>
        public const char NotequalOperator = '≠';
        /// <summary>
        /// Sign of the approximately operator.
        /// </summary>
        public const char ApproximatelyOperator = '≈';
        /// <summary>
        /// Sign of the add operator.
        /// </summary>
        public const char AddOperator = '+';
        /// <summary>
        /// Sign of the binary subtraction and of the unary minus.
        /// </summary>
        public const char SubtractOperator = '-';
        /// <summary>
        /// Sign of the multiply operator.
        /// </summary>
        public const char MultiplyOperator = '*';
        /// <summary>
        /// Sign of the divide operator.
        /// </summary>
        public const char DivideOperator = '/';
        /// <summary>
        /// Sign of the cross operator.
        /// </summary>
        public const char CrossOperator = '×';
        /// <summary>
        /// Sign of the dot operator.
        /// </summary>
        public const char DotOperator = '·';
        /// <summary>
        /// Sign of the power operator.
        /// </summary>
        public const char PowerOperator = '^';
        /// <summary>
        /// Sign of the not operator.
        /// </summary>
        public const char NotOperator = '¬';
        /// <summary>
        /// Sign of the square root operator.
        /// </summary>
        public const char SquareRootOperator = '√';
        /// <summary>
        /// Sign of the delta operator.
        /// </summary>
        public const char DeltaOperator = 'Δ';
        /// <summary>
        /// Sign of the sum operator.
        /// </summary>
        public const char SumOperator = '∑';
        /// <summary>
        /// Sign of the product operator.
        /// </summary>
        public const char ProductOperator = '∏';
        /// <summary>
        /// Sign of the number operator.
        /// </summary>
        public const char NumberOperator = '#';
        /// <summary>
        /// Sign of the tilde operator.
        /// </summary>
        public const char TildeOperator = '~';
        /// <summary>
        /// Sign of the apostrophe operator.
        /// </summary>
        public const char ApostropheOperator = '\'';
        /// <summary>
        /// Sign of the accent operator.
        /// </summary>
        public const char AccentOperator = '`';
        /// <summary>
        /// Sign of the absolute operator.
        /// </summary>
        public const char AbsoluteOperator = '|';
        /// <summary>
        /// Sign of the norm operator.
        /// </summary>
        public const char NormOperator = '‖';

        #endregion
    }

    /// <summary>
    /// Names of the functions shared by several function classes.
    /// </summary>
    public static class Names
    {
        /// <summary>
        /// Name of the sine function.
        /// </summary>
        public const string Sine = "sin";
        /// <summary>
        /// Name of the cosine function.
        /// </summary>
        public const string Cosine = "cos";
        /// <summary>
        /// Name of the tangent function.
        /// </summary>
        public const string Tangent = "tan";
        /// <summary>
        /// Name of the arcsine function.
        /// </summary>
        public const string Arcsine = "arcsin";
        /// <summary>
        /// Name of the arccosine function.
        /// </summary>
        public const string Arccosine = "arccos";
        /// <summary>
        /// Name of the arctangent function.
        /// </summary>
        public const string Arctangent = "arctan";
        /// <summary>
        /// Name of the hyperbolic sine function.
        /// </summary>
        public const string HyperbolicSine = "sinh";
        /// <summary>
        /// Name of the hyperbolic cosine function.
        /// </summary>
        public const string HyperbolicCosine = "cosh";
        /// <summary>
        /// Name of the hyperbolic tangent function.
        /// </summary>
        public const string HyperbolicTangent = "tanh";
        /// <summary>
        /// Name of the hyperbolic arcsine function.
        /// </summary>
        public const string HyperbolicArcsine = "arcsinh";
        /// <summary>
        /// Name of the hyperbolic arccosine function.
        /// </summary>
        public const string HyperbolicArccosine = "arccosh";
        /// <summary>
        /// Name of the hyperbolic arctangent function.
        /// </summary>
        public const string HyperbolicArctangent = "arctanh";
        /// <summary>
        /// Name of the exponent function.
        /// </summary>
        public const string Exponent = "exp";
        /// <summary>
        /// The natural logarithm, which the derivative of a power needs.
        /// </summary>
        public const string Logarithm = "ln";
        /// <summary>
        /// Name of the square root function.
        /// </summary>
        public const string SquareRoot = "sqrt";
        /// <summary>
        /// Root of degree p: root{p}(x).
        /// </summary>
        public const string Root = "root";
        /// <summary>
        /// Power with exponent p: pow{p}(x).
        /// </summary>
        public const string Power = "pow";
        /// <summary>
        /// Name of the determinant function.
        /// </summary>
        public const string Determinant = "Determinant";
        /// <summary>
        /// The conditional function if(condition, a, b).
        /// </summary>
        public const string If = "if";
    }

    /// <summary>
    /// Types of the values that formulas take and give.
    /// </summary>
    public static class Types
    {
        /// <summary>
        /// System.Type representing a real number.
        /// </summary>
        public static readonly Type RealType = typeof(double);
        /// <summary>
        /// System.Type representing a boolean.
        /// </summary>
        public static readonly Type BooleanType = typeof(bool);
        /// <summary>
        /// System.Type representing a real array.
        /// </summary>
        public static readonly Type RealArrayType = typeof(double[]);
        /// <summary>
        /// System.Type representing a real matrix.
        /// </summary>
        public static readonly Type RealMatrixType = typeof(double[,]);
        /// <summary>
        /// System.Type representing a boolean array.
        /// </summary>
        public static readonly Type BooleanArrayType = typeof(bool[]);
        /// <summary>
        /// System.Type representing a boolean matrix.
        /// </summary>
        public static readonly Type BooleanMatrixType = typeof(bool[,]);
    }
}
