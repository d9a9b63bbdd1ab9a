/*
 * Supplies the two-dimensional counterparts of the bool array operators. bool[,] and double[,]
 * operands are wrapped in BMatrix and RMatrix, one overloaded operator or static BMatrix method
 * does the work, and the wrapper's Data is returned as the two-dimensional result. Not, And and Or
 * stay boolean. Multiply combines bool matrices with real matrices or scalars and yields
 * double[,]. The comparison families turn real matrices and scalars into bool[,] results. Each
 * class passes its operands on in the order it received them.
 */
using Analytics;
using Analytics.Operators.Collections;
using Mathematics;
using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Counts elements from the wrapped matrix's dimensions rather than from the raw array's
    /// Length, which is what MatrixNumber reads.
    /// </summary>
    public sealed class BoolMatrixNumber : GenericNumberOperator<bool[,], double>
    {
        protected override double TypedOperation(bool[,] operand)
        {
            // The operand goes straight to the BMatrix constructor; nothing here checks it for
            // null.
            BMatrix matrix = new BMatrix(operand);

            // RowCount * ColumnCount is multiplied as returned and only then widened to double. A
            // matrix reporting 3 rows and 4 columns gives 12.0.
            return matrix.RowCount * matrix.ColumnCount;
        }
    }

    public sealed class BoolMatrixNot : BaseGenericNotOperator<bool[,], bool[,]>
    {
        protected override bool[,] TypedOperation(bool[,] operand)
        {
            // Negation goes through BMatrix's ! operator, and its Data is the bool[,] handed back.
            BMatrix bm = new BMatrix(operand);

            return (!bm).Data;
        }
    }

    public sealed class BoolMatrixAnd : BaseGenericAndOperator<bool[,], bool[,], bool[,]>
    {
        protected override bool[,] TypedOperation(bool[,] operand1, bool[,] operand2)
        {
            // Both matrices are wrapped so the BMatrix & BMatrix overload applies. Nothing here
            // compares their row and column counts, so any mismatch is left to that operator.
            BMatrix left = new BMatrix(operand1);
            BMatrix right = new BMatrix(operand2);

            return (left & right).Data;
        }
    }

    public sealed class BoolMatrixBoolAnd : BaseGenericAndOperator<bool[,], bool, bool[,]>
    {
        protected override bool[,] TypedOperation(bool[,] operand1, bool operand2)
        {
            // Only the matrix is wrapped; the bool goes to the BMatrix & bool overload as a plain
            // value.
            BMatrix left = new BMatrix(operand1);

            return (left & operand2).Data;
        }
    }

    public sealed class BoolBoolMatrixAnd : BaseGenericAndOperator<bool, bool[,], bool[,]>
    {
        protected override bool[,] TypedOperation(bool operand1, bool[,] operand2)
        {
            // The scalar bool stays on the left, so the bool & BMatrix overload is the one chosen.
            BMatrix right = new BMatrix(operand2);

            return (operand1 & right).Data;
        }
    }

    public sealed class BoolMatrixOr : BaseGenericOrOperator<bool[,], bool[,], bool[,]>
    {
        protected override bool[,] TypedOperation(bool[,] operand1, bool[,] operand2)
        {
            // Same steps as BoolMatrixAnd, but through BMatrix's | operator.
            BMatrix left = new BMatrix(operand1);
            BMatrix right = new BMatrix(operand2);

            return (left | right).Data;
        }
    }

    public sealed class BoolMatrixBoolOr : BaseGenericOrOperator<bool[,], bool, bool[,]>
    {
        protected override bool[,] TypedOperation(bool[,] operand1, bool operand2)
        {
            // The matrix stays on the left of the BMatrix | bool overload.
            BMatrix left = new BMatrix(operand1);

            return (left | operand2).Data;
        }
    }

    public sealed class BoolBoolMatrixOr : BaseGenericOrOperator<bool, bool[,], bool[,]>
    {
        protected override bool[,] TypedOperation(bool operand1, bool[,] operand2)
        {
            // Scalar-first form of Or, keeping the order this class receives.
            BMatrix right = new BMatrix(operand2);

            return (operand1 | right).Data;
        }
    }

    public sealed class MatrixBoolMultiply : GenericMultiplyOperator<double[,], bool[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, bool[,] operand2)
        {
            // The real matrix becomes an RMatrix and the bool matrix a BMatrix. RMatrix * BMatrix
            // yields a result whose Data is double[,], which sets this class's result type.
            // Whether the shapes must be equal or merely compatible for multiplication is decided
            // by that operator, since nothing is checked here.
            RMatrix matrix = new RMatrix(operand1);
            BMatrix bmatrix = new BMatrix(operand2);

            return (matrix * bmatrix).Data;
        }
    }

    public sealed class BoolMatrixMultiply : GenericMultiplyOperator<bool[,], double[,], double[,]>
    {
        protected override double[,] TypedOperation(bool[,] operand1, double[,] operand2)
        {
            // The order is reversed from MatrixBoolMultiply: BMatrix * RMatrix is a separate
            // overload, which matters if that operator means matrix multiplication, where order
            // changes the result.
            BMatrix bmatrix = new BMatrix(operand1);
            RMatrix matrix = new RMatrix(operand2);

            return (bmatrix * matrix).Data;
        }
    }

    public sealed class RealBoolMatrixMultiply : GenericMultiplyOperator<double, bool[,], double[,]>
    {
        protected override double[,] TypedOperation(double operand1, bool[,] operand2)
        {
            // Only the bool matrix is wrapped; the real scalar is passed to the double * BMatrix
            // overload as is.
            BMatrix bmatrix = new BMatrix(operand2);

            return (operand1 * bmatrix).Data;
        }
    }

    public sealed class BoolMatrixRealMultiply : GenericMultiplyOperator<bool[,], double, double[,]>
    {
        protected override double[,] TypedOperation(bool[,] operand1, double operand2)
        {
            // Scalar-on-the-right form, resolved through BMatrix * double, which also yields a
            // real matrix.
            BMatrix bmatrix = new BMatrix(operand1);

            return (bmatrix * operand2).Data;
        }
    }

    public sealed class MatrixGreater : BaseGenericGreaterOperator<double[,], double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            // Real matrices are compared to give booleans. Both sides are wrapped as RMatrix, and
            // the static BMatrix.GreaterThan builds the boolean matrix whose Data is returned.
            RMatrix left = new RMatrix(operand1);
            RMatrix right = new RMatrix(operand2);

            return BMatrix.GreaterThan(left, right).Data;
        }
    }

    public sealed class MatrixRealGreater : BaseGenericGreaterOperator<double[,], double, bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double operand2)
        {
            // The scalar stays a double, and the (RMatrix, double) overload of GreaterThan
            // compares against it without building a matrix.
            RMatrix left = new RMatrix(operand1);

            return BMatrix.GreaterThan(left, operand2).Data;
        }
    }

    public sealed class RealMatrixGreater : BaseGenericGreaterOperator<double, double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double operand1, double[,] operand2)
        {
            // The scalar is the first argument, so the comparison is scalar-to-matrix in the order
            // received, not a swapped LessThan.
            RMatrix right = new RMatrix(operand2);

            return BMatrix.GreaterThan(operand1, right).Data;
        }
    }

    /// <summary>
    /// Same three forms as the Greater family, routed to BMatrix.GreaterThanOrEqual.
    /// </summary>
    public sealed class MatrixGreaterorequal : BaseGenericGreaterorequalOperator<double[,], double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            RMatrix left = new RMatrix(operand1);
            RMatrix right = new RMatrix(operand2);

            return BMatrix.GreaterThanOrEqual(left, right).Data;
        }
    }

    public sealed class MatrixRealGreaterorequal : BaseGenericGreaterorequalOperator<double[,], double, bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double operand2)
        {
            RMatrix left = new RMatrix(operand1);

            // Matrix-versus-scalar form, through the (RMatrix, double) overload.
            return BMatrix.GreaterThanOrEqual(left, operand2).Data;
        }
    }

    public sealed class RealMatrixGreaterorequal : BaseGenericGreaterorequalOperator<double, double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double operand1, double[,] operand2)
        {
            RMatrix right = new RMatrix(operand2);

            // Scalar-versus-matrix form, keeping the scalar as the left argument.
            return BMatrix.GreaterThanOrEqual(operand1, right).Data;
        }
    }

    /// <summary>
    /// Same pattern, through BMatrix.LessThan.
    /// </summary>
    public sealed class MatrixLess : BaseGenericLessOperator<double[,], double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            RMatrix left = new RMatrix(operand1);
            RMatrix right = new RMatrix(operand2);

            return BMatrix.LessThan(left, right).Data;
        }
    }

    public sealed class MatrixRealLess : BaseGenericLessOperator<double[,], double, bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double operand2)
        {
            RMatrix left = new RMatrix(operand1);

            // The scalar is the right-hand argument of LessThan.
            return BMatrix.LessThan(left, operand2).Data;
        }
    }

    public sealed class RealMatrixLess : BaseGenericLessOperator<double, double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double operand1, double[,] operand2)
        {
            RMatrix right = new RMatrix(operand2);

            // The scalar is the left-hand argument; this stays distinct from MatrixRealGreater
            // even though the two read alike.
            return BMatrix.LessThan(operand1, right).Data;
        }
    }

    /// <summary>
    /// Same three forms, through BMatrix.LessThanOrEqual.
    /// </summary>
    public sealed class MatrixLessorequal : BaseGenericLessorequalOperator<double[,], double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            RMatrix left = new RMatrix(operand1);
            RMatrix right = new RMatrix(operand2);

            return BMatrix.LessThanOrEqual(left, right).Data;
        }
    }

    public sealed class MatrixRealLessorequal : BaseGenericLessorequalOperator<double[,], double, bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double operand2)
        {
            RMatrix left = new RMatrix(operand1);

            return BMatrix.LessThanOrEqual(left, operand2).Data;
        }
    }

    public sealed class RealMatrixLessorequal : BaseGenericLessorequalOperator<double, double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double operand1, double[,] operand2)
        {
            RMatrix right = new RMatrix(operand2);

            return BMatrix.LessThanOrEqual(operand1, right).Data;
        }
    }

    /// <summary>
    /// Exact comparison through BMatrix.Equal. MatrixApproximately below has the same shape and
    /// differs only in calling ApproxEqual.
    /// </summary>
    public sealed class MatrixIdentically : BaseGenericIdenticallyOperator<double[,], double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            RMatrix left = new RMatrix(operand1);
            RMatrix right = new RMatrix(operand2);

            return BMatrix.Equal(left, right).Data;
        }
    }

    public sealed class MatrixRealIdentically : BaseGenericIdenticallyOperator<double[,], double, bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double operand2)
        {
            RMatrix left = new RMatrix(operand1);

            // The single double is compared through the (RMatrix, double) overload of Equal.
            return BMatrix.Equal(left, operand2).Data;
        }
    }

    public sealed class RealMatrixIdentically : BaseGenericIdenticallyOperator<double, double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double operand1, double[,] operand2)
        {
            RMatrix right = new RMatrix(operand2);

            return BMatrix.Equal(operand1, right).Data;
        }
    }

    /// <summary>
    /// Same shape as MatrixIdentically, but calls BMatrix.ApproxEqual; no tolerance is passed here,
    /// so closeness is decided inside that method.
    /// </summary>
    public sealed class MatrixApproximately : BaseGenericApproximatelyOperator<double[,], double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            RMatrix left = new RMatrix(operand1);
            RMatrix right = new RMatrix(operand2);

            return BMatrix.ApproxEqual(left, right).Data;
        }
    }

    public sealed class MatrixRealApproximately : BaseGenericApproximatelyOperator<double[,], double, bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double operand2)
        {
            RMatrix left = new RMatrix(operand1);

            // The scalar goes to ApproxEqual with no tolerance argument, as in the matrix-matrix
            // form.
            return BMatrix.ApproxEqual(left, operand2).Data;
        }
    }

    public sealed class RealMatrixApproximately : BaseGenericApproximatelyOperator<double, double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double operand1, double[,] operand2)
        {
            RMatrix right = new RMatrix(operand2);

            return BMatrix.ApproxEqual(operand1, right).Data;
        }
    }

    /// <summary>
    /// Inequality through BMatrix.NotEqual, in the same matrix-matrix, matrix-scalar and
    /// scalar-matrix forms as the other comparisons.
    /// </summary>
    public sealed class MatrixNotequal : BaseGenericNotequalOperator<double[,], double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            RMatrix left = new RMatrix(operand1);
            RMatrix right = new RMatrix(operand2);

            return BMatrix.NotEqual(left, right).Data;
        }
    }

    public sealed class MatrixRealNotequal : BaseGenericNotequalOperator<double[,], double, bool[,]>
    {
        protected override bool[,] TypedOperation(double[,] operand1, double operand2)
        {
            RMatrix left = new RMatrix(operand1);

            return BMatrix.NotEqual(left, operand2).Data;
        }
    }

    public sealed class RealMatrixNotequal : BaseGenericNotequalOperator<double, double[,], bool[,]>
    {
        protected override bool[,] TypedOperation(double operand1, double[,] operand2)
        {
            RMatrix right = new RMatrix(operand2);

            // The scalar is passed first, keeping the order this class receives.
            return BMatrix.NotEqual(operand1, right).Data;
        }
    }
}
