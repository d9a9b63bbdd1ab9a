/*
 * Carries arithmetic on double arrays over to the Mathematics.LA types. Each TypedOperation wraps
 * a double[,] in RMatrix or a double[] in Vector, applies that library's operator or method, and
 * hands back the Data array of the result. The generic base's type arguments give the operand
 * types in order, then the result type, matching each TypedOperation signature.
 */
using Mathematics.LA;

namespace Analytics.Operators
{
    /// <summary>
    /// Matrix on the left and scalar on the right; RealMatrixMultiply covers the reverse order,
    /// because each class accepts its operands only in the order its type arguments give.
    /// </summary>
    public sealed class MatrixRealMultiply : GenericMultiplyOperator<double[,], double, double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double operand2)
        {
            return (new RMatrix(operand1) * operand2).Data;
        }
    }
    public sealed class RealMatrixMultiply : GenericMultiplyOperator<double, double[,], double[,]>
    {
        protected override double[,] TypedOperation(double operand1, double[,] operand2)
        {
            return (operand1 * new RMatrix(operand2)).Data;
        }
    }
    /// <summary>
    /// Only matrix divided by scalar is defined here; no class takes a scalar divided by a matrix.
    /// </summary>
    public sealed class MatrixRealDivide : GenericDivideOperator<double[,], double, double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double operand2)
        {
            return (new RMatrix(operand1) / operand2).Data;
        }
    }
    public sealed class MatrixAdd : GenericAddOperator<double[,], double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            return (new RMatrix(operand1) + new RMatrix(operand2)).Data;
        }
    }
    public sealed class MatrixSubtract : GenericSubtractOperator<double[,], double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            return (new RMatrix(operand1) - new RMatrix(operand2)).Data;
        }
    }
    /// <summary>
    /// Unary negation: a single operand, so the base takes one operand type and a result type.
    /// </summary>
    public sealed class MatrixMinus : GenericMinusOperator<double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand)
        {
            return (-new RMatrix(operand)).Data;
        }
    }
    /// <summary>
    /// The array comes first, so it is multiplied as Vector * RMatrix; MatrixArrayMultiply puts the
    /// matrix first and uses RMatrix * Vector.
    /// </summary>
    public sealed class ArrayMatrixMultiply : GenericMultiplyOperator<double[], double[,], double[]>
    {
        protected override double[] TypedOperation(double[] operand1, double[,] operand2)
        {
            return (new Vector(operand1) * new RMatrix(operand2)).Data;
        }
    }
    public sealed class MatrixArrayMultiply : GenericMultiplyOperator<double[,], double[], double[]>
    {
        protected override double[] TypedOperation(double[,] operand1, double[] operand2)
        {
            return (new RMatrix(operand1) * new Vector(operand2)).Data;
        }
    }
    public sealed class MatrixMultiply : GenericMultiplyOperator<double[,], double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand1, double[,] operand2)
        {
            return (new RMatrix(operand1) * new RMatrix(operand2)).Data;
        }
    }
    /// <summary>
    /// Bound to the apostrophe operator, so a postfix apostrophe on a matrix yields its transpose.
    /// </summary>
    public sealed class MatrixTranspose : GenericApostropheOperator<double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand)
        {
            return new RMatrix(operand).Transposed().Data;
        }
    }
    /// <summary>
    /// Bound to the tilde operator; the result is the Data of the matrix that Adjoint returns.
    /// </summary>
    public sealed class MatrixAdjoint : GenericTildeOperator<double[,], double[,]>
    {
        protected override double[,] TypedOperation(double[,] operand)
        {
            return new RMatrix(operand).Adjoint().Data;
        }
    }
}
