// Replacement for the math library that the code calls (see README.md): the boolean vector BVector and matrix BMatrix.
using System;

namespace Mathematics.LA
{
    /// <summary>
    /// Boolean vector wrapping a bool[]. In arithmetic, true counts as 1 and false as 0.
    /// </summary>
    public class BVector
    {
        private readonly bool[] _data;

        /// <summary>
        /// Wraps the given array (it is stored, not copied).
        /// </summary>
        /// <param name="data">The values.</param>
        public BVector(bool[] data)
        {
            _data = data;
        }

        /// <summary>
        /// Creates a vector of the given length with every element set to fill.
        /// </summary>
        /// <param name="length">Number of elements (0 allowed).</param>
        /// <param name="fill">Value of every element.</param>
        public BVector(int length, bool fill)
        {
            _data = new bool[length];

            for (int i = 0; i < length; i++)
            {
                _data[i] = fill;
            }
        }

        /// <summary>
        /// The stored array.
        /// </summary>
        public bool[] Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Number of elements equal to value.
        /// </summary>
        /// <param name="value">The value to count.</param>
        /// <returns>The count.</returns>
        public int Count(bool value)
        {
            int n = 0;

            foreach (bool b in _data)
            {
                if (b == value)
                {
                    n++;
                }
            }

            return n;
        }

        /// <summary>
        /// Logical negation of every element.
        /// </summary>
        public static BVector operator !(BVector a)
        {
            bool[] r = new bool[a._data.Length];

            for (int i = 0; i < r.Length; i++)
            {
                r[i] = !a._data[i];
            }

            return new BVector(r);
        }

        /// <summary>
        /// Element-wise logical and.
        /// </summary>
        public static BVector operator &(BVector a, BVector b)
        {
            return Zip(a, b, (x, y) => x & y);
        }

        /// <summary>
        /// Logical and of every element with x.
        /// </summary>
        public static BVector operator &(BVector a, bool x)
        {
            return Zip(a, new BVector(a._data.Length, x), (p, q) => p & q);
        }

        /// <summary>
        /// Logical and of x with every element.
        /// </summary>
        public static BVector operator &(bool x, BVector a)
        {
            return Zip(new BVector(a._data.Length, x), a, (p, q) => p & q);
        }

        /// <summary>
        /// Element-wise logical or.
        /// </summary>
        public static BVector operator |(BVector a, BVector b)
        {
            return Zip(a, b, (x, y) => x | y);
        }

        /// <summary>
        /// Logical or of every element with x.
        /// </summary>
        public static BVector operator |(BVector a, bool x)
        {
            return Zip(a, new BVector(a._data.Length, x), (p, q) => p | q);
        }

        /// <summary>
        /// Logical or of x with every element.
        /// </summary>
        public static BVector operator |(bool x, BVector a)
        {
            return Zip(new BVector(a._data.Length, x), a, (p, q) => p | q);
        }

        /// <summary>
        /// Element-wise product with the booleans as 0/1.
        /// </summary>
        public static Vector operator *(Vector v, BVector a)
        {
            return Vector.Multiplication(v, ToVector(a));
        }

        /// <summary>
        /// Element-wise product with the booleans as 0/1.
        /// </summary>
        public static Vector operator *(BVector a, Vector v)
        {
            return Vector.Multiplication(ToVector(a), v);
        }

        /// <summary>
        /// Scales the booleans (as 0/1) by x.
        /// </summary>
        public static Vector operator *(double x, BVector a)
        {
            return x * ToVector(a);
        }

        /// <summary>
        /// Scales the booleans (as 0/1) by x.
        /// </summary>
        public static Vector operator *(BVector a, double x)
        {
            return ToVector(a) * x;
        }

        /// <summary>
        /// Mask of a[i] &gt; b[i].
        /// </summary>
        public static BVector GreaterThan(Vector a, Vector b)
        {
            return Compare(a, b, (x, y) => x > y);
        }

        /// <summary>
        /// Mask of a[i] &gt; x.
        /// </summary>
        public static BVector GreaterThan(Vector a, double x)
        {
            return Compare(a, x, (p, q) => p > q);
        }

        /// <summary>
        /// Mask of x &gt; a[i].
        /// </summary>
        public static BVector GreaterThan(double x, Vector a)
        {
            return Compare(x, a, (p, q) => p > q);
        }

        /// <summary>
        /// Mask of a[i] &gt;= b[i].
        /// </summary>
        public static BVector GreaterThanOrEqual(Vector a, Vector b)
        {
            return Compare(a, b, (x, y) => x >= y);
        }

        /// <summary>
        /// Mask of a[i] &gt;= x.
        /// </summary>
        public static BVector GreaterThanOrEqual(Vector a, double x)
        {
            return Compare(a, x, (p, q) => p >= q);
        }

        /// <summary>
        /// Mask of x &gt;= a[i].
        /// </summary>
        public static BVector GreaterThanOrEqual(double x, Vector a)
        {
            return Compare(x, a, (p, q) => p >= q);
        }

        /// <summary>
        /// Mask of a[i] &lt; b[i].
        /// </summary>
        public static BVector LessThan(Vector a, Vector b)
        {
            return Compare(a, b, (x, y) => x < y);
        }

        /// <summary>
        /// Mask of a[i] &lt; x.
        /// </summary>
        public static BVector LessThan(Vector a, double x)
        {
            return Compare(a, x, (p, q) => p < q);
        }

        /// <summary>
        /// Mask of x &lt; a[i].
        /// </summary>
        public static BVector LessThan(double x, Vector a)
        {
            return Compare(x, a, (p, q) => p < q);
        }

        /// <summary>
        /// Mask of a[i] &lt;= b[i].
        /// </summary>
        public static BVector LessThanOrEqual(Vector a, Vector b)
        {
            return Compare(a, b, (x, y) => x <= y);
        }

        /// <summary>
        /// Mask of a[i] &lt;= x.
        /// </summary>
        public static BVector LessThanOrEqual(Vector a, double x)
        {
            return Compare(a, x, (p, q) => p <= q);
        }

        /// <summary>
        /// Mask of x &lt;= a[i].
        /// </summary>
        public static BVector LessThanOrEqual(double x, Vector a)
        {
            return Compare(x, a, (p, q) => p <= q);
        }

        /// <summary>
        /// Mask of a[i] == b[i] (NaN never equals NaN).
        /// </summary>
        public static BVector Equal(Vector a, Vector b)
        {
            return Compare(a, b, (x, y) => x == y);
        }

        /// <summary>
        /// Mask of a[i] == x.
        /// </summary>
        public static BVector Equal(Vector a, double x)
        {
            return Compare(a, x, (p, q) => p == q);
        }

        /// <summary>
        /// Mask of x == a[i].
        /// </summary>
        public static BVector Equal(double x, Vector a)
        {
            return Compare(x, a, (p, q) => p == q);
        }

        /// <summary>
        /// Mask of approximate equality: |a - b| &lt;= 1e-10 * max(1, |a|, |b|).
        /// </summary>
        public static BVector ApproxEqual(Vector a, Vector b)
        {
            return Compare(a, b, IsApproxEqual);
        }

        /// <summary>
        /// Mask of approximate equality of a[i] and x.
        /// </summary>
        public static BVector ApproxEqual(Vector a, double x)
        {
            return Compare(a, x, IsApproxEqual);
        }

        /// <summary>
        /// Mask of approximate equality of x and a[i].
        /// </summary>
        public static BVector ApproxEqual(double x, Vector a)
        {
            return Compare(x, a, IsApproxEqual);
        }

        /// <summary>
        /// Mask of a[i] != b[i].
        /// </summary>
        public static BVector NotEqual(Vector a, Vector b)
        {
            return Compare(a, b, (x, y) => x != y);
        }

        /// <summary>
        /// Mask of a[i] != x.
        /// </summary>
        public static BVector NotEqual(Vector a, double x)
        {
            return Compare(a, x, (p, q) => p != q);
        }

        /// <summary>
        /// Mask of x != a[i].
        /// </summary>
        public static BVector NotEqual(double x, Vector a)
        {
            return Compare(x, a, (p, q) => p != q);
        }

        /// <summary>
        /// Approximate equality of two reals, shared with BMatrix.
        /// </summary>
        internal static bool IsApproxEqual(double a, double b)
        {
            return Math.Abs(a - b) <= 1e-10 * Math.Max(1.0, Math.Max(Math.Abs(a), Math.Abs(b)));
        }

        private static Vector ToVector(BVector a)
        {
            double[] r = new double[a._data.Length];

            for (int i = 0; i < r.Length; i++)
            {
                r[i] = a._data[i] ? 1.0 : 0.0;
            }

            return new Vector(r);
        }

        private static BVector Zip(BVector a, BVector b, Func<bool, bool, bool> f)
        {
            if (a._data.Length != b._data.Length)
            {
                throw new ArgumentException("Vector lengths differ.");
            }

            bool[] r = new bool[a._data.Length];

            for (int i = 0; i < r.Length; i++)
            {
                r[i] = f(a._data[i], b._data[i]);
            }

            return new BVector(r);
        }

        private static BVector Compare(Vector a, Vector b, Func<double, double, bool> f)
        {
            Vector.CheckSameLength(a, b);
            bool[] r = new bool[a.Length];

            for (int i = 0; i < r.Length; i++)
            {
                r[i] = f(a[i], b[i]);
            }

            return new BVector(r);
        }

        private static BVector Compare(Vector a, double x, Func<double, double, bool> f)
        {
            return Compare(a, new Vector(a.Length, x), f);
        }

        private static BVector Compare(double x, Vector a, Func<double, double, bool> f)
        {
            return Compare(new Vector(a.Length, x), a, f);
        }
    }

    /// <summary>
    /// Boolean matrix wrapping a bool[,]. Indexes are 0-based. In arithmetic, true counts as 1 and
    /// false as 0.
    /// </summary>
    public class BMatrix
    {
        private readonly bool[,] _data;

        /// <summary>
        /// Wraps the given array (it is stored, not copied).
        /// </summary>
        /// <param name="data">The entries.</param>
        public BMatrix(bool[,] data)
        {
            _data = data;
        }

        /// <summary>
        /// Creates a rows x columns matrix with every entry set to fill.
        /// </summary>
        /// <param name="rows">Number of rows (0 allowed).</param>
        /// <param name="columns">Number of columns (0 allowed).</param>
        /// <param name="fill">Value of every entry.</param>
        public BMatrix(int rows, int columns, bool fill)
        {
            _data = new bool[rows, columns];

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    _data[i, j] = fill;
                }
            }
        }

        /// <summary>
        /// The stored array.
        /// </summary>
        public bool[,] Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Number of rows.
        /// </summary>
        public int RowCount
        {
            get { return _data.GetLength(0); }
        }

        /// <summary>
        /// Number of columns.
        /// </summary>
        public int ColumnCount
        {
            get { return _data.GetLength(1); }
        }

        /// <summary>
        /// Row i (0-based).
        /// </summary>
        /// <param name="i">Row index.</param>
        /// <returns>The row as a boolean vector.</returns>
        public BVector GetRow(int i)
        {
            bool[] r = new bool[ColumnCount];

            for (int j = 0; j < r.Length; j++)
            {
                r[j] = _data[i, j];
            }

            return new BVector(r);
        }

        /// <summary>
        /// Column j (0-based).
        /// </summary>
        /// <param name="j">Column index.</param>
        /// <returns>The column as a boolean vector.</returns>
        public BVector GetColumn(int j)
        {
            bool[] c = new bool[RowCount];

            for (int i = 0; i < c.Length; i++)
            {
                c[i] = _data[i, j];
            }

            return new BVector(c);
        }

        /// <summary>
        /// Logical negation of every entry.
        /// </summary>
        public static BMatrix operator !(BMatrix a)
        {
            return Zip(a, a, (x, y) => !x);
        }

        /// <summary>
        /// Element-wise logical and.
        /// </summary>
        public static BMatrix operator &(BMatrix a, BMatrix b)
        {
            return Zip(a, b, (x, y) => x & y);
        }

        /// <summary>
        /// Logical and of every entry with x.
        /// </summary>
        public static BMatrix operator &(BMatrix a, bool x)
        {
            return Zip(a, a, (p, q) => p & x);
        }

        /// <summary>
        /// Logical and of x with every entry.
        /// </summary>
        public static BMatrix operator &(bool x, BMatrix a)
        {
            return Zip(a, a, (p, q) => x & p);
        }

        /// <summary>
        /// Element-wise logical or.
        /// </summary>
        public static BMatrix operator |(BMatrix a, BMatrix b)
        {
            return Zip(a, b, (x, y) => x | y);
        }

        /// <summary>
        /// Logical or of every entry with x.
        /// </summary>
        public static BMatrix operator |(BMatrix a, bool x)
        {
            return Zip(a, a, (p, q) => p | x);
        }

        /// <summary>
        /// Logical or of x with every entry.
        /// </summary>
        public static BMatrix operator |(bool x, BMatrix a)
        {
            return Zip(a, a, (p, q) => x | p);
        }

        /// <summary>
        /// Matrix product with the booleans as 0/1.
        /// </summary>
        public static RMatrix operator *(RMatrix m, BMatrix a)
        {
            return new RMatrix(RMatrix.Multiply(m.Data, ToDoubles(a)));
        }

        /// <summary>
        /// Matrix product with the booleans as 0/1.
        /// </summary>
        public static RMatrix operator *(BMatrix a, RMatrix m)
        {
            return new RMatrix(RMatrix.Multiply(ToDoubles(a), m.Data));
        }

        /// <summary>
        /// Scales the booleans (as 0/1) by x.
        /// </summary>
        public static RMatrix operator *(double x, BMatrix a)
        {
            return x * new RMatrix(ToDoubles(a));
        }

        /// <summary>
        /// Scales the booleans (as 0/1) by x.
        /// </summary>
        public static RMatrix operator *(BMatrix a, double x)
        {
            return new RMatrix(ToDoubles(a)) * x;
        }

        /// <summary>
        /// Mask of a[i, j] &gt; b[i, j].
        /// </summary>
        public static BMatrix GreaterThan(RMatrix a, RMatrix b)
        {
            return Compare(a, b, (x, y) => x > y);
        }

        /// <summary>
        /// Mask of a[i, j] &gt; x.
        /// </summary>
        public static BMatrix GreaterThan(RMatrix a, double x)
        {
            return Compare(a, x, (p, q) => p > q);
        }

        /// <summary>
        /// Mask of x &gt; a[i, j].
        /// </summary>
        public static BMatrix GreaterThan(double x, RMatrix a)
        {
            return Compare(x, a, (p, q) => p > q);
        }

        /// <summary>
        /// Mask of a[i, j] &gt;= b[i, j].
        /// </summary>
        public static BMatrix GreaterThanOrEqual(RMatrix a, RMatrix b)
        {
            return Compare(a, b, (x, y) => x >= y);
        }

        /// <summary>
        /// Mask of a[i, j] &gt;= x.
        /// </summary>
        public static BMatrix GreaterThanOrEqual(RMatrix a, double x)
        {
            return Compare(a, x, (p, q) => p >= q);
        }

        /// <summary>
        /// Mask of x &gt;= a[i, j].
        /// </summary>
        public static BMatrix GreaterThanOrEqual(double x, RMatrix a)
        {
            return Compare(x, a, (p, q) => p >= q);
        }

        /// <summary>
        /// Mask of a[i, j] &lt; b[i, j].
        /// </summary>
        public static BMatrix LessThan(RMatrix a, RMatrix b)
        {
            return Compare(a, b, (x, y) => x < y);
        }

        /// <summary>
        /// Mask of a[i, j] &lt; x.
        /// </summary>
        public static BMatrix LessThan(RMatrix a, double x)
        {
            return Compare(a, x, (p, q) => p < q);
        }

        /// <summary>
        /// Mask of x &lt; a[i, j].
        /// </summary>
        public static BMatrix LessThan(double x, RMatrix a)
        {
            return Compare(x, a, (p, q) => p < q);
        }

        /// <summary>
        /// Mask of a[i, j] &lt;= b[i, j].
        /// </summary>
        public static BMatrix LessThanOrEqual(RMatrix a, RMatrix b)
        {
            return Compare(a, b, (x, y) => x <= y);
        }

        /// <summary>
        /// Mask of a[i, j] &lt;= x.
        /// </summary>
        public static BMatrix LessThanOrEqual(RMatrix a, double x)
        {
            return Compare(a, x, (p, q) => p <= q);
        }

        /// <summary>
        /// Mask of x &lt;= a[i, j].
        /// </summary>
        public static BMatrix LessThanOrEqual(double x, RMatrix a)
        {
            return Compare(x, a, (p, q) => p <= q);
        }

        /// <summary>
        /// Mask of a[i, j] == b[i, j] (NaN never equals NaN).
        /// </summary>
        public static BMatrix Equal(RMatrix a, RMatrix b)
        {
            return Compare(a, b, (x, y) => x == y);
        }

        /// <summary>
        /// Mask of a[i, j] == x.
        /// </summary>
        public static BMatrix Equal(RMatrix a, double x)
        {
            return Compare(a, x, (p, q) => p == q);
        }

        /// <summary>
        /// Mask of x == a[i, j].
        /// </summary>
        public static BMatrix Equal(double x, RMatrix a)
        {
            return Compare(x, a, (p, q) => p == q);
        }

        /// <summary>
        /// Mask of approximate equality: |a - b| &lt;= 1e-10 * max(1, |a|, |b|).
        /// </summary>
        public static BMatrix ApproxEqual(RMatrix a, RMatrix b)
        {
            return Compare(a, b, BVector.IsApproxEqual);
        }

        /// <summary>
        /// Mask of approximate equality of a[i, j] and x.
        /// </summary>
        public static BMatrix ApproxEqual(RMatrix a, double x)
        {
            return Compare(a, x, BVector.IsApproxEqual);
        }

        /// <summary>
        /// Mask of approximate equality of x and a[i, j].
        /// </summary>
        public static BMatrix ApproxEqual(double x, RMatrix a)
        {
            return Compare(x, a, BVector.IsApproxEqual);
        }

        /// <summary>
        /// Mask of a[i, j] != b[i, j].
        /// </summary>
        public static BMatrix NotEqual(RMatrix a, RMatrix b)
        {
            return Compare(a, b, (x, y) => x != y);
        }

        /// <summary>
        /// Mask of a[i, j] != x.
        /// </summary>
        public static BMatrix NotEqual(RMatrix a, double x)
        {
            return Compare(a, x, (p, q) => p != q);
        }

        /// <summary>
        /// Mask of x != a[i, j].
        /// </summary>
        public static BMatrix NotEqual(double x, RMatrix a)
        {
            return Compare(x, a, (p, q) => p != q);
        }

        private static double[,] ToDoubles(BMatrix a)
        {
            int r = a.RowCount, c = a.ColumnCount;
            double[,] m = new double[r, c];

            for (int i = 0; i < r; i++)
            {
                for (int j = 0; j < c; j++)
                {
                    m[i, j] = a._data[i, j] ? 1.0 : 0.0;
                }
            }

            return m;
        }

        private static BMatrix Zip(BMatrix a, BMatrix b, Func<bool, bool, bool> f)
        {
            int r = a.RowCount, c = a.ColumnCount;

            if (r != b.RowCount || c != b.ColumnCount)
            {
                throw new ArgumentException("Matrix shapes differ.");
            }

            bool[,] m = new bool[r, c];

            for (int i = 0; i < r; i++)
            {
                for (int j = 0; j < c; j++)
                {
                    m[i, j] = f(a._data[i, j], b._data[i, j]);
                }
            }

            return new BMatrix(m);
        }

        private static BMatrix Compare(RMatrix a, RMatrix b, Func<double, double, bool> f)
        {
            int r = a.RowCount, c = a.ColumnCount;

            if (r != b.RowCount || c != b.ColumnCount)
            {
                throw new ArgumentException("Matrix shapes differ.");
            }

            double[,] x = a.Data, y = b.Data;
            bool[,] m = new bool[r, c];

            for (int i = 0; i < r; i++)
            {
                for (int j = 0; j < c; j++)
                {
                    m[i, j] = f(x[i, j], y[i, j]);
                }
            }

            return new BMatrix(m);
        }

        private static BMatrix Compare(RMatrix a, double x, Func<double, double, bool> f)
        {
            return Compare(a, new RMatrix(a.RowCount, a.ColumnCount, x), f);
        }

        private static BMatrix Compare(double x, RMatrix a, Func<double, double, bool> f)
        {
            return Compare(new RMatrix(a.RowCount, a.ColumnCount, x), a, f);
        }
    }
}
