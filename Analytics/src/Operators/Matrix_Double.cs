/*
 * Provides real-matrix arithmetic for the expression engine. Each sealed class overrides
 * TypedOperation for a fixed pairing of double[,] with a scalar, a double[] or another double[,],
 * wraps arrays in RMatrix or Vector, and returns the Data of the result. Add and Subtract use
 * overloaded + and -, and Cross uses the * operator. Divide, Power, Sqrt, Difference and Func are
 * static RMatrix methods. Sum and Product reduce a matrix to a double[], Norm reduces it to a
 * single double, and the element count is read from the raw array.
 */
using System;
using System.Linq;
using Analytics;
using Analytics.Operators.Collections;
using Mathematics;
using Mathematics.LA;

namespace Analytics.Operators
{
    public sealed class MatrixNumber : GenericNumberOperator<double[,], double>
    {
        protected override double TypedOperation(double[,] operand)
        {
            // Length of a rectangular array counts every element, so a 2 by 3 operand gives 6.0. A
            // null operand returns 0.0 here instead of throwing.
            return operand == null ? 0.0 : operand.Length;
        }
    }

    public sealed class MatrixRealAdd : GenericAddOperator<double[,], double, double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double operand2)
        {
            RMatrix left = new RMatrix(operand1);

            return (left + operand2).Data;
        }
    }

    public sealed class RealMatrixAdd : GenericAddOperator<double, double[,], double[,]>
    {
        protected override double[,] TypedOperation(double operand1, double[,] operand2)
        {
            // The scalar stays on the left in the double + RMatrix overload, keeping the order
            // received.
            RMatrix right = new RMatrix(operand2);

            return (operand1 + right).Data;
        }
    }

    public sealed class MatrixArrayAdd : GenericAddOperator<double[,], double[], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double[] operand2)
        {
            // A one-dimensional Vector is combined with the matrix through RMatrix + Vector; how
            // the vector lines up against rows or columns is up to that overload.
            RMatrix left = new RMatrix(operand1);
            Vector right = new Vector(operand2);

            return (left + right).Data;
        }
    }

    public sealed class ArrayMatrixAdd : GenericAddOperator<double[], double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[] operand1, double[,] operand2)
        {
            // With the Vector on the left, the Vector + RMatrix overload applies, and its result
            // is still a matrix, hence double[,].
            Vector left = new Vector(operand1);
            RMatrix right = new RMatrix(operand2);

            return (left + right).Data;
        }
    }

    public sealed class MatrixRealSubtract : GenericSubtractOperator<double[,], double, double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double operand2)
        {
            RMatrix left = new RMatrix(operand1);

            return (left - operand2).Data;
        }
    }

    public sealed class RealMatrixSubtract : GenericSubtractOperator<double, double[,], double[,]>
    {
        protected override double[,] TypedOperation(double operand1, double[,] operand2)
        {
            // Subtraction is not symmetric, so scalar-minus-matrix needs its own double - RMatrix
            // overload rather than reusing MatrixRealSubtract.
            RMatrix right = new RMatrix(operand2);

            return (operand1 - right).Data;
        }
    }

    public sealed class MatrixArraySubtract : GenericSubtractOperator<double[,], double[], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double[] operand2)
        {
            RMatrix left = new RMatrix(operand1);
            Vector right = new Vector(operand2);

            return (left - right).Data;
        }
    }

    public sealed class ArrayMatrixSubtract : GenericSubtractOperator<double[], double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[] operand1, double[,] operand2)
        {
            // Vector - RMatrix is a separate overload from RMatrix - Vector, and the operand order
            // here decides which side is subtracted.
            Vector left = new Vector(operand1);
            RMatrix right = new RMatrix(operand2);

            return (left - right).Data;
        }
    }

    public sealed class MatrixCross : GenericCrossOperator<double[,], double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            // The cross operator is carried out by RMatrix's * operator, not by a separately named
            // method.
            RMatrix left = new RMatrix(operand1);
            RMatrix right = new RMatrix(operand2);
            return (left * right).Data;
        }
    }

    public sealed class ArrayMatrixCross : GenericCrossOperator<double[], double[,], double[]>
    {
        protected override double[] TypedOperation(double[] operand1, double[,] operand2)
        {
            // Vector * RMatrix yields a vector, so this form returns double[] rather than a
            // matrix.
            Vector left = new Vector(operand1);
            RMatrix right = new RMatrix(operand2);
            return (left * right).Data;
        }
    }

    public sealed class MatrixArrayCross : GenericCrossOperator<double[,], double[], double[]>
    {
        protected override double[] TypedOperation(double[,] operand1, double[] operand2)
        {
            // RMatrix * Vector likewise yields a vector, giving the double[] result type.
            RMatrix left = new RMatrix(operand1);
            Vector right = new Vector(operand2);
            return (left * right).Data;
        }
    }

    public sealed class MatrixDivide : GenericDivideOperator<double[,], double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            RMatrix left = new RMatrix(operand1);
            RMatrix right = new RMatrix(operand2);

            // Division uses the static RMatrix.Division rather than an operator, with four
            // overloads covering matrix, scalar and vector left operands.
            return RMatrix.Division(left, right).Data;
        }
    }

    public sealed class RealMatrixDivide : GenericDivideOperator<double, double[,], double[,]>
    {
        protected override double[,] TypedOperation(double operand1, double[,] operand2)
        {
            RMatrix right = new RMatrix(operand2);

            return RMatrix.Division(operand1, right).Data;
        }
    }

    public sealed class ArrayMatrixDivide : GenericDivideOperator<double[], double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[] operand1, double[,] operand2)
        {
            Vector left = new Vector(operand1);
            RMatrix right = new RMatrix(operand2);

            // A vector divided by a matrix still yields a matrix here, so the result type is
            // double[,], unlike the Cross forms.
            return RMatrix.Division(left, right).Data;
        }
    }

    public sealed class MatrixArrayDivide : GenericDivideOperator<double[,], double[], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double[] operand2)
        {
            RMatrix left = new RMatrix(operand1);
            Vector right = new Vector(operand2);

            return RMatrix.Division(left, right).Data;
        }
    }

    public sealed class MatrixPower : GenericPowerOperator<double[,], double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            RMatrix left = new RMatrix(operand1);
            RMatrix right = new RMatrix(operand2);

            // Power is a static RMatrix method with matrix-matrix, matrix-scalar and scalar-matrix
            // overloads, each keeping the order received.
            return RMatrix.Power(left, right).Data;
        }
    }

    public sealed class MatrixRealPower : GenericPowerOperator<double[,], double, double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double operand2)
        {
            RMatrix left = new RMatrix(operand1);

            return RMatrix.Power(left, operand2).Data;
        }
    }

    public sealed class RealMatrixPower : GenericPowerOperator<double, double[,], double[,]>
    {
        protected override double[,] TypedOperation(double operand1, double[,] operand2)
        {
            RMatrix right = new RMatrix(operand2);

            return RMatrix.Power(operand1, right).Data;
        }
    }

    public sealed class MatrixSum : GenericSumOperator<double[,], double[]>
    {
        protected override double[] TypedOperation(double[,] operand)
        {
            RMatrix matrix = new RMatrix(operand);

            // Sum reduces the matrix to a vector, so the result is double[]; which dimension is
            // summed is decided inside RMatrix.
            return matrix.Sum().Data;
        }
    }

    public sealed class MatrixProduct : GenericProductOperator<double[,], double[]>
    {
        protected override double[] TypedOperation(double[,] operand)
        {
            RMatrix matrix = new RMatrix(operand);

            // Product reduces the matrix to a vector in the same way as Sum, returning double[].
            return matrix.Product().Data;
        }
    }

    public sealed class MatrixDelta : GenericDeltaOperator<double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand)
        {
            RMatrix matrix = new RMatrix(operand);

            // Difference is called with 1 as its first argument and the matrix second, and the
            // result keeps the double[,] type.
            return RMatrix.Difference(1, matrix).Data;
        }
    }

    public sealed class MatrixSquareRoot : GenericSquareRootOperator<double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand)
        {
            RMatrix matrix = new RMatrix(operand);

            // Square root goes through the static RMatrix.Sqrt, and its Data becomes the double[,]
            // result.
            return RMatrix.Sqrt(matrix).Data;
        }
    }

    public sealed class MatrixAbsolute : GenericAbsoluteOperator<double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand)
        {
            RMatrix matrix = new RMatrix(operand);

            // Math.Abs is passed as a method group; the compiler picks its overload from the
            // delegate type that Func expects.
            return RMatrix.Func(matrix, Math.Abs).Data;
        }
    }

    public sealed class MatrixNorm : GenericNormOperator<double[,], double>
    {
        protected override double TypedOperation(double[,] operand)
        {
            RMatrix matrix = new RMatrix(operand);

            // Norm reduces the whole matrix to a single double, which is returned directly with no
            // Data step.
            return matrix.Norm();
        }
    }

    public sealed class MatrixTransposed : GenericApostropheOperator<double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand)
        {
            RMatrix matrix = new RMatrix(operand);

            // Transposition backs the apostrophe operator, per the GenericApostropheOperator base,
            // and its result's Data is returned.
            return matrix.Transposed().Data;
        }
    }
}
