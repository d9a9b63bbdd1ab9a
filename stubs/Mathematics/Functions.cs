// Replacement for the math library that the code calls (see README.md): Functions and the enums ValueType, Indexing, Evenness.
using System;

namespace Mathematics
{
    /// <summary>
    /// Scalar special functions used as element functions by the array and matrix wrappers.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// Inverse hyperbolic sine.
        /// </summary>
        /// <param name="x">Argument.</param>
        /// <returns>asinh(x).</returns>
        public static double Arcsinh(double x)
        {
            return Math.Asinh(x);
        }

        /// <summary>
        /// Inverse hyperbolic cosine. Arguments below 1 give NaN.
        /// </summary>
        /// <param name="x">Argument.</param>
        /// <returns>acosh(x).</returns>
        public static double Arccosh(double x)
        {
            return Math.Acosh(x);
        }

        /// <summary>
        /// Inverse hyperbolic tangent. Arguments outside [-1, 1] give NaN, -1 and 1 give infinities.
        /// </summary>
        /// <param name="x">Argument.</param>
        /// <returns>atanh(x).</returns>
        public static double Arctanh(double x)
        {
            return Math.Atanh(x);
        }

        /// <summary>
        /// Real n-th root of x. n = 0 gives NaN; a negative x has a real root only for odd n,
        /// otherwise NaN.
        /// </summary>
        /// <param name="x">Radicand.</param>
        /// <param name="n">Degree of the root.</param>
        /// <returns>The real n-th root of x, or NaN.</returns>
        public static double Root(double x, int n)
        {
            if (n == 0)
            {
                return double.NaN;
            }

            if (x < 0.0)
            {
                if (n % 2 != 0)
                {
                    return -Root(-x, n);
                }

                return double.NaN;
            }

            return Math.Pow(x, 1.0 / n);
        }
    }

    /// <summary>
    /// Kind of value a basis works with.
    /// </summary>
    public enum ValueType
    {
        /// <summary>
        /// A single real number.
        /// </summary>
        Scalar,

        /// <summary>
        /// A vector of real numbers.
        /// </summary>
        Vector
    }

    /// <summary>
    /// How a term index i maps to an exponent index.
    /// </summary>
    public enum Indexing
    {
        /// <summary>
        /// The exponent index equals i.
        /// </summary>
        Linear,

        /// <summary>
        /// The exponent index is -i.
        /// </summary>
        Negative,

        /// <summary>
        /// Alternating signs: i = 1, 2, 3, 4 give 1, -1, 2, -2.
        /// </summary>
        Mixed
    }

    /// <summary>
    /// Parity of the terms of a trigonometric series.
    /// </summary>
    public enum Evenness
    {
        /// <summary>
        /// Sine terms only.
        /// </summary>
        Even,

        /// <summary>
        /// Cosine terms only.
        /// </summary>
        Odd,

        /// <summary>
        /// Sine and cosine terms alternate.
        /// </summary>
        Mixed
    }
}
