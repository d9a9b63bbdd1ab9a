// Replacement for the math library that the code calls (see README.md): the real vector Vector.
using System;

namespace Mathematics.LA
{
    /// <summary>
    /// Real vector wrapping a double[]. Every operation returns a new vector with a new array.
    /// </summary>
    public class Vector
    {
        private readonly double[] _data;

        /// <summary>
        /// Wraps the given array (it is stored, not copied).
        /// </summary>
        /// <param name="data">The values.</param>
        public Vector(double[] data)
        {
            _data = data;
        }

        /// <summary>
        /// Creates a vector of the given length with every element set to fill.
        /// </summary>
        /// <param name="length">Number of elements (0 allowed).</param>
        /// <param name="fill">Value of every element.</param>
        public Vector(int length, double fill)
        {
            _data = new double[length];

            for (int i = 0; i < length; i++)
            {
                _data[i] = fill;
            }
        }

        /// <summary>
        /// The stored array.
        /// </summary>
        public double[] Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Number of elements.
        /// </summary>
        internal int Length
        {
            get { return _data.Length; }
        }

        /// <summary>
        /// Element access used inside the library.
        /// </summary>
        internal double this[int i]
        {
            get { return _data[i]; }
        }

        /// <summary>
        /// Applies f to each element.
        /// </summary>
        /// <param name="a">The vector.</param>
        /// <param name="f">Element function.</param>
        /// <returns>The vector of f(a[i]).</returns>
        public static Vector Func(Vector a, Func<double, double> f)
        {
            return Map(a, f);
        }

        /// <summary>
        /// Applies f to the pairs of elements with the same index.
        /// </summary>
        /// <param name="a">Supplies the first argument of f.</param>
        /// <param name="b">Supplies the second argument of f.</param>
        /// <param name="f">Element function.</param>
        /// <returns>The vector of f(a[i], b[i]).</returns>
        public static Vector Func(Vector a, Vector b, Func<double, double, double> f)
        {
            return Zip(a, b, f);
        }

        /// <summary>
        /// Smallest element (NaN if any element is NaN).
        /// </summary>
        /// <returns>The minimum.</returns>
        public double Min()
        {
            if (_data.Length == 0)
            {
                throw new InvalidOperationException("The vector is empty.");
            }

            double m = _data[0];

            for (int i = 1; i < _data.Length; i++)
            {
                m = Math.Min(m, _data[i]);
            }

            return m;
        }

        /// <summary>
        /// Largest element (NaN if any element is NaN).
        /// </summary>
        /// <returns>The maximum.</returns>
        public double Max()
        {
            if (_data.Length == 0)
            {
                throw new InvalidOperationException("The vector is empty.");
            }

            double m = _data[0];

            for (int i = 1; i < _data.Length; i++)
            {
                m = Math.Max(m, _data[i]);
            }

            return m;
        }

        /// <summary>
        /// Euclidean norm.
        /// </summary>
        /// <returns>The square root of the sum of squares.</returns>
        public double Norm()
        {
            double s = 0.0;

            for (int i = 0; i < _data.Length; i++)
            {
                s += _data[i] * _data[i];
            }

            return Math.Sqrt(s);
        }

        /// <summary>
        /// Sum of the elements (0 for an empty vector).
        /// </summary>
        /// <returns>The sum.</returns>
        public double Sum()
        {
            double s = 0.0;

            for (int i = 0; i < _data.Length; i++)
            {
                s += _data[i];
            }

            return s;
        }

        /// <summary>
        /// Product of the elements (1 for an empty vector).
        /// </summary>
        /// <returns>The product.</returns>
        public double Product()
        {
            double p = 1.0;

            for (int i = 0; i < _data.Length; i++)
            {
                p *= _data[i];
            }

            return p;
        }

        /// <summary>
        /// Consecutive differences a[i+1] - a[i]; length n - 1, empty for n &lt;= 1.
        /// </summary>
        /// <returns>The vector of differences.</returns>
        public Vector Difference()
        {
            int n = Math.Max(0, _data.Length - 1);
            double[] r = new double[n];

            for (int i = 0; i < n; i++)
            {
                r[i] = _data[i + 1] - _data[i];
            }

            return new Vector(r);
        }

        /// <summary>
        /// Element-wise division a[i] / b[i].
        /// </summary>
        /// <param name="a">Dividend.</param>
        /// <param name="b">Divisor.</param>
        /// <returns>The quotients.</returns>
        public static Vector Division(Vector a, Vector b)
        {
            return Zip(a, b, (x, y) => x / y);
        }

        /// <summary>
        /// Element-wise multiplication a[i] * b[i].
        /// </summary>
        /// <param name="a">First factor.</param>
        /// <param name="b">Second factor.</param>
        /// <returns>The products.</returns>
        public static Vector Multiplication(Vector a, Vector b)
        {
            return Zip(a, b, (x, y) => x * y);
        }

        /// <summary>
        /// Element-wise power a[i] ^ b[i].
        /// </summary>
        /// <param name="a">Bases.</param>
        /// <param name="b">Exponents.</param>
        /// <returns>The powers.</returns>
        public static Vector Power(Vector a, Vector b)
        {
            return Zip(a, b, Math.Pow);
        }

        /// <summary>
        /// Raises each element to the power p.
        /// </summary>
        /// <param name="a">Bases.</param>
        /// <param name="p">Exponent.</param>
        /// <returns>The powers.</returns>
        public static Vector Power(Vector a, double p)
        {
            return Map(a, x => Math.Pow(x, p));
        }

        /// <summary>
        /// Raises x to the power of each element.
        /// </summary>
        /// <param name="x">Base.</param>
        /// <param name="a">Exponents.</param>
        /// <returns>The powers.</returns>
        public static Vector Power(double x, Vector a)
        {
            return Map(a, p => Math.Pow(x, p));
        }

        /// <summary>
        /// Element-wise square root (negative elements give NaN).
        /// </summary>
        /// <param name="a">The vector.</param>
        /// <returns>The square roots.</returns>
        public static Vector Sqrt(Vector a)
        {
            return Map(a, Math.Sqrt);
        }

        /// <summary>
        /// Adds x to every element.
        /// </summary>
        public static Vector operator +(Vector a, double x)
        {
            return Map(a, v => v + x);
        }

        /// <summary>
        /// Adds x to every element.
        /// </summary>
        public static Vector operator +(double x, Vector a)
        {
            return Map(a, v => x + v);
        }

        /// <summary>
        /// Subtracts x from every element.
        /// </summary>
        public static Vector operator -(Vector a, double x)
        {
            return Map(a, v => v - x);
        }

        /// <summary>
        /// Subtracts every element from x.
        /// </summary>
        public static Vector operator -(double x, Vector a)
        {
            return Map(a, v => x - v);
        }

        /// <summary>
        /// Multiplies every element by x.
        /// </summary>
        public static Vector operator *(Vector a, double x)
        {
            return Map(a, v => v * x);
        }

        /// <summary>
        /// Multiplies every element by x.
        /// </summary>
        public static Vector operator *(double x, Vector a)
        {
            return Map(a, v => x * v);
        }

        /// <summary>
        /// Divides every element by x.
        /// </summary>
        public static Vector operator /(Vector a, double x)
        {
            return Map(a, v => v / x);
        }

        /// <summary>
        /// Divides x by every element.
        /// </summary>
        public static Vector operator /(double x, Vector a)
        {
            return Map(a, v => x / v);
        }

        /// <summary>
        /// Element-wise sum.
        /// </summary>
        public static Vector operator +(Vector a, Vector b)
        {
            return Zip(a, b, (x, y) => x + y);
        }

        /// <summary>
        /// Element-wise difference.
        /// </summary>
        public static Vector operator -(Vector a, Vector b)
        {
            return Zip(a, b, (x, y) => x - y);
        }

        /// <summary>
        /// Negation.
        /// </summary>
        public static Vector operator -(Vector a)
        {
            return Map(a, v => -v);
        }

        /// <summary>
        /// Dot product.
        /// </summary>
        public static double operator *(Vector a, Vector b)
        {
            CheckSameLength(a, b);
            double s = 0.0;

            for (int i = 0; i < a.Length; i++)
            {
                s += a._data[i] * b._data[i];
            }

            return s;
        }

        internal static void CheckSameLength(Vector a, Vector b)
        {
            if (a.Length != b.Length)
            {
                throw new ArgumentException("Vector lengths differ.");
            }
        }

        private static Vector Map(Vector a, Func<double, double> f)
        {
            double[] r = new double[a.Length];

            for (int i = 0; i < r.Length; i++)
            {
                r[i] = f(a._data[i]);
            }

            return new Vector(r);
        }

        private static Vector Zip(Vector a, Vector b, Func<double, double, double> f)
        {
            CheckSameLength(a, b);
            double[] r = new double[a.Length];

            for (int i = 0; i < r.Length; i++)
            {
                r[i] = f(a._data[i], b._data[i]);
            }

            return new Vector(r);
        }
    }
}
