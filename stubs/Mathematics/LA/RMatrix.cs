// Replacement for the math library that the code calls (see README.md): the real matrix RMatrix.
using System;
using MnMatrix = MathNet.Numerics.LinearAlgebra.Matrix<double>;

namespace Mathematics.LA
{
    /// <summary>
    /// Real matrix wrapping a double[,]. Indexes are 0-based. Every operation returns a new matrix
    /// with a new array.
    /// </summary>
    public class RMatrix
    {
        private readonly double[,] _data;

        /// <summary>
        /// Wraps the given array (it is stored, not copied).
        /// </summary>
        /// <param name="data">The entries.</param>
        public RMatrix(double[,] data)
        {
            _data = data;
        }

        /// <summary>
        /// Creates a rows x columns matrix with every entry set to fill.
        /// </summary>
        /// <param name="rows">Number of rows (0 allowed).</param>
        /// <param name="columns">Number of columns (0 allowed).</param>
        /// <param name="fill">Value of every entry.</param>
        public RMatrix(int rows, int columns, double fill)
        {
            _data = new double[rows, columns];

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    _data[i, j] = fill;
                }
            }
        }

        /// <summary>
        /// Creates a square matrix with x on the diagonal and zeros elsewhere.
        /// </summary>
        /// <param name="size">Number of rows and columns.</param>
        /// <param name="x">Diagonal value.</param>
        public RMatrix(int size, double x)
            : this(false, size, x)
        {
        }

        /// <summary>
        /// Creates a square matrix with x on the antidiagonal (antidiagonal = true) or on the
        /// diagonal (antidiagonal = false), and zeros elsewhere.
        /// </summary>
        /// <param name="antidiagonal">True for the antidiagonal (i, size - 1 - i).</param>
        /// <param name="size">Number of rows and columns.</param>
        /// <param name="x">Value placed on the (anti)diagonal.</param>
        public RMatrix(bool antidiagonal, int size, double x)
        {
            _data = new double[size, size];

            for (int i = 0; i < size; i++)
            {
                _data[i, antidiagonal ? size - 1 - i : i] = x;
            }
        }

        /// <summary>
        /// The stored array.
        /// </summary>
        public double[,] Data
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
        /// Applies f to each entry.
        /// </summary>
        /// <param name="a">The matrix.</param>
        /// <param name="f">Element function.</param>
        /// <returns>The matrix of f(a[i, j]), shaped like a.</returns>
        public static RMatrix Func(RMatrix a, Func<double, double> f)
        {
            return Map(a, f);
        }

        /// <summary>
        /// Applies f to each pair of entries with the same position.
        /// </summary>
        /// <param name="a">Supplies the first argument of f.</param>
        /// <param name="b">Supplies the second argument of f.</param>
        /// <param name="f">Element function.</param>
        /// <returns>The matrix of f(a[i, j], b[i, j]).</returns>
        public static RMatrix Func(RMatrix a, RMatrix b, Func<double, double, double> f)
        {
            return Zip(a, b, f);
        }

        /// <summary>
        /// Smallest entry (NaN if any entry is NaN).
        /// </summary>
        /// <returns>The minimum.</returns>
        public double Min()
        {
            if (_data.Length == 0)
            {
                throw new InvalidOperationException("The matrix is empty.");
            }

            double m = double.PositiveInfinity;

            foreach (double v in _data)
            {
                m = Math.Min(m, v);
            }

            return m;
        }

        /// <summary>
        /// Largest entry (NaN if any entry is NaN).
        /// </summary>
        /// <returns>The maximum.</returns>
        public double Max()
        {
            if (_data.Length == 0)
            {
                throw new InvalidOperationException("The matrix is empty.");
            }

            double m = double.NegativeInfinity;

            foreach (double v in _data)
            {
                m = Math.Max(m, v);
            }

            return m;
        }

        /// <summary>
        /// The transpose: an r x c matrix gives a c x r matrix.
        /// </summary>
        /// <returns>The transposed matrix.</returns>
        public RMatrix Transposed()
        {
            int r = RowCount, c = ColumnCount;
            double[,] t = new double[c, r];

            for (int i = 0; i < r; i++)
            {
                for (int j = 0; j < c; j++)
                {
                    t[j, i] = _data[i, j];
                }
            }

            return new RMatrix(t);
        }

        /// <summary>
        /// The submatrix with the given row and column (0-based) removed.
        /// </summary>
        /// <param name="row">Row to remove.</param>
        /// <param name="column">Column to remove.</param>
        /// <returns>A (rows - 1) x (columns - 1) matrix.</returns>
        public RMatrix GetMinor(int row, int column)
        {
            int r = RowCount, c = ColumnCount;

            double[,] m = new double[r - 1, c - 1];

            for (int i = 0, mi = 0; i < r; i++)
            {
                if (i == row)
                {
                    continue;
                }

                for (int j = 0, mj = 0; j < c; j++)
                {
                    if (j == column)
                    {
                        continue;
                    }

                    m[mi, mj] = _data[i, j];
                    mj++;
                }

                mi++;
            }

            return new RMatrix(m);
        }

        /// <summary>
        /// Determinant of a square matrix (1 for a 0 x 0 matrix).
        /// </summary>
        /// <returns>The determinant.</returns>
        public double Determinant()
        {
            CheckSquare();

            if (RowCount == 0)
            {
                return 1.0;
            }

            return MnMatrix.Build.DenseOfArray(_data).Determinant();
        }

        /// <summary>
        /// Inverse of a square matrix. A singular matrix throws ArgumentException.
        /// </summary>
        /// <returns>The inverse.</returns>
        public RMatrix Inversed()
        {
            CheckSquare();

            if (RowCount == 0)
            {
                return new RMatrix(new double[0, 0]);
            }

            MnMatrix m = MnMatrix.Build.DenseOfArray(_data);

            if (m.Determinant() == 0.0)
            {
                throw new ArgumentException("Matrix is singular.");
            }

            double[,] inv = m.Inverse().ToArray();

            foreach (double v in inv)
            {
                if (!double.IsFinite(v))
                {
                    throw new ArgumentException("Matrix is singular.");
                }
            }

            return new RMatrix(inv);
        }

        /// <summary>
        /// The adjugate: transpose of the cofactor matrix. A 1 x 1 matrix gives [[1]].
        /// </summary>
        /// <returns>The adjugate matrix.</returns>
        public RMatrix Adjoint()
        {
            CheckSquare();
            int n = RowCount;
            double[,] adj = new double[n, n];

            if (n == 1)
            {
                adj[0, 0] = 1.0;
                return new RMatrix(adj);
            }

            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    double cofactor = GetMinor(i, j).Determinant();
                    adj[j, i] = (i + j) % 2 == 0 ? cofactor : -cofactor;
                }
            }

            return new RMatrix(adj);
        }

        /// <summary>
        /// Entries (i, i) for i &lt; min(rows, columns).
        /// </summary>
        /// <returns>The diagonal.</returns>
        public Vector Diagonal()
        {
            int n = Math.Min(RowCount, ColumnCount);
            double[] d = new double[n];

            for (int i = 0; i < n; i++)
            {
                d[i] = _data[i, i];
            }

            return new Vector(d);
        }

        /// <summary>
        /// Entries (i, columns - 1 - i) for i &lt; min(rows, columns), from the top-right corner down.
        /// </summary>
        /// <returns>The antidiagonal.</returns>
        public Vector AntiDiag()
        {
            int c = ColumnCount;
            int n = Math.Min(RowCount, c);
            double[] d = new double[n];

            for (int i = 0; i < n; i++)
            {
                d[i] = _data[i, c - 1 - i];
            }

            return new Vector(d);
        }

        /// <summary>
        /// Row i (0-based).
        /// </summary>
        /// <param name="i">Row index.</param>
        /// <returns>The row as a vector.</returns>
        public Vector GetRow(int i)
        {
            double[] r = new double[ColumnCount];

            for (int j = 0; j < r.Length; j++)
            {
                r[j] = _data[i, j];
            }

            return new Vector(r);
        }

        /// <summary>
        /// Column j (0-based).
        /// </summary>
        /// <param name="j">Column index.</param>
        /// <returns>The column as a vector.</returns>
        public Vector GetColumn(int j)
        {
            double[] c = new double[RowCount];

            for (int i = 0; i < c.Length; i++)
            {
                c[i] = _data[i, j];
            }

            return new Vector(c);
        }

        /// <summary>
        /// Frobenius norm.
        /// </summary>
        /// <returns>The square root of the sum of squared entries.</returns>
        public double Norm()
        {
            double s = 0.0;

            foreach (double v in _data)
            {
                s += v * v;
            }

            return Math.Sqrt(s);
        }

        /// <summary>
        /// Sum of each row.
        /// </summary>
        /// <returns>A vector with one sum per row.</returns>
        public Vector Sum()
        {
            double[] s = new double[RowCount];

            for (int i = 0; i < s.Length; i++)
            {
                s[i] = GetRow(i).Sum();
            }

            return new Vector(s);
        }

        /// <summary>
        /// Product of each row.
        /// </summary>
        /// <returns>A vector with one product per row.</returns>
        public Vector Product()
        {
            double[] p = new double[RowCount];

            for (int i = 0; i < p.Length; i++)
            {
                p[i] = GetRow(i).Product();
            }

            return new Vector(p);
        }

        /// <summary>
        /// Outer product: result[i, j] = a[i] * b[j].
        /// </summary>
        /// <param name="a">Column factor.</param>
        /// <param name="b">Row factor.</param>
        /// <returns>An a.Length x b.Length matrix.</returns>
        public static RMatrix Outer(Vector a, Vector b)
        {
            double[,] m = new double[a.Length, b.Length];

            for (int i = 0; i < a.Length; i++)
            {
                for (int j = 0; j < b.Length; j++)
                {
                    m[i, j] = a[i] * b[j];
                }
            }

            return new RMatrix(m);
        }

        /// <summary>
        /// Element-wise division a[i, j] / b[i, j].
        /// </summary>
        public static RMatrix Division(RMatrix a, RMatrix b)
        {
            return Zip(a, b, (x, y) => x / y);
        }

        /// <summary>
        /// Element-wise division x / a[i, j].
        /// </summary>
        public static RMatrix Division(double x, RMatrix a)
        {
            return Map(a, v => x / v);
        }

        /// <summary>
        /// Element-wise division v[j] / a[i, j]; the vector is spread over the rows.
        /// </summary>
        public static RMatrix Division(Vector v, RMatrix a)
        {
            return ZipRows(v, a, (x, y) => x / y);
        }

        /// <summary>
        /// Element-wise division a[i, j] / v[j]; the vector is spread over the rows.
        /// </summary>
        public static RMatrix Division(RMatrix a, Vector v)
        {
            return ZipRows(v, a, (x, y) => y / x);
        }

        /// <summary>
        /// Element-wise power a[i, j] ^ b[i, j].
        /// </summary>
        public static RMatrix Power(RMatrix a, RMatrix b)
        {
            return Zip(a, b, Math.Pow);
        }

        /// <summary>
        /// Element-wise power a[i, j] ^ p.
        /// </summary>
        public static RMatrix Power(RMatrix a, double p)
        {
            return Map(a, v => Math.Pow(v, p));
        }

        /// <summary>
        /// Element-wise power x ^ a[i, j].
        /// </summary>
        public static RMatrix Power(double x, RMatrix a)
        {
            return Map(a, v => Math.Pow(x, v));
        }

        /// <summary>
        /// Row-wise differences between consecutive columns, applied order times. The result has
        /// max(0, columns - order) columns.
        /// </summary>
        /// <param name="order">Number of differencing passes (nonnegative).</param>
        /// <param name="a">The matrix.</param>
        /// <returns>The differenced matrix.</returns>
        public static RMatrix Difference(int order, RMatrix a)
        {
            int r = a.RowCount;
            int c = Math.Max(0, a.ColumnCount - order);
            double[,] m = new double[r, c];

            for (int i = 0; i < r; i++)
            {
                Vector row = a.GetRow(i);

                for (int k = 0; k < order && row.Length > 0; k++)
                {
                    row = row.Difference();
                }

                for (int j = 0; j < c; j++)
                {
                    m[i, j] = row[j];
                }
            }

            return new RMatrix(m);
        }

        /// <summary>
        /// Element-wise square root (negative entries give NaN).
        /// </summary>
        public static RMatrix Sqrt(RMatrix a)
        {
            return Map(a, Math.Sqrt);
        }

        /// <summary>
        /// Adds x to every entry.
        /// </summary>
        public static RMatrix operator +(RMatrix a, double x)
        {
            return Map(a, v => v + x);
        }

        /// <summary>
        /// Adds x to every entry.
        /// </summary>
        public static RMatrix operator +(double x, RMatrix a)
        {
            return Map(a, v => x + v);
        }

        /// <summary>
        /// Adds v[j] to every entry (i, j).
        /// </summary>
        public static RMatrix operator +(RMatrix a, Vector v)
        {
            return ZipRows(v, a, (x, y) => y + x);
        }

        /// <summary>
        /// Adds v[j] to every entry (i, j).
        /// </summary>
        public static RMatrix operator +(Vector v, RMatrix a)
        {
            return ZipRows(v, a, (x, y) => x + y);
        }

        /// <summary>
        /// Subtracts x from every entry.
        /// </summary>
        public static RMatrix operator -(RMatrix a, double x)
        {
            return Map(a, v => v - x);
        }

        /// <summary>
        /// Subtracts every entry from x.
        /// </summary>
        public static RMatrix operator -(double x, RMatrix a)
        {
            return Map(a, v => x - v);
        }

        /// <summary>
        /// Entry (i, j) becomes a[i, j] - v[j].
        /// </summary>
        public static RMatrix operator -(RMatrix a, Vector v)
        {
            return ZipRows(v, a, (x, y) => y - x);
        }

        /// <summary>
        /// Entry (i, j) becomes v[j] - a[i, j].
        /// </summary>
        public static RMatrix operator -(Vector v, RMatrix a)
        {
            return ZipRows(v, a, (x, y) => x - y);
        }

        /// <summary>
        /// Matrix product.
        /// </summary>
        public static RMatrix operator *(RMatrix a, RMatrix b)
        {
            return new RMatrix(Multiply(a._data, b._data));
        }

        /// <summary>
        /// Row vector times matrix.
        /// </summary>
        public static Vector operator *(Vector v, RMatrix a)
        {
            if (v.Length != a.RowCount)
            {
                throw new ArgumentException("Vector length must equal the row count.");
            }

            double[] r = new double[a.ColumnCount];

            for (int j = 0; j < r.Length; j++)
            {
                double s = 0.0;

                for (int i = 0; i < v.Length; i++)
                {
                    s += v[i] * a._data[i, j];
                }

                r[j] = s;
            }

            return new Vector(r);
        }

        /// <summary>
        /// Matrix times column vector.
        /// </summary>
        public static Vector operator *(RMatrix a, Vector v)
        {
            if (v.Length != a.ColumnCount)
            {
                throw new ArgumentException("Vector length must equal the column count.");
            }

            double[] r = new double[a.RowCount];

            for (int i = 0; i < r.Length; i++)
            {
                double s = 0.0;

                for (int j = 0; j < v.Length; j++)
                {
                    s += a._data[i, j] * v[j];
                }

                r[i] = s;
            }

            return new Vector(r);
        }

        /// <summary>
        /// Multiplies every entry by x.
        /// </summary>
        public static RMatrix operator *(RMatrix a, double x)
        {
            return Map(a, v => v * x);
        }

        /// <summary>
        /// Multiplies every entry by x.
        /// </summary>
        public static RMatrix operator *(double x, RMatrix a)
        {
            return Map(a, v => x * v);
        }

        /// <summary>
        /// Divides every entry by x.
        /// </summary>
        public static RMatrix operator /(RMatrix a, double x)
        {
            return Map(a, v => v / x);
        }

        /// <summary>
        /// Element-wise sum.
        /// </summary>
        public static RMatrix operator +(RMatrix a, RMatrix b)
        {
            return Zip(a, b, (x, y) => x + y);
        }

        /// <summary>
        /// Element-wise difference.
        /// </summary>
        public static RMatrix operator -(RMatrix a, RMatrix b)
        {
            return Zip(a, b, (x, y) => x - y);
        }

        /// <summary>
        /// Negation.
        /// </summary>
        public static RMatrix operator -(RMatrix a)
        {
            return Map(a, v => -v);
        }

        /// <summary>
        /// Plain matrix product of two arrays; throws ArgumentException on a dimension mismatch.
        /// </summary>
        internal static double[,] Multiply(double[,] a, double[,] b)
        {
            int n = a.GetLength(0), m = a.GetLength(1), p = b.GetLength(1);

            if (m != b.GetLength(0))
            {
                throw new ArgumentException("Inner matrix dimensions differ.");
            }

            double[,] r = new double[n, p];

            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < p; j++)
                {
                    double s = 0.0;

                    for (int k = 0; k < m; k++)
                    {
                        s += a[i, k] * b[k, j];
                    }

                    r[i, j] = s;
                }
            }

            return r;
        }

        private void CheckSquare()
        {
            if (RowCount != ColumnCount)
            {
                throw new ArgumentException("Matrix is not square.");
            }
        }

        private static RMatrix Map(RMatrix a, Func<double, double> f)
        {
            int r = a.RowCount, c = a.ColumnCount;
            double[,] m = new double[r, c];

            for (int i = 0; i < r; i++)
            {
                for (int j = 0; j < c; j++)
                {
                    m[i, j] = f(a._data[i, j]);
                }
            }

            return new RMatrix(m);
        }

        private static RMatrix Zip(RMatrix a, RMatrix b, Func<double, double, double> f)
        {
            int r = a.RowCount, c = a.ColumnCount;

            if (r != b.RowCount || c != b.ColumnCount)
            {
                throw new ArgumentException("Matrix shapes differ.");
            }

            double[,] m = new double[r, c];

            for (int i = 0; i < r; i++)
            {
                for (int j = 0; j < c; j++)
                {
                    m[i, j] = f(a._data[i, j], b._data[i, j]);
                }
            }

            return new RMatrix(m);
        }

        /// <summary>
        /// Entry (i, j) of the result is f(v[j], a[i, j]).
        /// </summary>
        private static RMatrix ZipRows(Vector v, RMatrix a, Func<double, double, double> f)
        {
            int r = a.RowCount, c = a.ColumnCount;

            if (v.Length != c)
            {
                throw new ArgumentException("Vector length must equal the column count.");
            }

            double[,] m = new double[r, c];

            for (int i = 0; i < r; i++)
            {
                for (int j = 0; j < c; j++)
                {
                    m[i, j] = f(v[j], a._data[i, j]);
                }
            }

            return new RMatrix(m);
        }
    }
}
