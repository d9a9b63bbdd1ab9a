/*
 * Exposes matrix operations as named functions over double[,] arguments. Each class wraps its
 * input in an RMatrix, calls one method on it, and returns either the resulting matrix's Data
 * array or a single double. GetName supplies the name each function is known by, so Min, Max,
 * Transpose, Minor, Inverse, Determinant, Adjoint and Solve all go through the same generic base
 * classes. The two abstract bases only fix the argument and result types, matrix-to-matrix or
 * matrix-to-real, so a new function needs only Func and GetName.
 */
using System;
using System.Linq;
using Mathematics;
using Mathematics.LA;

namespace Analytics.Functions
{
    #region matrix functions
    /// <summary>
    /// Base for functions that take and return a double[,]; it adds nothing beyond its generic type
    /// arguments, and MatrixRealFunction does the same for a double result.
    /// </summary>
    public abstract class MatrixFunction : GenericSimpleFunction<double[,], double[,]>
    {
    } // class MatrixFunction

    public abstract class MatrixRealFunction : GenericSimpleFunction<double[,], double>
    {
    } // class MatrixRealFunction

    public sealed class MatrixMinFunction : MatrixRealFunction
    {
        protected override string GetName()
        {
            return "Min";
        }

        protected override double Func(double[,] x)
        {
            RMatrix matrix = new RMatrix(x);

            return matrix.Min();
        }
    }// class MatrixMinFunction

    public sealed class MatrixMaxFunction : MatrixRealFunction
    {
        protected override string GetName()
        {
            return "Max";
        }

        protected override double Func(double[,] x)
        {
            RMatrix matrix = new RMatrix(x);

            return matrix.Max();
        }
    }// class MatrixMaxFunction

    public sealed class MatrixTransposeFunction : MatrixFunction
    {
        protected override double[,] Func(double[,] x)
        {
            RMatrix matrix = new RMatrix(x);
            return matrix.Transposed().Data;
        }

        protected override string GetName()
        {
            return "Transpose";
        }
    }// class MatrixTransposeFunction

    public sealed class MatrixMinor : GenericBiparametricFunction < double, double, double[,], double[,]>
    {
        protected override double[,] Func(double p1, double p2, double[,] x)
        {
            // The indexes arrive as doubles from the evaluator, so non-integers are rejected
            // before they are rounded below.
            Utilities.CheckIntegerArgument(p1, this.Name);
            Utilities.CheckIntegerArgument(p2, this.Name);

            // Rounding instead of casting matters for a value stored as 2.9999999999: Math.Round
            // gives 3, while a plain (int) cast would give 2.
            int i = (int)Math.Round(p1);
            int j = (int)Math.Round(p2);

            RMatrix matrix = new RMatrix(x);

            // i and j go to GetMinor unchanged, so RMatrix's own index base and bounds checks
            // decide which row and column are removed.
            return matrix.GetMinor(i, j).Data;
        }

        protected override string GetName()
        {
            return "Minor";
        }
    }// class MatrixMinor

    public sealed class MatrixInverseFunction : MatrixFunction
    {
        protected override double[,] Func(double[,] x)
        {
            RMatrix matrix = new RMatrix(x);

            return matrix.Inversed().Data;

        }

        protected override string GetName()
        {
            return "Inverse";
        }
    }// class MatrixInverseFunction

    public sealed class MatrixDeterminantFunction : MatrixRealFunction
    {
        protected override double Func(double[,] x)
        {
            RMatrix matrix = new RMatrix(x);

            return matrix.Determinant();

        }

        protected override string GetName()
        {
            return "Determinant";
        }
    }// class MatrixDeterminantFunction

    public sealed class MatrixAdjointFunction : MatrixFunction
    {
        protected override double[,] Func(double[,] x)
        {
            RMatrix matrix = new RMatrix(x);
            return matrix.Adjoint().Data;
        }

        protected override string GetName()
        {
            return "Adjoint";
        }
    }// class MatrixAdjointFunction

    public sealed class MatrixSolveFunction : GenericBinaryFunction<double[,], double[], double[]>
    {
        protected override double[] Func(double[,] x1, double[] x2)
        {
            RMatrix matrix = new RMatrix(x1);

            double[] solution;

            // The system is solved by Gaussian elimination with partial pivoting on the raw Data
            // array. When the solver returns false, this function returns null instead of
            // throwing, so callers must check the result.
            if(LES.GaussPartialPivoting(matrix.Data, x2, out solution))
                return solution;
            else
                return null;
        }

        protected override string GetName()
        {
            return "Solve"; 
        }
    }// class MatrixSolveFunction
    #endregion
}// namespace Analytics.Functions
