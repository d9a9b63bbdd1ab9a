/*
 * Finds the zeros, minima, maxima and inflection points of f inside [x1, x2] by splitting the
 * range into N equal subintervals. In each one the solver runs twice: on f with f' as its
 * derivative, and on f' with f'' as its derivative. Each root of f' is classified from the signs
 * of f' around it. The converged points collect in a buffer, and points of the same type lying
 * closer than 4 × opt.Precision are merged. The method returns null when nothing converges.
 */
using Numerics.Functions;
using Mathematics.Numerics;
using System;

namespace Numerics.Analysis
{
    /// <summary>
    /// A class for analyzing functions.
    /// </summary>
    public class FunctionAnalyser
    {
        /// <summary>
        /// Analyses the function f to find zeros, minimum, maximum and inflection points
        /// </summary>
        /// <param name="f">The function to analyse</param>
        /// <param name="solver">The solver to use</param>
        /// <param name="opt">Solver options</param>
        /// <param name="x1">Left search limit</param>
        /// <param name="x2">Right search limit</param>
        /// <param name="N">number of subdivisions in the interval for search</param>
        /// <returns></returns>
        public static FunctionPoint[] Analyse(SymbolicFunction1D f, RootFinder solver, SolverOptions opt, double x1, double x2, int N)
        {
            SymbolicFunction1D df = f.Derivative(), df2 = df.Derivative();
            Function1D ff = new Function1D(f.F), fdf = new Function1D(df.F), fdf2 = new Function1D(df2.F);

            // Subinterval width; for example x1 = 0, x2 = 10 and N = 5 give h = 2, so the
            // intervals are [0,2], [2,4] and so on.
            double h = (x2 - x1) / N;
            // Each subinterval adds at most one zero of f and one root of f', so 2N slots always
            // suffice.
            FunctionPoint[] pts = new FunctionPoint[2 * N];
            int k = 0;

            try
            {
                for (int n = 1; n <= N; n++)
                {
                    double zero = double.NaN;
                    // Zeros of f are stored with PointType.Stationary, and their value comes from
                    // evaluating f at the root.
                    if (solver.Solve(ff, fdf, x1 + (n - 1) * h, x1 + n * h, opt, ref zero).Converged)
                    {
                        FunctionPoint p; 
                        p.PointType = PointType.Stationary;
                        p.Variable = zero;
                        p.Value = f.F(zero);
                        pts[k] = p;
                        k++;
                    }

                    double root = double.NaN; // zero extrema
                    // The solver is applied to f' and f'' over the same bracket to locate
                    // candidate extrema.
                    if (solver.Solve(fdf, fdf2, x1 + (n - 1) * h, x1 + n * h, opt, ref root).Converged)                   
                    {
                        FunctionPoint p;

                        // Zero extrema: f'' = 0 marks an inflection unless f' changes sign across the
                        // zero, looked at one subinterval width to each side (the minimum of x^4 at 0).
                        if (fdf2.F(root) == 0.0 && fdf.F(root - h) * fdf.F(root + h) >= 0.0)
                        {
                            p.PointType = PointType.Inflection;
                        }
                        else
                        {
                            double z1, z2;
                            z1 = fdf.F(x1 + (n - 1) * h);
                            z2 = fdf.F(x1 + n * h);

                            // f' has the same sign at both ends of the subinterval, so the root is
                            // not treated as an extremum.
                            if (z1 * z2 > 0.0)
                            {
                                p.PointType = PointType.Inflection;
                            }
                            else
                            {
                                // f' goes from at most 0 to at least 0, so f falls and then rises.
                                // For f = x² on [-1,1], f'(-1) = -2 and f'(1) = 2, which gives
                                // Minimum.
                                if (z1 <= 0 && z2 >= 0)
                                {
                                    p.PointType = PointType.Minimum;
                                }
                                else
                                {
                                    p.PointType = PointType.Maximum;
                                }
                            }
                        }
                        
                        p.Variable = root;
                        p.Value = f.F(root);
                        pts[k] = p;
                        k++;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // res stays null when no point converged, so callers get null rather than an empty
            // array.
            FunctionPoint[] res = null;

            if (k > 0)
            {
                res = new FunctionPoint[k];
                res[0] = pts[0];
                int i = 1;

                for (int n = 1; n < k; n++)
                {
                    bool duplicate = false;

                    // A point is dropped only if an earlier kept point has the same type within 4
                    // × opt.Precision. This happens, for example, when neighbouring subintervals
                    // that share an endpoint both report the same root.
                    for (int j = i - 1; j >= 0; j--)
                    {
                        if (Math.Abs(pts[n].Variable - res[j].Variable) < 4.0 * opt.Precision && pts[n].PointType == res[j].PointType)
                        {
                            duplicate = true;
                            break;
                        }
                    }

                    if (!duplicate)
                    {
                        res[i] = pts[n];
                        i++;
                    }

                }

                // Trims the slots left unused by the dropped duplicates.
                Array.Resize(ref res, i);
            }

            return res;
        }
    }
}
