// Replacement for the math library that the code calls (see README.md): the 3D vector Vector3D.
using System;
using System.Globalization;

namespace Mathematics.LA
{
    /// <summary>
    /// Immutable vector with three real components, indexed 1 to 3.
    /// </summary>
    public class Vector3D
    {
        /// <summary>
        /// Vector with all components NaN.
        /// </summary>
        public static readonly Vector3D NaN = new Vector3D(double.NaN);

        private readonly double _x;
        private readonly double _y;
        private readonly double _z;

        /// <summary>
        /// Creates the vector (x, y, z).
        /// </summary>
        /// <param name="x">First component.</param>
        /// <param name="y">Second component.</param>
        /// <param name="z">Third component.</param>
        public Vector3D(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        /// <summary>
        /// Creates the vector (a, a, a).
        /// </summary>
        /// <param name="a">Value of every component.</param>
        public Vector3D(double a)
            : this(a, a, a)
        {
        }

        internal double X
        {
            get { return _x; }
        }

        internal double Y
        {
            get { return _y; }
        }

        internal double Z
        {
            get { return _z; }
        }

        /// <summary>
        /// Component i, for i = 1, 2, 3.
        /// </summary>
        /// <param name="i">1-based component index.</param>
        /// <returns>The component.</returns>
        public double this[int i]
        {
            get
            {
                switch (i)
                {
                    case 1:
                        return _x;
                    case 2:
                        return _y;
                    case 3:
                        return _z;
                    default:
                        throw new IndexOutOfRangeException("Vector3D index must be 1, 2 or 3.");
                }
            }
        }

        /// <summary>
        /// Euclidean length.
        /// </summary>
        /// <returns>|v|.</returns>
        public double Length()
        {
            return Math.Sqrt(_x * _x + _y * _y + _z * _z);
        }

        /// <summary>
        /// Dot product.
        /// </summary>
        public static double Dot(Vector3D a, Vector3D b)
        {
            return a._x * b._x + a._y * b._y + a._z * b._z;
        }

        /// <summary>
        /// Cross product a x b.
        /// </summary>
        public static Vector3D Cross(Vector3D a, Vector3D b)
        {
            return new Vector3D(
                a._y * b._z - a._z * b._y,
                a._z * b._x - a._x * b._z,
                a._x * b._y - a._y * b._x);
        }

        /// <summary>
        /// Cross product a x b.
        /// </summary>
        public static Vector3D operator *(Vector3D a, Vector3D b)
        {
            return Cross(a, b);
        }

        /// <summary>
        /// Angle between a and b in radians (NaN if either is the zero vector).
        /// </summary>
        public static double Angle(Vector3D a, Vector3D b)
        {
            double cos = Dot(a, b) / (a.Length() * b.Length());
            return Math.Acos(Math.Clamp(cos, -1.0, 1.0));
        }

        /// <summary>
        /// Distance between the points a and b.
        /// </summary>
        public static double Distance(Vector3D a, Vector3D b)
        {
            return Subtract(b, a).Length();
        }

        /// <summary>
        /// Unit vector from a towards b (the zero vector when a equals b).
        /// </summary>
        public static Vector3D Direction(Vector3D a, Vector3D b)
        {
            return Normalized(Subtract(b, a));
        }

        /// <summary>
        /// Unit vector along a x b (the zero vector when the cross product is zero).
        /// </summary>
        public static Vector3D Normal(Vector3D a, Vector3D b)
        {
            return Normalized(Cross(a, b));
        }

        /// <summary>
        /// Area of the triangle with corners a, b, c.
        /// </summary>
        public static double TriangleArea(Vector3D a, Vector3D b, Vector3D c)
        {
            return 0.5 * Cross(Subtract(b, a), Subtract(c, a)).Length();
        }

        /// <summary>
        /// Area of the quadrilateral with corners a, b, c, d in order around it: half the length of
        /// the cross product of its diagonals.
        /// </summary>
        public static double QuadArea(Vector3D a, Vector3D b, Vector3D c, Vector3D d)
        {
            return 0.5 * Cross(Subtract(c, a), Subtract(d, b)).Length();
        }

        /// <summary>
        /// Component-wise product.
        /// </summary>
        public static Vector3D MultiplyComponents(Vector3D a, Vector3D b)
        {
            return new Vector3D(a._x * b._x, a._y * b._y, a._z * b._z);
        }

        /// <summary>
        /// Component-wise quotient a / b.
        /// </summary>
        public static Vector3D DivideComponents(Vector3D a, Vector3D b)
        {
            return new Vector3D(a._x / b._x, a._y / b._y, a._z / b._z);
        }

        /// <summary>
        /// Raises each component to the power p.
        /// </summary>
        public static Vector3D PowerComponents(Vector3D a, double p)
        {
            return new Vector3D(Math.Pow(a._x, p), Math.Pow(a._y, p), Math.Pow(a._z, p));
        }

        /// <summary>
        /// Approximate equality: every component differs by at most
        /// 1e-10 * max(1, largest absolute component of both vectors).
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>True for an approximately equal Vector3D.</returns>
        public override bool Equals(object obj)
        {
            Vector3D o = obj as Vector3D;

            if (o == null)
            {
                return false;
            }

            double scale = Math.Max(MaxAbs(this), MaxAbs(o));
            double tol = 1e-10 * Math.Max(1.0, scale);
            return Math.Abs(_x - o._x) <= tol && Math.Abs(_y - o._y) <= tol && Math.Abs(_z - o._z) <= tol;
        }

        /// <summary>
        /// Constant hash code, consistent with the tolerant Equals.
        /// </summary>
        /// <returns>0.</returns>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Text "(x y z)" with invariant number formatting.
        /// </summary>
        /// <returns>The text.</returns>
        public override string ToString()
        {
            return "(" + Format(_x) + " " + Format(_y) + " " + Format(_z) + ")";
        }

        internal static Vector3D Subtract(Vector3D a, Vector3D b)
        {
            return new Vector3D(a._x - b._x, a._y - b._y, a._z - b._z);
        }

        internal static Vector3D Scale(Vector3D a, double s)
        {
            return new Vector3D(a._x * s, a._y * s, a._z * s);
        }

        internal static string Format(double v)
        {
            return v.ToString(CultureInfo.InvariantCulture);
        }

        private static Vector3D Normalized(Vector3D a)
        {
            double len = a.Length();
            return len == 0.0 ? new Vector3D(0.0) : new Vector3D(a._x / len, a._y / len, a._z / len);
        }

        private static double MaxAbs(Vector3D a)
        {
            return Math.Max(Math.Abs(a._x), Math.Max(Math.Abs(a._y), Math.Abs(a._z)));
        }

    }
}
