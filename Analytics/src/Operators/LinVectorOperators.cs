/*
 * Binds arithmetic operators to double[] operands: multiplication by a scalar from either side,
 * division by a scalar, addition, subtraction, negation and dot product. Each wraps its arrays in
 * Mathematics.LA.Vector, applies the matching Vector operator, and returns the result's Data
 * array, or a double for the dot product. The generic base class of each operator carries the
 * operand and result types, so each class only supplies TypedOperation. VectorAppriximatelyEqual
 * compares two Vector3D values through object.Equals.
 */
using System;
using Analytics;
using Analytics.Operators;

namespace Analytics.Operators
{
    public sealed class ArrayRealMultiply : GenericMultiplyOperator<double[], double, double[]>
    {
        protected override double[] TypedOperation(double[] operand1, double operand2)
        {
            Mathematics.LA.Vector aVector = new Mathematics.LA.Vector(operand1);
            return (aVector * operand2).Data;
        }
    }// class ArrayRealMultiply

    /// <summary>
    /// A separate class is needed for a scalar on the left, because the generic arguments fix the
    /// operand order: 2 * a matches this class, while a * 2 matches ArrayRealMultiply.
    /// </summary>
    public sealed class RealArrayMultiply : GenericMultiplyOperator<double, double[], double[]>
    {
        protected override double[] TypedOperation(double operand1, double[] operand2)
        {
            Mathematics.LA.Vector aVector = new Mathematics.LA.Vector(operand2);
            return (operand1 * aVector).Data;
        }
    }// class RealArrayMultiply

    public sealed class ArrayRealDivide : GenericDivideOperator<double[], double, double[]>
    {
        protected override double[] TypedOperation(double[] operand1, double operand2)
        {
            Mathematics.LA.Vector aVector = new Mathematics.LA.Vector(operand1);
            return (aVector / operand2).Data;
        }
    }// class ArrayRealDivide

    public sealed class ArrayAdd : GenericAddOperator<double[], double[], double[]>
    {
        protected override double[] TypedOperation(double[] operand1, double[] operand2)
        {
            Mathematics.LA.Vector vec1 = new Mathematics.LA.Vector(operand1);
            Mathematics.LA.Vector vec2 = new Mathematics.LA.Vector(operand2);
            return (vec1 + vec2).Data;
        }
    }// class ArrayAdd

    public sealed class ArraySubtract : GenericSubtractOperator<double[], double[], double[]>
    {
        protected override double[] TypedOperation(double[] operand1, double[] operand2)
        {
            Mathematics.LA.Vector vec1 = new Mathematics.LA.Vector(operand1);
            Mathematics.LA.Vector vec2 = new Mathematics.LA.Vector(operand2);
            return (vec1 - vec2).Data;
        }
    }// class ArraySubtract

    public sealed class ArrayMinus : GenericMinusOperator<double[], double[]>
    {
        protected override double[] TypedOperation(double[] operand)
        {
            Mathematics.LA.Vector vec = new Mathematics.LA.Vector(operand);
            return (-vec).Data;
        }
    }// class ArrayMinus

    public sealed class ArrayDot : GenericDotOperator<double[], double[], double>
    {
        protected override double TypedOperation(double[] operand1, double[] operand2)
        {
            Mathematics.LA.Vector vec1 = new Mathematics.LA.Vector(operand1);
            Mathematics.LA.Vector vec2 = new Mathematics.LA.Vector(operand2);
            // Between two Vectors the * operator yields a double, which is why this operator's
            // result type is double rather than an array.
            return vec1*vec2;
        }
    }// class ArrayDot

    public sealed class VectorAppriximatelyEqual : GenericApproximatelyOperator<Mathematics.LA.Vector3D, 
                                                                                Mathematics.LA.Vector3D>
    {
        protected override bool TypedOperation(Mathematics.LA.Vector3D operand1, Mathematics.LA.Vector3D operand2)
        {
            // For non-null operands, object.Equals defers to Vector3D's Equals, so the result is
            // exactly what that method defines.
            return object.Equals(operand1, operand2);
        }
    }// class VectorAppriximatelyEqual
}// namespace Analytics.Operators
