using System;
using System.Linq;

using Analytics;

namespace Analytics.LinearAlgebra
{
    /// <summary>
    /// 3×3 tensor of Expressions stored row-major: eRC is row R, column C. As with StringVector,
    /// the mutating members act only on the variable they are called on.
    /// </summary>
    [Serializable]
    public struct StringTensor
    {
        public static readonly StringTensor Zero;
        public static readonly StringTensor Identity;
        public static readonly StringTensor NaN;
        public static readonly StringTensor Infinity;
        private Expression e11, e12, e13, e21, e22, e23, e31, e32, e33;
        static StringTensor()
        {
            // Zero and NaN are isotropic: all nine entries equal. Only Identity has a zero
            // off-diagonal.
            Zero = new StringTensor(Symbols.ZeroString);
            Identity = new StringTensor(Symbols.UnitString, Symbols.ZeroString, Symbols.ZeroString,
                Symbols.ZeroString, Symbols.UnitString, Symbols.ZeroString,
                Symbols.ZeroString, Symbols.ZeroString, Symbols.UnitString);
            NaN = new StringTensor(Symbols.NaNName);
            Infinity = new StringTensor(Symbols.InfinityString);
        }
        public StringTensor(Expression a11, Expression a12, Expression a13,
            Expression a21, Expression a22, Expression a23, Expression a31, Expression a32, Expression a33)
        {
            e11 = a11; e12 = a12; e13 = a13;
            e21 = a21; e22 = a22; e23 = a23;
            e31 = a31; e32 = a32; e33 = a33;
        }
        public StringTensor(string a11, string a12, string a13,
            string a21, string a22, string a23, string a31, string a32, string a33)
        {
            e11 = a11; e12 = a12; e13 = a13;
            e21 = a21; e22 = a22; e23 = a23;
            e31 = a31; e32 = a32; e33 = a33;
        }
        /// <summary>
        /// Creates an isotropic tensor.
        /// </summary>
        /// <param name="x">Isotropic value.</param>
        public StringTensor(string x)
        {
            // Sets all nine entries to x; this is not x times Identity. "2" gives a tensor full of
            // 2s, whose determinant is zero.
            e11 = x; e12 = x; e13 = x;
            e21 = x; e22 = x; e23 = x;
            e31 = x; e32 = x; e33 = x;
        }
        /// <summary>
        /// First index is the row, second the column, both 1-based.
        /// </summary>
        public string this[int index1, int index2]
        {
            get
            {
                switch (index1)
                {
                    case 1 :
                        switch (index2)
                        {
                            case 1 : return e11;
                            case 2 : return e12;
                            case 3 : return e13;
                        }
                        // An out-of-range column breaks out to the throw below; the setter follows
                        // the same path.
                        break;
                    case 2 :
                        switch (index2)
                        {
                            case 1 : return e21;
                            case 2 : return e22;
                            case 3 : return e23;
                        }
                        break;
                    case 3 :
                        switch (index2)
                        {
                            case 1 : return e31;
                            case 2 : return e32;
                            case 3 : return e33;
                        }
                        break;
                }
                throw new IndexOutOfRangeException("Tensor indexes " + index1.ToString() + ':' + index2.ToString());
            }
            set
            {
                switch (index1)
                {
                    case 1 :
                        switch (index2)
                        {
                            case 1 : e11 = value; return;
                            case 2 : e12 = value; return;
                            case 3 : e13 = value; return;
                        }
                        break;
                    case 2 :
                        switch (index2)
                        {
                            case 1 : e21 = value; return;
                            case 2 : e22 = value; return;
                            case 3 : e23 = value; return;
                        }
                        break;
                    case 3 :
                        switch (index2)
                        {
                            case 1 : e31 = value; return;
                            case 2 : e32 = value; return;
                            case 3 : e33 = value; return;
                        }
                        break;
                }
                throw new IndexOutOfRangeException("Tensor indexes " + index1.ToString() + ':' + index2.ToString());
            }
        }
        public string X11
        {
            get { return e11; }
            set { e11 = value; }
        }
        public string X12
        {
            get { return e12; }
            set { e12 = value; }
        }
        public string X13
        {
            get { return e13; }
            set { e13 = value; }
        }
        public string X21
        {
            get { return e21; }
            set { e21 = value; }
        }
        public string X22
        {
            get { return e22; }
            set { e22 = value; }
        }
        public string X23
        {
            get { return e23; }
            set { e23 = value; }
        }
        public string X31
        {
            get { return e31; }
            set { e31 = value; }
        }
        public string X32
        {
            get { return e32; }
            set { e32 = value; }
        }
        public string X33
        {
            get { return e33; }
            set { e33 = value; }
        }
        /// <summary>
        /// Returns a new vector; changing it does not change this tensor.
        /// </summary>
        public StringVector GetRow(int index)
        {
            switch (index)
            {
                case 1 : return new StringVector(e11, e12, e13);
                case 2 : return new StringVector(e21, e22, e23);
                case 3 : return new StringVector(e31, e32, e33);
            }
            throw new IndexOutOfRangeException("Tensor row index " + index.ToString());
        }
        /// <summary>
        /// On a struct held in a readonly field, such as Identity, this acts on a copy, and the
        /// field keeps its value.
        /// </summary>
        public void SetRow(int index, StringVector Value)
        {
            switch (index)
            {
                case 1 : e11 = Value.X1; e12 = Value.X2; e13 = Value.X3; break;
                case 2 : e21 = Value.X1; e22 = Value.X2; e23 = Value.X3; break;
                case 3 : e31 = Value.X1; e32 = Value.X2; e33 = Value.X3; break;
                default : throw new IndexOutOfRangeException("Tensor row index " + index.ToString());
            }
        }
        public StringVector GetColumn(int index)
        {
            switch (index)
            {
                case 1 : return new StringVector(e11, e21, e31);
                case 2 : return new StringVector(e12, e22, e32);
                case 3 : return new StringVector(e13, e23, e33);
            }
            throw new IndexOutOfRangeException("Tensor column index " + index.ToString());
        }
        public void SetColumn(int index, StringVector Value)
        {
            switch (index)
            {
                case 1 : e11 = Value.X1; e21 = Value.X2; e31 = Value.X3; break;
                case 2 : e12 = Value.X1; e22 = Value.X2; e32 = Value.X3; break;
                case 3 : e13 = Value.X1; e23 = Value.X2; e33 = Value.X3; break;
                default : throw new IndexOutOfRangeException("Tensor column index " + index.ToString());
            }
        }
        /// <summary>
        /// Computes the first invariant of this tensor.
        /// </summary>
        public string Invariant1()
        {
            // Trace: Identity gives 1 + 1 + 1 = 3.
            return e11 + e22 + e33;
        }
        /// <summary>
        /// Computes the second invariant of this tensor.
        /// </summary>
        public string Invariant2()
        {
            // Sum of the three principal 2×2 minors: Identity gives 3.
            return e11 * e22 - e21 * e12 +
                (e11 * e33 - e31 * e13) + (e22 * e33 - e32 * e23);
        }
        /// <summary>
        /// Computes the third invariant of this tensor.
        /// </summary>
        public string Invariant3()
        {
            // Determinant by the rule of Sarrus: Identity gives 1, and any isotropic tensor of
            // finite entries gives 0.
            return e11 * e22 * e33 + e21 * e32 * e13 + e12 * e23 * e31 -
                e31 * e22 * e13 - e11 * e32 * e23 - e12 * e21 * e33;
        }
        /// <summary>
        /// Multiplies all the components of this tensor by given value.
        /// </summary>
        /// <param name="r">Scaling factor.</param>
        public void Scale(string r)
        {
            Expression f = r;
            e11 *= f; e12 *= f; e13 *= f;
            e21 *= f; e22 *= f; e23 *= f;
            e31 *= f; e32 *= f; e33 *= f;
        }
        /// <summary>
        /// Sets upper off-diagonal components of this tensor equal to corresponding lower ones.
        /// </summary>
        public void ExtendSymmetric()
        {
            // The lower triangle is the source; the upper one is overwritten and the diagonal
            // kept.
            e12 = e21;
            e13 = e31;
            e23 = e32;
        }
        /// <summary>
        /// Sets upper off-diagonal components of this tensor to opposite of corresponding
        /// lower ones, and sets diagonal components to zero.
        /// </summary>
        public void ExtendAntisymmetric()
        {
            // Lower triangle is kept; the upper one gets its negation and the diagonal is zeroed,
            // so X12 = -X21.
            e12 = -e21;
            e13 = -e31;
            e23 = -e32;
            e11 = Expression.Zero;
            e22 = Expression.Zero;
            e33 = Expression.Zero;
        }
        /// <summary>
        /// Makes this tensor diagonal.
        /// </summary>
        public void MakeDiagonal()
        {
            e12 = Expression.Zero;
            e13 = Expression.Zero;
            e21 = Expression.Zero;
            e23 = Expression.Zero;
            e31 = Expression.Zero;
            e32 = Expression.Zero;
        }
        /// <summary>
        /// Returns the symmetric part of this tensor.
        /// </summary>
        public StringTensor Symmetric()
        {
            // Off-diagonal pairs are averaged: e12 = 1 and e21 = 3 both become 2. Symmetric() +
            // Antisymmetric() gives back the original tensor.
            Expression f2 = "2";
            Expression f12 = (e12 + e21) / f2;
            Expression f13 = (e13 + e31) / f2;
            Expression f23 = (e23 + e32) / f2;
            return new StringTensor(e11, f12, f13,
                f12, e22, f23,
                f13, f23, e33);
        }
        /// <summary>
        /// Returns the antisymmetric part of this tensor.
        /// </summary>
        public StringTensor Antisymmetric()
        {
            Expression f2 = "2";
            Expression f12 = (e12 - e21) / f2;
            Expression f13 = (e13 - e31) / f2;
            Expression f23 = (e23 - e32) / f2;
            // Upper entries hold half the difference, lower ones its negation: e12 = 1 and e21 = 3
            // give -1 above and 1 below.
            return new StringTensor(Expression.Zero, f12, f13,
                -f12, Expression.Zero, f23,
                -f13, -f23, Expression.Zero);
        }
        /// <summary>
        /// Returns true if this tensor is diagonal.
        /// </summary>
        public bool IsDiagonal()
        {
            return e12.IsZero() && e13.IsZero() && e21.IsZero() && 
                e23.IsZero() && e31.IsZero() && e32.IsZero();
        }
        /// <summary>
        /// Returns true if this tensor is zero.
        /// </summary>
        public bool IsZero()
        {
            return e11.IsZero() && e12.IsZero() && e13.IsZero() &&
                e21.IsZero() && e22.IsZero() && e23.IsZero() && 
                e31.IsZero() && e32.IsZero() && e33.IsZero();
        }
        /// <summary>
        /// Returns true when any component of this tensor is NaN.
        /// </summary>
        public bool IsNaN()
        {
            return e11.IsNaN() || e12.IsNaN() || e13.IsNaN() ||
                e21.IsNaN() || e22.IsNaN() || e23.IsNaN() ||
                e31.IsNaN() || e32.IsNaN() || e33.IsNaN();
        }
        /// <summary>
        /// Returns true when any component of this tensor is infinite.
        /// </summary>
        public bool IsInfinite()
        {
            return e11.IsInfinity() || e12.IsInfinity() || e13.IsInfinity() ||
                e21.IsInfinity() || e22.IsInfinity() || e23.IsInfinity() ||
                e31.IsInfinity() || e32.IsInfinity() || e33.IsInfinity();
        }
        /// <summary>
        /// Returns a tensor transposed to this one.
        /// </summary>
        public StringTensor Transposed()
        {
            return new StringTensor(e11, e21, e31,
                e12, e22, e32,
                e13, e23, e33);
        }
        /// <summary>
        /// Returns false if this tensor is singular.
        /// Otherwise, returns true, and inverse parameter is set to inverse tensor.
        /// </summary>
        public bool Inversed(out StringTensor inverse)
        {
            // Starts from NaN so every early false return leaves a NaN tensor. Assigning a struct
            // copies it, so SetColumn below never changes the static NaN.
            inverse = NaN;
            string det = this.Invariant3();
            // A determinant whose text is exactly Symbols.ZeroString counts as singular, and so
            // does a tensor with a NaN entry. A symbolic determinant that is zero but does not
            // reduce to that text goes on to division by it.
            if (det == Symbols.ZeroString || IsNaN())
            {
                return false;
            }
            StringVector v;
            // Column j of the inverse solves this * x = Ort j. The determinant is computed once
            // and reused for all three solves.
            if (!SolveVectorSystem(det, this, StringVector.Ort1, out v))
            {
                return false;
            }
            inverse.SetColumn(1, v);
            if (!SolveVectorSystem(det, this, StringVector.Ort2, out v))
            {
                return false;
            }
            inverse.SetColumn(2, v);
            if (!SolveVectorSystem(det, this, StringVector.Ort3, out v))
            {
                return false;
            }
            inverse.SetColumn(3, v);
            return true;
        }
        /// <summary>
        /// Multiplies elements of two tensors and return result.
        /// </summary>
        /// <param name="t1">First tensor to multiply.</param>
        /// <param name="t2">Second tensor to multiply.</param>
        public static StringTensor MultiplyComponents(StringTensor t1, StringTensor t2)
        {
            // Entrywise product, not the matrix product given by operator *.
            return new StringTensor(t1.e11 * t2.e11, t1.e12 * t2.e12, t1.e13 * t2.e13,
                        t1.e21 * t2.e21, t1.e22 * t2.e22, t1.e23 * t2.e23,
                        t1.e31 * t2.e31, t1.e32 * t2.e32, t1.e33 * t2.e33);
        }
        /// <summary>
        /// Divides elements of two tensors and return result.
        /// </summary>
        /// <param name="t1">First tensor to divide.</param>
        /// <param name="t2">Second tensor to divide.</param>
        public static StringTensor DivideComponents(StringTensor t1, StringTensor t2)
        {
            // Entrywise quotient; a zero entry in t2 puts a division by zero into that entry.
            return new StringTensor(t1.e11 / t2.e11, t1.e12 / t2.e12, t1.e13 / t2.e13,
                        t1.e21 / t2.e21, t1.e22 / t2.e22, t1.e23 / t2.e23,
                        t1.e31 / t2.e31, t1.e32 / t2.e32, t1.e33 / t2.e33);
        }
        /// <summary>
        /// Computes and returns interpolation of two tensors with given factor.
        /// </summary>
        /// <param name="t1">First tensor to interpolate.</param>
        /// <param name="t2">Second tensor to interpolate.</param>
        /// <param name="f">Interpolation factor.</param>
        public static StringTensor Interpolate(StringTensor t1, StringTensor t2, string f)
        {
            Expression f1 = f;
            // f = 0 returns t1 and f = 1 returns t2; values outside 0..1 extrapolate.
            Expression f2 = Expression.Unit - f1;
            return t1 * f2 + t2 * f1;
        }
        /// <summary>
        /// Adds two string tensors and returns the result.
        /// </summary>
        /// <param name="t1">First string tensor.</param>
        /// <param name="t2">Second string tensor.</param>
        public static StringTensor operator +(StringTensor t1, StringTensor t2)
        {
            return new StringTensor(t1.e11 + t2.e11, t1.e12 + t2.e12, t1.e13 + t2.e13,
                t1.e21 + t2.e21, t1.e22 + t2.e22, t1.e23 + t2.e23,
                t1.e31 + t2.e31, t1.e32 + t2.e32, t1.e33 + t2.e33);
        }
        /// <summary>
        /// Subtracts two string tensors.
        /// </summary>
        /// <param name="t1">First string tensor.</param>
        /// <param name="t2">Second string tensor to be subtracted from the first one.</param>
        public static StringTensor operator -(StringTensor t1, StringTensor t2)
        {
            return new StringTensor(t1.e11 - t2.e11, t1.e12 - t2.e12, t1.e13 - t2.e13,
                t1.e21 - t2.e21, t1.e22 - t2.e22, t1.e23 - t2.e23,
                t1.e31 - t2.e31, t1.e32 - t2.e32, t1.e33 - t2.e33);
        }
        /// <summary>
        /// Multiplies a string tensor by a scalar.
        /// </summary>
        /// <param name="r">Scalar multiplier.</param>
        /// <param name="t2">String tensor multiplier.</param>
        public static StringTensor operator *(string r, StringTensor t2)
        {
            Expression f = r;
            return new StringTensor(t2.e11 * f, t2.e12 * f, t2.e13 * f,
                        t2.e21 * f, t2.e22 * f, t2.e23 * f,
                        t2.e31 * f, t2.e32 * f, t2.e33 * f);
        }
        /// <summary>
        /// Multiplies a tensor by a scaling factor.
        /// </summary>
        /// <param name="t1">String tensor multiplier.</param>
        /// <param name="r">Scalar multiplier.</param>
        public static StringTensor operator *(StringTensor t1, string r)
        {
            Expression f = r;
            return new StringTensor(t1.e11 * f, t1.e12 * f, t1.e13 * f,
                        t1.e21 * f, t1.e22 * f, t1.e23 * f,
                        t1.e31 * f, t1.e32 * f, t1.e33 * f);
        }
        /// <summary>
        /// Multiplies two string tensors.
        /// </summary>
        /// <param name="t1">First string tensor multiplier.</param>
        /// <param name="t2">Second string tensor multiplier.</param>
        public static StringTensor operator *(StringTensor t1, StringTensor t2)
        {
            // Row-by-column matrix product. It is not commutative, so t1 * t2 and t2 * t1
            // generally differ.
            return new StringTensor(t1.e11 * t2.e11 + t1.e12 * t2.e21 + t1.e13 * t2.e31,
                        t1.e11 * t2.e12 + t1.e12 * t2.e22 + t1.e13 * t2.e32,
                        t1.e11 * t2.e13 + t1.e12 * t2.e23 + t1.e13 * t2.e33,
                        t1.e21 * t2.e11 + t1.e22 * t2.e21 + t1.e23 * t2.e31,
                        t1.e21 * t2.e12 + t1.e22 * t2.e22 + t1.e23 * t2.e32,
                        t1.e21 * t2.e13 + t1.e22 * t2.e23 + t1.e23 * t2.e33,
                        t1.e31 * t2.e11 + t1.e32 * t2.e21 + t1.e33 * t2.e31,
                        t1.e31 * t2.e12 + t1.e32 * t2.e22 + t1.e33 * t2.e32,
                        t1.e31 * t2.e13 + t1.e32 * t2.e23 + t1.e33 * t2.e33);
        }
        /// <summary>
        /// Multiplies transposed tensor with the other tensor.
        /// </summary>
        /// <param name="t1t">Transposed first string tensor.</param>
        /// <param name="t2">Second string tensor.</param>
        public static StringTensor Transposed1Product(StringTensor t1t, StringTensor t2)
        {
            // Gives the same value as t1t.Transposed() * t2 without building the transposed
            // tensor: entry (i,j) sums t1t[k,i] * t2[k,j].
            return new StringTensor(t1t.e11 * t2.e11 + t1t.e21 * t2.e21 + t1t.e31 * t2.e31,
                        t1t.e11 * t2.e12 + t1t.e21 * t2.e22 + t1t.e31 * t2.e32,
                        t1t.e11 * t2.e13 + t1t.e21 * t2.e23 + t1t.e31 * t2.e33,
                        t1t.e12 * t2.e11 + t1t.e22 * t2.e21 + t1t.e32 * t2.e31,
                        t1t.e12 * t2.e12 + t1t.e22 * t2.e22 + t1t.e32 * t2.e32,
                        t1t.e12 * t2.e13 + t1t.e22 * t2.e23 + t1t.e32 * t2.e33,
                        t1t.e13 * t2.e11 + t1t.e23 * t2.e21 + t1t.e33 * t2.e31,
                        t1t.e13 * t2.e12 + t1t.e23 * t2.e22 + t1t.e33 * t2.e32,
                        t1t.e13 * t2.e13 + t1t.e23 * t2.e23 + t1t.e33 * t2.e33);
        }
        /// <summary>
        /// Multiplies this tensor with transposed second tensor.
        /// </summary>
        /// <param name="t1">Untransposed first tensor.</param>
        /// <param name="t2t">Transposed second tensor.</param>
        public static StringTensor Transposed2Product(StringTensor t1, StringTensor t2t)
        {
            // Gives the same value as t1 * t2t.Transposed(): entry (i,j) sums t1[i,k] * t2t[j,k].
            return new StringTensor(t1.e11 * t2t.e11 + t1.e12 * t2t.e12 + t1.e13 * t2t.e13,
                        t1.e11 * t2t.e21 + t1.e12 * t2t.e22 + t1.e13 * t2t.e23,
                        t1.e11 * t2t.e31 + t1.e12 * t2t.e32 + t1.e13 * t2t.e33,
                        t1.e21 * t2t.e11 + t1.e22 * t2t.e12 + t1.e23 * t2t.e13,
                        t1.e21 * t2t.e21 + t1.e22 * t2t.e22 + t1.e23 * t2t.e23,
                        t1.e21 * t2t.e31 + t1.e22 * t2t.e32 + t1.e23 * t2t.e33,
                        t1.e31 * t2t.e11 + t1.e32 * t2t.e12 + t1.e33 * t2t.e13,
                        t1.e31 * t2t.e21 + t1.e32 * t2t.e22 + t1.e33 * t2t.e23,
                        t1.e31 * t2t.e31 + t1.e32 * t2t.e32 + t1.e33 * t2t.e33);
        }
        /// <summary>
        /// Multiplies a string tensor by a string vector.
        /// </summary>
        /// <param name="t">String tensor to multiply.</param>
        /// <param name="v">String vector to multiply.</param>
        public static StringVector operator *(StringTensor t, StringVector v)
        {
            // v is taken as a column, so result component i is row i of t dotted with v.
            Expression f2x1 = v.X1;
            Expression f2x2 = v.X2;
            Expression f2x3 = v.X3;
            return new StringVector(t.e11 * f2x1 + t.e12 * f2x2 + t.e13 * f2x3,
                                 t.e21 * f2x1 + t.e22 * f2x2 + t.e23 * f2x3,
                                 t.e31 * f2x1 + t.e32 * f2x2 + t.e33 * f2x3);
        }
        /// <summary>
        /// Multiplies a string vector by a string tensor.
        /// </summary>
        /// <param name="v">String vector to multiply.</param>
        /// <param name="t">String tensor to multiply.</param>
        public static StringVector operator *(StringVector v, StringTensor t)
        {
            // v is taken as a row, so result component j is v dotted with column j of t. This
            // equals t.Transposed() * v.
            Expression f1x1 = v.X1;
            Expression f1x2 = v.X2;
            Expression f1x3 = v.X3;
            return new StringVector(f1x1 * t.e11 + f1x2 * t.e21 + f1x3 * t.e31,
                                    f1x1 * t.e12 + f1x2 * t.e22 + f1x3 * t.e32,
                                    f1x1 * t.e13 + f1x2 * t.e23 + f1x3 * t.e33);
        }
        /// <summary>
        /// Multiplies transposed tensor with the vector.
        /// </summary>
        /// <param name="tt">Transposed first string tensor.</param>
        /// <param name="v">Vector to multiply.</param>
        public static StringVector TransposedVectorProduct(StringTensor tt, StringVector v)
        {
            Expression fx1 = v.X1;
            Expression fx2 = v.X2;
            Expression fx3 = v.X3;
            // Equals tt.Transposed() * v, which has the same value as v * tt; only the order of
            // factors inside each term differs.
            return new StringVector(tt.e11 * fx1 + tt.e21 * fx2 + tt.e31 * fx3,
                                    tt.e12 * fx1 + tt.e22 * fx2 + tt.e32 * fx3,
                                    tt.e13 * fx1 + tt.e23 * fx2 + tt.e33 * fx3);
        }
        /// <summary>
        /// Multiplies the vector with transposed tensor.
        /// </summary>
        /// <param name="v">Vector to multiply.</param>
        /// <param name="tt">Transposed first string tensor.</param>
        public static StringVector VectorTransposedProduct(StringVector v, StringTensor tt)
        {
            Expression fx1 = v.X1;
            Expression fx2 = v.X2;
            Expression fx3 = v.X3;
            // Equals v * tt.Transposed(), which has the same value as tt * v.
            return new StringVector(fx1 * tt.e11 + fx2 * tt.e12 + fx3 * tt.e13,
                                    fx1 * tt.e21 + fx2 * tt.e22 + fx3 * tt.e23,
                                    fx1 * tt.e31 + fx2 * tt.e32 + fx3 * tt.e33);
        }
        /// <summary>
        /// Divides a string tensor by scalar.
        /// </summary>
        /// <param name="t1">String tensor to be divided.</param>
        /// <param name="r">Scalar divisor.</param>
        public static StringTensor operator /(StringTensor t1, string r)
        {
            Expression f = r;
            return new StringTensor(t1.e11 / f, t1.e12 / f, t1.e13 / f,
                t1.e21 / f, t1.e22 / f, t1.e23 / f,
                t1.e31 / f, t1.e32 / f, t1.e33 / f);
        }
        /// <summary>
        /// Divides a scalar by a string tensor.
        /// </summary>
        /// <param name="r">Scalar dividend.</param>
        /// <param name="t2">String tensor divisor.</param>
        public static StringTensor operator /(string r, StringTensor t2)
        {
            // r times the inverse of t2. When t2 is singular the NaN tensor set by Inversed comes
            // back unscaled.
            StringTensor i;
            if (t2.Inversed(out i))
            {
                i.Scale(r);
            }
            return i;
        }
        /// <summary>
        /// Divides a string vector by string tensor.
        /// </summary>
        /// <param name="v1">String vector to divide by string tensor.</param>
        /// <param name="t2">String tensor divisor.</param>
        public static StringVector operator /(StringVector v1, StringTensor t2)
        {
            StringTensor i;
            if (t2.Inversed(out i))
            {
                // Multiplies from the right with v1 as a row, so this solves x * t2 = v1, not t2 *
                // x = v1.
                return v1 * i;
            }
            return StringVector.NaN;
        }
        /// <summary>
        /// Divides one string tensor by other string tensor.
        /// </summary>
        /// <param name="t1">String tensor divided.</param>
        /// <param name="t2">String tensor divisor.</param>
        public static StringTensor operator /(StringTensor t1, StringTensor t2)
        {
            StringTensor i;
            if (t2.Inversed(out i))
            {
                // Right division: t1 times the inverse of t2, which generally differs from the
                // inverse of t2 times t1.
                return t1 * i;
            }
            return NaN;
        }
        /// <summary>
        /// Raises this tensor to power on.
        /// </summary>
        /// <param name="n">Power exponent.</param>
        public StringTensor Power(int n)
        {
            // n = 0 returns Identity even for a singular or NaN tensor. int.MinValue makes
            // Math.Abs throw OverflowException.
            StringTensor result = StringTensor.Identity;
            if (n != 0)
            {
                int N = Math.Abs(n);
                for (int i = 1; i <= N; i++)
                {
                    // |n| symbolic matrix products; each one makes the expressions larger.
                    result *= this;
                }
                if (n < 0)
                {
                    StringTensor inv;
                    // For negative n the power is formed first and then inverted, i.e. (A^|n|)^-1.
                    // A singular power gives NaN.
                    if (result.Inversed(out inv))
                    {
                        result = inv;
                    }
                    else
                    {
                        result = StringTensor.NaN;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Return a string description of this tensor.
        /// </summary>
        public override string ToString()
        {
            // Nine entries in row-major order, space-separated in one pair of parentheses.
            return "(" + (string)e11 + " " + (string)e12 + " " + (string)e13 + " " +
                (string)e21 + " " + (string)e22 + " " + (string)e23 + " " +
                (string)e31 + " " + (string)e32 + " " + (string)e33 + ")";
        }
        /// <summary>
        /// Solves the system of inear vector equations for given tensor.
        /// </summary>
        /// <param name="det">Determinant of the tensor.</param>
        /// <param name="a">Tensor in the system of linear vector equations.</param>
        /// <param name="b">Vector in the system of linear vector equations.</param>
        /// <param name="x">Solution of the system of linear vector equations: a * x = b.</param>
        /// <returns>True if solution exists, and false if the system is degenerated.</returns>
        public static bool SolveVectorSystem(string det, StringTensor a, StringVector b, out StringVector x)
        {
            // Left as NaN when the system is reported as degenerate.
            x = StringVector.NaN;
            // det must be the determinant of a; it is not checked, and a wrong value scales every
            // component of x by the ratio of the true to the given determinant. Only exactly
            // Symbols.ZeroString counts as degenerate.
            if (det == Symbols.ZeroString)
            {
                return false;
            }
            Expression d = det;
            Expression fb1 = b.X1;
            Expression fb2 = b.X2;
            Expression fb3 = b.X3;
            Expression f;
            // Cramer's rule: replace column 1 of a by b. With a = Identity and b = (2 3 4) this
            // gives 2 / 1 = 2 for X1.
            StringTensor m = new StringTensor(fb1, a.e12, a.e13,
                fb2, a.e22, a.e23,
                fb3, a.e32, a.e33);
            f = m.Invariant3();
            x.X1 = f / d;
            // Column 2 replaced by b; the same example gives X2 = 3.
            m = new StringTensor(a.e11, fb1, a.e13,
                a.e21, fb2, a.e23,
                a.e31, fb3, a.e33);
            f = m.Invariant3();
            x.X2 = f / d;
            // Column 3 replaced by b; the same example gives X3 = 4.
            m = new StringTensor(a.e11, a.e12, fb1,
                a.e21, a.e22, fb2,
                a.e31, a.e32, fb3);
            f = m.Invariant3();
            x.X3 = f / d;
            return true;
        }
        /// <summary>
        /// Solves system of linear vector equations.
        /// </summary>
        /// <param name="a">Tensor in the system of linear vector equations.</param>
        /// <param name="b">Vector in the system of linear vector equations.</param>
        /// <param name="x">Solution of the system of linear vector equations: a * x = b.</param>
        /// <returns>True if solution exists, and false if the system is degenerated.</returns>
        public static bool SolveVectorSystem(StringTensor a, StringVector b, out StringVector x)
        {
            // Computes the determinant here. Callers solving several right-hand sides for one
            // tensor can pass it once to the overload above, as Inversed does.
            string det = a.Invariant3();
            return SolveVectorSystem(det, a, b, out x);
        }
    }
}
