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

        public const char OrOperator = '∨';
        public const char AndOperator = '∧';
        public const char LessOperator = '<';
        public const char GreaterOperator = '>';
        public const char LessorequalOperator = '≤';
        public const char GreaterorequalOperator = '≥';
        public const char IdenticallyOperator = '≡';
        public const char NotequalOperator = '≠';
        public const char ApproximatelyOperator = '≈';
        public const char AddOperator = '+';
        /// <summary>
        /// Sign of the binary subtraction and of the unary minus.
        /// </summary>
        public const char SubtractOperator = '-';
        public const char MultiplyOperator = '*';
        public const char DivideOperator = '/';
        public const char CrossOperator = '×';
        public const char DotOperator = '·';
        public const char PowerOperator = '^';
        public const char NotOperator = '¬';
        public const char SquareRootOperator = '√';
        public const char DeltaOperator = 'Δ';
        public const char SumOperator = '∑';
        public const char ProductOperator = '∏';
        public const char NumberOperator = '#';
        public const char TildeOperator = '~';
        public const char ApostropheOperator = '\'';
        public const char AccentOperator = '`';
        public const char AbsoluteOperator = '|';
        public const char NormOperator = '‖';

        #endregion
    }

    /// <summary>
    /// Names of the functions shared by several function classes.
    /// </summary>
    public static class Names
    {
        public const string Sine = "sin";
        public const string Cosine = "cos";
        public const string Tangent = "tan";
        public const string Arcsine = "arcsin";
        public const string Arccosine = "arccos";
        public const string Arctangent = "arctan";
        public const string HyperbolicSine = "sinh";
        public const string HyperbolicCosine = "cosh";
        public const string HyperbolicTangent = "tanh";
        public const string HyperbolicArcsine = "arcsinh";
        public const string HyperbolicArccosine = "arccosh";
        public const string HyperbolicArctangent = "arctanh";
        public const string Exponent = "exp";
        /// <summary>
        /// The natural logarithm, which the derivative of a power needs.
        /// </summary>
        public const string Logarithm = "ln";
        public const string SquareRoot = "sqrt";
        /// <summary>
        /// Root of degree p: root{p}(x).
        /// </summary>
        public const string Root = "root";
        /// <summary>
        /// Power with exponent p: pow{p}(x).
        /// </summary>
        public const string Power = "pow";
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
        public static readonly Type RealType = typeof(double);
        public static readonly Type BooleanType = typeof(bool);
        public static readonly Type RealArrayType = typeof(double[]);
        public static readonly Type RealMatrixType = typeof(double[,]);
        public static readonly Type BooleanArrayType = typeof(bool[]);
        public static readonly Type BooleanMatrixType = typeof(bool[,]);
    }
}
