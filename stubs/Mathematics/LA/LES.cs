// Replacement for the math library that the code calls (see README.md): the linear equation solver LES.
using System;
using MnMatrix = MathNet.Numerics.LinearAlgebra.Matrix<double>;
using MnVector = MathNet.Numerics.LinearAlgebra.Vector<double>;

namespace Mathematics.LA
{
    /// <summary>
    /// Solvers for systems of linear equations.
    /// </summary>
    public static class LES
    {
        /// <summary>
        /// Solves a * x = b by LU decomposition with partial pivoting.
        /// </summary>
        /// <param name="a">Square coefficient matrix.</param>
        /// <param name="b">Right-hand side, one entry per row of a.</param>
        /// <param name="x">The solution, or null when the method returns false.</param>
        /// <returns>False when a is not square, b does not match, a is singular or the solution is
        /// not finite; otherwise true.</returns>
        public static bool GaussPartialPivoting(double[,] a, double[] b, out double[] x)
        {
            x = null;
            int n = a.GetLength(0);

            if (n != a.GetLength(1) || b.Length != n)
            {
                return false;
            }

            if (n == 0)
            {
                x = new double[0];
                return true;
            }

            var lu = MnMatrix.Build.DenseOfArray(a).LU();

            if (lu.Determinant == 0.0)
            {
                return false;
            }

            double[] solution = lu.Solve(MnVector.Build.DenseOfArray(b)).ToArray();

            foreach (double v in solution)
            {
                if (!double.IsFinite(v))
                {
                    return false;
                }
            }

            x = solution;
            return true;
        }
    }
}
