/*
 * Connects bool[] operands to the expression engine's generic operator bases. Each sealed class
 * overrides TypedOperation for one fixed combination of operand and result types. It wraps
 * incoming arrays in BVector or Vector, applies one Mathematics.LA operator or static method, and
 * returns the Data of the result; only the element count is read straight from the array. Not, And
 * and Or work on bool arrays and bools. Multiply combines bool arrays with double arrays or
 * scalars and yields double arrays. The comparison families take double arrays or scalars and
 * yield bool arrays.
 */
using Analytics;
using Analytics.Operators.Collections;
using Mathematics;
using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Counts elements: the result is operand.Length widened to double, so {true, false, true}
    /// gives 3.0 and an empty array gives 0.0. There is no null check here, unlike MatrixNumber, so
    /// a null operand raises NullReferenceException at the Length access.
    /// </summary>
    public sealed class BoolArrayNumber : GenericNumberOperator<bool[], double>
    {
        protected override double TypedOperation(bool[] operand)
        {
            return operand.Length;
        }
    }

    public sealed class BoolArrayNot : BaseGenericNotOperator<bool[], bool[]>
    {
        protected override bool[] TypedOperation(bool[] operand)
        {
            // Wrapping lets negation go through BVector's overloaded ! operator, and the method
            // returns that result's Data as the bool[] the base class expects.
            BVector bv = new BVector(operand);

            return (!bv).Data;
        }
    }

    public sealed class BoolArrayAnd : BaseGenericAndOperator<bool[], bool[], bool[]>
    {
        protected override bool[] TypedOperation(bool[] operand1, bool[] operand2)
        {
            // Both operands are wrapped, so the BVector & BVector overload is chosen. No length
            // comparison is made here, so any handling of arrays of different lengths rests with
            // that operator.
            BVector left = new BVector(operand1);
            BVector right = new BVector(operand2);

            return (left & right).Data;
        }
    }

    public sealed class BoolArrayBoolAnd : BaseGenericAndOperator<bool[], bool, bool[]>
    {
        protected override bool[] TypedOperation(bool[] operand1, bool operand2)
        {
            // Only the array is wrapped and the bool stays a plain value, so the BVector & bool
            // overload is used with the vector on the left.
            BVector left = new BVector(operand1);

            return (left & operand2).Data;
        }
    }

    public sealed class BoolBoolArrayAnd : BaseGenericAndOperator<bool, bool[], bool[]>
    {
        protected override bool[] TypedOperation(bool operand1, bool[] operand2)
        {
            // Counterpart of BoolArrayBoolAnd with the scalar first; the call keeps that order and
            // uses the bool & BVector overload.
            BVector right = new BVector(operand2);

            return (operand1 & right).Data;
        }
    }

    public sealed class BoolArrayOr : BaseGenericOrOperator<bool[], bool[], bool[]>
    {
        protected override bool[] TypedOperation(bool[] operand1, bool[] operand2)
        {
            // Same steps as BoolArrayAnd, but combined through BVector's | operator.
            BVector left = new BVector(operand1);
            BVector right = new BVector(operand2);

            return (left | right).Data;
        }
    }

    public sealed class BoolArrayBoolOr : BaseGenericOrOperator<bool[], bool, bool[]>
    {
        protected override bool[] TypedOperation(bool[] operand1, bool operand2)
        {
            // The scalar bool is passed to the BVector | bool overload as is, without being turned
            // into a vector.
            BVector left = new BVector(operand1);

            return (left | operand2).Data;
        }
    }

    public sealed class BoolBoolArrayOr : BaseGenericOrOperator<bool, bool[], bool[]>
    {
        protected override bool[] TypedOperation(bool operand1, bool[] operand2)
        {
            // The bool operand stays on the left, matching the order in which this class receives
            // its operands.
            BVector right = new BVector(operand2);

            return (operand1 | right).Data;
        }
    }

    public sealed class ArrayBoolMultiply : GenericMultiplyOperator<double[], bool[], double[]>
    {
        protected override double[] TypedOperation(double[] operand1, bool[] operand2)
        {
            // The double array becomes a Vector and the bool array a BVector. Vector * BVector
            // yields a value whose Data is double[], which is why the result type here is double[]
            // rather than bool[].
            Vector vector = new Vector(operand1);
            BVector bvector = new BVector(operand2);

            return (vector * bvector).Data;
        }
    }

    public sealed class BoolArrayMultiply : GenericMultiplyOperator<bool[], double[], double[]>
    {
        protected override double[] TypedOperation(bool[] operand1, double[] operand2)
        {
            // Operand order is kept: the BVector stays on the left, so the BVector * Vector
            // overload is used instead of the Vector * BVector one in ArrayBoolMultiply.
            BVector bvector = new BVector(operand1);
            Vector vector = new Vector(operand2);

            return (bvector * vector).Data;
        }
    }

    public sealed class RealBoolArrayMultiply : GenericMultiplyOperator<double, bool[], double[]>
    {
        protected override double[] TypedOperation(double operand1, bool[] operand2)
        {
            // Only the bool array needs wrapping; the double scalar goes straight into the double
            // * BVector overload.
            BVector bvector = new BVector(operand2);

            return (operand1 * bvector).Data;
        }
    }

    public sealed class BoolArrayRealMultiply : GenericMultiplyOperator<bool[], double, double[]>
    {
        protected override double[] TypedOperation(bool[] operand1, double operand2)
        {
            // The scalar-on-the-right form, resolved through the BVector * double overload.
            BVector bvector = new BVector(operand1);

            return (bvector * operand2).Data;
        }
    }

    public sealed class ArrayGreater : BaseGenericGreaterOperator<double[], double[], bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double[] operand2)
        {
            // Comparisons take real data and produce booleans. Both operands are wrapped as
            // Vector, and the static BVector.GreaterThan builds the boolean result whose Data is
            // returned.
            Vector left = new Vector(operand1);
            Vector right = new Vector(operand2);

            return BVector.GreaterThan(left, right).Data;
        }
    }

    public sealed class ArrayRealGreater : BaseGenericGreaterOperator<double[], double, bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double operand2)
        {
            Vector left = new Vector(operand1);

            // With the scalar on the right, the (Vector, double) overload of GreaterThan is called
            // directly, and no vector is built from the scalar.
            return BVector.GreaterThan(left, operand2).Data;
        }
    }

    public sealed class RealArrayGreater : BaseGenericGreaterOperator<double, double[], bool[]>
    {
        protected override bool[] TypedOperation(double operand1, double[] operand2)
        {
            Vector right = new Vector(operand2);

            // The scalar is passed first, so the comparison keeps operand1 on the left. It is not
            // rewritten as a LessThan with the arguments swapped.
            return BVector.GreaterThan(operand1, right).Data;
        }
    }

    /// <summary>
    /// Follows the same three-form pattern as the Greater family, routed to
    /// BVector.GreaterThanOrEqual.
    /// </summary>
    public sealed class ArrayGreaterorequal : BaseGenericGreaterorequalOperator<double[], double[], bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double[] operand2)
        {
            Vector left = new Vector(operand1);
            Vector right = new Vector(operand2);

            return BVector.GreaterThanOrEqual(left, right).Data;
        }
    }

    public sealed class ArrayRealGreaterorequal : BaseGenericGreaterorequalOperator<double[], double, bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double operand2)
        {
            Vector left = new Vector(operand1);

            // Array-versus-scalar form, using the (Vector, double) overload.
            return BVector.GreaterThanOrEqual(left, operand2).Data;
        }
    }

    public sealed class RealArrayGreaterorequal : BaseGenericGreaterorequalOperator<double, double[], bool[]>
    {
        protected override bool[] TypedOperation(double operand1, double[] operand2)
        {
            Vector right = new Vector(operand2);

            // Scalar-versus-array form, keeping the scalar as the left argument.
            return BVector.GreaterThanOrEqual(operand1, right).Data;
        }
    }

    /// <summary>
    /// Same pattern again, through BVector.LessThan.
    /// </summary>
    public sealed class ArrayLess : BaseGenericLessOperator<double[], double[], bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double[] operand2)
        {
            Vector left = new Vector(operand1);
            Vector right = new Vector(operand2);

            return BVector.LessThan(left, right).Data;
        }
    }

    public sealed class ArrayRealLess : BaseGenericLessOperator<double[], double, bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double operand2)
        {
            Vector left = new Vector(operand1);

            // The scalar is the right-hand argument of LessThan, in the order received.
            return BVector.LessThan(left, operand2).Data;
        }
    }

    public sealed class RealArrayLess : BaseGenericLessOperator<double, double[], bool[]>
    {
        protected override bool[] TypedOperation(double operand1, double[] operand2)
        {
            Vector right = new Vector(operand2);

            // The scalar is the left-hand argument of LessThan, so this class and ArrayRealGreater
            // do not share one code path.
            return BVector.LessThan(operand1, right).Data;
        }
    }

    /// <summary>
    /// Same three forms, through BVector.LessThanOrEqual.
    /// </summary>
    public sealed class ArrayLessorequal : BaseGenericLessorequalOperator<double[], double[], bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double[] operand2)
        {
            Vector left = new Vector(operand1);
            Vector right = new Vector(operand2);

            return BVector.LessThanOrEqual(left, right).Data;
        }
    }

    public sealed class ArrayRealLessorequal : BaseGenericLessorequalOperator<double[], double, bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double operand2)
        {
            Vector left = new Vector(operand1);

            return BVector.LessThanOrEqual(left, operand2).Data;
        }
    }

    public sealed class RealArrayLessorequal : BaseGenericLessorequalOperator<double, double[], bool[]>
    {
        protected override bool[] TypedOperation(double operand1, double[] operand2)
        {
            Vector right = new Vector(operand2);

            return BVector.LessThanOrEqual(operand1, right).Data;
        }
    }

    /// <summary>
    /// Exact comparison through BVector.Equal. ArrayApproximately below has the same shape and
    /// differs only in calling ApproxEqual.
    /// </summary>
    public sealed class ArrayIdentically : BaseGenericIdenticallyOperator<double[], double[], bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double[] operand2)
        {
            Vector left = new Vector(operand1);
            Vector right = new Vector(operand2);

            return BVector.Equal(left, right).Data;
        }
    }

    public sealed class ArrayRealIdentically : BaseGenericIdenticallyOperator<double[], double, bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double operand2)
        {
            Vector left = new Vector(operand1);

            // Compares each entry of the wrapped vector against the single double through the
            // (Vector, double) overload of Equal.
            return BVector.Equal(left, operand2).Data;
        }
    }

    public sealed class RealArrayIdentically : BaseGenericIdenticallyOperator<double, double[], bool[]>
    {
        protected override bool[] TypedOperation(double operand1, double[] operand2)
        {
            Vector right = new Vector(operand2);

            return BVector.Equal(operand1, right).Data;
        }
    }

    /// <summary>
    /// Same shape as ArrayIdentically, but calls BVector.ApproxEqual; how close counts as equal is
    /// decided inside that method, as no tolerance is passed here.
    /// </summary>
    public sealed class ArrayApproximately : BaseGenericApproximatelyOperator<double[], double[], bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double[] operand2)
        {
            Vector left = new Vector(operand1);
            Vector right = new Vector(operand2);

            return BVector.ApproxEqual(left, right).Data;
        }
    }

    public sealed class ArrayRealApproximately : BaseGenericApproximatelyOperator<double[], double, bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double operand2)
        {
            Vector left = new Vector(operand1);

            // The scalar goes straight to ApproxEqual without any tolerance argument.
            return BVector.ApproxEqual(left, operand2).Data;
        }
    }

    public sealed class RealArrayApproximately : BaseGenericApproximatelyOperator<double, double[], bool[]>
    {
        protected override bool[] TypedOperation(double operand1, double[] operand2)
        {
            Vector right = new Vector(operand2);

            return BVector.ApproxEqual(operand1, right).Data;
        }
    }

    /// <summary>
    /// Inequality through BVector.NotEqual, in the same array-array, array-scalar and scalar-array
    /// forms as the other comparisons.
    /// </summary>
    public sealed class ArrayNotequal : BaseGenericNotequalOperator<double[], double[], bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double[] operand2)
        {
            Vector left = new Vector(operand1);
            Vector right = new Vector(operand2);

            return BVector.NotEqual(left, right).Data;
        }
    }

    public sealed class ArrayRealNotequal : BaseGenericNotequalOperator<double[], double, bool[]>
    {
        protected override bool[] TypedOperation(double[] operand1, double operand2)
        {
            Vector left = new Vector(operand1);

            return BVector.NotEqual(left, operand2).Data;
        }
    }

    public sealed class RealArrayNotequal : BaseGenericNotequalOperator<double, double[], bool[]>
    {
        protected override bool[] TypedOperation(double operand1, double[] operand2)
        {
            Vector right = new Vector(operand2);

            // The scalar is passed first, keeping the operand order this class receives.
            return BVector.NotEqual(operand1, right).Data;
        }
    }
}
