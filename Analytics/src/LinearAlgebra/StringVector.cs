using System;
using System.Linq;

using Analytics;

namespace Analytics.LinearAlgebra
{
    /// <summary>
    /// Three components held as Expression and exposed as strings through implicit conversions both
    /// ways. Operators return new values; Normalize, Inverse, Scale and the setters change this
    /// value in place, so calling them on a copy leaves the original unchanged.
    /// </summary>
    [Serializable]
    public struct StringVector
    {
        /// <summary>
        /// Zero vector.
        /// </summary>
        public static readonly StringVector Zero;
        /// <summary>
        /// Unit vector.
        /// </summary>
        public static readonly StringVector Unit;
        /// <summary>
        /// First othogonal unit vector.
        /// </summary>
        public static readonly StringVector Ort1;
        /// <summary>
        /// Second othogonal unit vector.
        /// </summary>
        public static readonly StringVector Ort2;
        /// <summary>
        /// Third othogonal unit vector.
        /// </summary>
        public static readonly StringVector Ort3;
        /// <summary>
        /// Unknown (NaN) vector. See also Symbols.NaN property.
        /// </summary>
        public static readonly StringVector NaN;
        /// <summary>
        /// Infinite vector. See also Symbols.Infinity property.
        /// </summary>
        public static readonly StringVector Infinity;
        /// <summary>
        /// Coordinates of a string vector.
        /// </summary>
        private Expression e1;
        private Expression e2;
        private Expression e3;
        /// <summary>
        /// Creates all global static members..
        /// </summary>
        static StringVector()
        {
            // Unit is isotropic, (1 1 1), so its length is sqrt(3), not 1; Ort1..Ort3 are the
            // length-one axis vectors.
            Zero = new StringVector(Symbols.ZeroString);
            Unit = new StringVector(Symbols.UnitString);
            Ort1 = new StringVector(Symbols.UnitString, Symbols.ZeroString,
                Symbols.ZeroString);
            Ort2 = new StringVector(Symbols.ZeroString, Symbols.UnitString,
                Symbols.ZeroString);
            Ort3 = new StringVector(Symbols.ZeroString, Symbols.ZeroString,
                Symbols.UnitString);
            NaN = new StringVector(Symbols.NaNName);
            Infinity = new StringVector(Symbols.InfinityString);
        }
        /// <summary>
        /// Creates a vector from expression.
        /// </summary>
        /// <param name="x1">First component.</param>
        /// <param name="x2">Second component.</param>
        /// <param name="x3">Third component.</param>
        private StringVector(Expression x1, Expression x2, Expression x3)
        {
            // Takes Expressions directly so operators can build results without first turning each
            // component into a string.
            e1 = x1; e2 = x2; e3 = x3;
        }
        /// <summary>
        /// Creates a vector from the given coordinates.
        /// </summary>
        /// <param name="x1">First component.</param>
        /// <param name="x2">Second component.</param>
        /// <param name="x3">Third component.</param>
        public StringVector(string x1, string x2, string x3)
        {
            e1 = x1; e2 = x2; e3 = x3;
        }
        /// <summary>
        /// Creates a iso-tropic vector.
        /// </summary>
        /// <param name="x">Vector value.</param>
        public StringVector(string x)
        {
            e1 = x; e2 = x; e3 = x;
        }
        /// <summary>
        /// Gets or sets vector components by corresponding index: 1, 2 or 3.
        /// </summary>
        public string this[int index]
        {
            // Indexes are 1-based; 0 and anything above 3 throw.
            get
            {
                switch (index)
                {
                    case 1 : return e1;
                    case 2 : return e2;
                    case 3 : return e3;
                }
                // Reached for every index outside 1..3, since each case returns.
                throw new IndexOutOfRangeException("Vector index " + index.ToString());
            }
            set
            {
                switch (index)
                {
                    case 1 : e1 = value; break;
                    case 2 : e2 = value; break;
                    case 3 : e3 = value; break;
                    default : throw new IndexOutOfRangeException("Vector index " + index.ToString());
                }
            }
        }
        /// <summary>
        /// Gets or sets the first component of this vector.
        /// </summary>
        public string X1
        {
            get { return e1; }
            set { e1 = value; }
        }
        /// <summary>
        /// Gets or sets the second component of this vector.
        /// </summary>
        public string X2
        {
            get { return e2; }
            set { e2 = value; }
        }
        /// <summary>
        /// Gets or sets the third component of this vector.
        /// </summary>
        public string X3
        {
            get { return e3; }
            set { e3 = value; }
        }

        /// <summary>
        /// Returns length of this vector.
        /// </summary>
        public string Length() { return Expression.Sqrt(Expression.Sqr(e1) + Expression.Sqr(e2) + Expression.Sqr(e3)); }
        /// <summary>
        /// Returns length of this vector in 2D.
        /// </summary>
        public string Length2D() { return Expression.Sqrt(Expression.Sqr(e1) + Expression.Sqr(e2)); }
        /// <summary>
        /// Returns true when this vector is zero.
        /// </summary>
        public bool IsZero() { return e1.IsZero() && e2.IsZero() && e3.IsZero(); }
        /// <summary>
        /// Returns true when any of components of this vector is NaN expression.
        /// </summary>
        public bool IsNaN() { return e1.IsNaN() || e2.IsNaN() || e3.IsNaN(); }
        /// <summary>
        /// Returns true when any of expression components of this vector is infinite.
        /// </summary>
        public bool IsInfinite() { return e1.IsInfinity() || e2.IsInfinity() || e3.IsInfinity(); }
        /// <summary>
        /// Divides each component by the symbolic length, e.g. (3 4 0) becomes (3/sqrt(25)
        /// 4/sqrt(25) 0) before any simplification. When the length reduces to zero the vector is
        /// left as it is, so a zero vector stays zero and no division by zero is built.
        /// </summary>
        public void Normalize()
        {
            Expression length = Expression.Sqrt(Expression.Sqr(e1) + Expression.Sqr(e2) + Expression.Sqr(e3));
            if (length.IsZero())
            {
            }
            else
            {
                e1 = e1 / length;
                e2 = e2 / length;
                e3 = e3 / length;
            }
        }
        /// <summary>
        /// Negates the components of this vector.
        /// </summary>
        public void Inverse()
        {
            // Negation, not a reciprocal: (1 -2 3) becomes (-1 2 -3).
            e1 = -e1;
            e2 = -e2;
            e3 = -e3;
        }
        /// <summary>
        /// Multiplies this vector by a scalar.
        /// </summary>
        /// <param name="r">Scalar factor.</param>
        public void Scale(string r)
        {
            Expression f = r;
            e1 = e1 * f;
            e2 = e2 * f;
            e3 = e3 * f;
        }
        /// <summary>
        /// Returns scalar product of two vectors.
        /// </summary>
        /// <param name="v1">First vector.</param>
        /// <param name="v2">Second vector.</param>
        public static string Dot(StringVector v1, StringVector v2)
        {
            return v1.e1 * v2.e1 + v1.e2 * v2.e2 + v1.e3 * v2.e3;
        }
        /// <summary>
        /// Returns vector product of two vectors.
        /// </summary>
        /// <param name="v1">First vector.</param>
        /// <param name="v2">Second vector.</param>
        public static StringVector Cross(StringVector v1, StringVector v2)
        {
            // Same formula as operator *(StringVector, StringVector); keep both in step.
            return new StringVector(v1.e2 * v2.e3 - v1.e3 * v2.e2,
                v1.e3 * v2.e1 - v1.e1 * v2.e3,
                v1.e1 * v2.e2 - v1.e2 * v2.e1);
        }
        /// <summary>
        /// Multiplies components of two vectors and returns the result.
        /// </summary>
        /// <param name="v1">First vector.</param>
        /// <param name="v2">Second vector.</param>
        public static StringVector MultiplyComponents(StringVector v1, StringVector v2)
        {
            return new StringVector(v1.e1 * v2.e1, v1.e2 * v2.e2, v1.e3 * v2.e3);
        }
        /// <summary>
        /// Divides components of two vectors and returns the result.
        /// </summary>
        /// <param name="v1">First vector.</param>
        /// <param name="v2">Second vector.</param>
        public static StringVector DivideComponents(StringVector v1, StringVector v2)
        {
            // Componentwise quotient; a zero component in v2 puts a division by zero into that
            // component.
            return new StringVector(v1.e1 / v2.e1, v1.e2 / v2.e2, v1.e3 / v2.e3);
        }
        /// <summary>
        /// Returns distance between two points.
        /// </summary>
        /// <param name="p1">First point or vector.</param>
        /// <param name="p2">Second point or vector.</param>
        public static string Distance(StringVector p1, StringVector p2)
        {
            // Symmetric in its arguments, because only the length of the difference is used.
            return (p2 - p1).Length();
        }
        /// <summary>
        /// Returns normalized vector product of two vectors.
        /// </summary>
        /// <param name="v1">First vector.</param>
        /// <param name="v2">Second vector.</param>
        public static StringVector Normal(StringVector v1, StringVector v2)
        {
            // Operator * between two vectors is the cross product. Parallel or zero inputs give a
            // zero cross product, which Normalize leaves unchanged, so the result is the zero
            // vector, not NaN.
            StringVector result = v1 * v2;
            result.Normalize();
            return result;
        }
        /// <summary>
        /// Returns normalized direction between two points.
        /// </summary>
        /// <param name="p1">First point or vector.</param>
        /// <param name="p2">Second point or vector.</param>
        public static StringVector Direction(StringVector p1, StringVector p2)
        {
            // Coincident points give a zero difference, so the result is the zero vector.
            StringVector result = p2 - p1;
            result.Normalize();
            return result;
        }
        /// <summary>
        /// Returns a projection of the first vector onto the direction defined by the second vector.
        /// </summary>
        /// <param name="v1">The vector to project.</param>
        /// <param name="direction">The direction to project to.</param>
        public static StringVector Projection(StringVector v1, StringVector direction)
        {
            // Equals the projection only when direction has length one. Otherwise the result grows
            // by the squared length: v1 = (1 0 0), direction = (2 0 0) gives Dot = 2 and result (4
            // 0 0).
            return direction * Dot(v1, direction);
        }
        /// <summary>
        /// Returns interpolation of two vectors.
        /// </summary>
        /// <param name="v1">First vector.</param>
        /// <param name="v2">Second vector.</param>
        /// <param name="ratio">Interpolation ratio.</param>
        public static StringVector Interpolate(StringVector v1, StringVector v2, string ratio)
        {
            // Ratio 0 returns v1 and ratio 1 returns v2; "0.25" gives 0.75*v1 + 0.25*v2. Ratios
            // outside 0..1 extrapolate.
            Expression f1 = ratio;
            Expression f2 = Symbols.UnitString - f1;
            return v1 * f2 + v2 * f1;
        }
        /// <summary>
        /// Adds two vectors.
        /// </summary>
        /// <param name="v1">First vector.</param>
        /// <param name="v2">Second vector.</param>
        public static StringVector operator +(StringVector v1, StringVector v2)
        {
            return new StringVector(v1.e1 + v2.e1, v1.e2 + v2.e2, v1.e3 + v2.e3);
        }
        /// <summary>
        /// Subtracts second vector from the first one.
        /// </summary>
        /// <param name="v1">First vector.</param>
        /// <param name="v2">Second vector.</param>
        public static StringVector operator -(StringVector v1, StringVector v2)
        {
            return new StringVector(v1.e1 - v2.e1, v1.e2 - v2.e2, v1.e3 - v2.e3);
        }
        /// <summary>
        /// Multiplies string vector by string number.
        /// </summary>
        /// <param name="v1">Scalar multiplier.</param>
        /// <param name="v2">Vector multiplier.</param>
        public static StringVector operator *(string v1, StringVector v2)
        {
            Expression f1 = v1;
            return new StringVector(f1 * v2.e1, f1 * v2.e2, f1 * v2.e3);
        }
        /// <summary>
        /// Multiplies string vector by string number.
        /// </summary>
        /// <param name="v1">Vector multiplier.</param>
        /// <param name="v2">Scalar multiplier.</param>
        public static StringVector operator *(StringVector v1, string v2)
        {
            Expression f2 = v2;
            return new StringVector(v1.e1 * f2, v1.e2 * f2, v1.e3 * f2);
        }
        /// <summary>
        /// Computes vector product of two string vectors.
        /// </summary>
        /// <param name="v1">First string vector.</param>
        /// <param name="v2">Second string vector.</param>
        public static StringVector operator *(StringVector v1, StringVector v2)
        {
            // Cross product, not a dot or componentwise product; order matters, since v2 * v1 =
            // -(v1 * v2).
            return new StringVector(v1.e2 * v2.e3 - v1.e3 * v2.e2,
                v1.e3 * v2.e1 - v1.e1 * v2.e3,
                v1.e1 * v2.e2 - v1.e2 * v2.e1);
        }
        /// <summary>
        /// Divides string vector by string number.
        /// </summary>
        /// <param name="v1">First multiplier.</param>
        /// <param name="v2">Scalar divisor.</param>
        public static StringVector operator /(StringVector v1, string v2)
        {
            Expression f2 = v2;
            return new StringVector(v1.e1 / f2, v1.e2 / f2, v1.e3 / f2);
        }
        /// <summary>
        /// Returns this vector as a string.
        /// </summary>
        public override string ToString()
        {
            // Space-separated components in parentheses, e.g. "(1 0 0)" for Ort1.
            return "(" + (string)e1 + " " + (string)e2 + " " + (string)e3 + ")";
        }
    }
}
