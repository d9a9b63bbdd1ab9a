using System;
using Mathematics.LA;
using Mathematics;

namespace Analytics.Functions
{
    /// <summary>
    /// This class implements a function for the root calculation of a matrix.
    /// </summary>
    public sealed class MatrixRoot : GenericParametricFunction<double[,],double[,],double[,]>
    {
        /// <summary>
        /// This method returns the function name.
        /// </summary>
        protected override string GetName()
        {
            return Names.Root;
        }
        /// <summary>
        /// This method defines the function.
        /// </summary>
        protected override double[,] Func(double[,] p, double[,] x)
        {
            // Applies the delegate to each pair of entries from p and x. Each parameter entry is
            // checked as a non-negative integer before it becomes the root degree.
            return RMatrix.Func(new RMatrix(p), new RMatrix(x),
                                delegate(double pv, double xv)
                                {
                                    Utilities.CheckNonnegativeArgument(pv, Name);
                                    Utilities.CheckIntegerArgument(pv, Name);
                                    // The checked value is rounded to the nearest int, so 3.0
                                    // gives a degree of 3.
                                    int n = (int)Math.Round(pv);
                                    return Mathematics.Functions.Root(xv, n);
                                }).Data;
        }
    }
}
