// Replacement for the math library that the code calls (see README.md): ODE, ConstructedODE, Function1D, RootFinder, SolverResult, SolverOptions, FunctionPoint, PointType.
using System;

namespace Mathematics.Numerics
{
    /// <summary>
    /// Right-hand side f(t, y) of a system of ordinary differential equations y' = f(t, y).
    /// </summary>
    /// <param name="t">Independent variable.</param>
    /// <param name="y">State vector.</param>
    /// <returns>The derivative y'.</returns>
    public delegate double[] ODE(double t, double[] y);

    /// <summary>
    /// Base of an ODE system whose right-hand side is built by the derived class.
    /// </summary>
    public abstract class ConstructedODE
    {
        /// <summary>
        /// The right-hand side, set by ConstructODE.
        /// </summary>
        protected ODE _ode;

        /// <summary>
        /// Number of equations.
        /// </summary>
        protected int _dimension;

        /// <summary>
        /// Creates an empty system.
        /// </summary>
        protected ConstructedODE()
        {
        }

        /// <summary>
        /// Number of equations.
        /// </summary>
        public int Dimension
        {
            get { return _dimension; }
        }

        /// <summary>
        /// Text describing the system.
        /// </summary>
        /// <returns>"Dimension: " followed by the number of equations.</returns>
        public virtual string Print()
        {
            return "Dimension: " + _dimension;
        }

        /// <summary>
        /// Builds the right-hand side and binds it to ode.
        /// </summary>
        /// <param name="ode">Receives the right-hand side.</param>
        /// <returns>The dimension of the system.</returns>
        protected abstract int ConstructODE(ref ODE ode);
    }

    /// <summary>
    /// A real function of one real variable.
    /// </summary>
    public class Function1D
    {
        private readonly Func<double, double> _f;

        /// <summary>
        /// Wraps f.
        /// </summary>
        /// <param name="f">The function.</param>
        public Function1D(Func<double, double> f)
        {
            _f = f;
        }

        /// <summary>
        /// Evaluates the function.
        /// </summary>
        /// <param name="x">Argument.</param>
        /// <returns>f(x).</returns>
        public double F(double x)
        {
            return _f(x);
        }
    }

    /// <summary>
    /// Options of the iterative solvers.
    /// </summary>
    public class SolverOptions
    {
        /// <summary>
        /// Tolerance: iteration stops when a step is at most Precision or |f(x)| at most Precision squared.
        /// </summary>
        public double Precision = 1e-10;

        /// <summary>
        /// Maximum number of iterations.
        /// </summary>
        public int MaxIterations = 100;
    }

    /// <summary>
    /// Outcome of a solver run.
    /// </summary>
    public struct SolverResult
    {
        /// <summary>
        /// Creates a result.
        /// </summary>
        /// <param name="converged">Whether a root was found.</param>
        public SolverResult(bool converged)
        {
            Converged = converged;
        }

        /// <summary>
        /// True when a root was found inside the search interval.
        /// </summary>
        public bool Converged { get; }
    }

    /// <summary>
    /// Finds a root of a function in an interval with the help of its derivative.
    /// </summary>
    public class RootFinder
    {
        /// <summary>
        /// Creates a root finder.
        /// </summary>
        public RootFinder()
        {
        }

        /// <summary>
        /// Looks for a root of f in [a, b]. When f changes sign over the interval (or vanishes at an
        /// end) a Newton method safeguarded by bisection keeps the root bracketed; otherwise plain
        /// Newton iteration starts from the midpoint, which also finds double roots.
        /// </summary>
        /// <param name="f">The function.</param>
        /// <param name="df">Its derivative.</param>
        /// <param name="a">Left end of the interval.</param>
        /// <param name="b">Right end of the interval.</param>
        /// <param name="opt">Tolerance and iteration limit.</param>
        /// <param name="x">Receives the root; left unchanged when the search does not converge.</param>
        /// <returns>The result; Converged is true only for a root within [a - Precision, b + Precision].</returns>
        public SolverResult Solve(Function1D f, Function1D df, double a, double b, SolverOptions opt, ref double x)
        {
            if (!double.IsFinite(a) || !double.IsFinite(b))
            {
                return new SolverResult(false);
            }

            if (a > b)
            {
                double t = a;
                a = b;
                b = t;
            }

            double eps = opt.Precision;
            double feps = eps * eps;
            double fa = f.F(a), fb = f.F(b);
            double root;
            int iterations;
            bool stopped;

            if (double.IsFinite(fa) && Math.Abs(fa) <= feps)
            {
                root = a;
                iterations = 0;
                stopped = true;
            }
            else if (double.IsFinite(fb) && Math.Abs(fb) <= feps)
            {
                root = b;
                iterations = 0;
                stopped = true;
            }
            else if (double.IsFinite(fa) && double.IsFinite(fb) && Math.Sign(fa) != Math.Sign(fb))
            {
                stopped = Bracketed(f, df, a, b, fa, opt, out root, out iterations);
            }
            else
            {
                stopped = Newton(f, df, 0.5 * (a + b), opt, out root, out iterations);
            }

            bool converged = stopped && root >= a - eps && root <= b + eps;

            if (converged)
            {
                x = root;
            }

            return new SolverResult(converged);
        }

        /// <summary>
        /// Newton iteration inside the bracket [lo, hi] (f(lo) has the sign of flo and f(hi) the
        /// opposite one); a step leaving the bracket, or a zero derivative, is replaced by bisection.
        /// </summary>
        private static bool Bracketed(Function1D f, Function1D df, double lo, double hi, double flo,
            SolverOptions opt, out double root, out int iterations)
        {
            double eps = opt.Precision;
            double xc = 0.5 * (lo + hi);
            iterations = 0;

            while (true)
            {
                root = xc;
                double fc = f.F(xc);

                if (!double.IsFinite(fc))
                {
                    return false;
                }

                if (Math.Abs(fc) <= eps * eps)
                {
                    return true;
                }

                if (iterations >= opt.MaxIterations)
                {
                    return false;
                }

                iterations++;

                if (Math.Sign(fc) == Math.Sign(flo))
                {
                    lo = xc;
                    flo = fc;
                }
                else
                {
                    hi = xc;
                }

                double d = df.F(xc);
                double xn = double.NaN;

                if (d != 0.0 && double.IsFinite(d))
                {
                    xn = xc - fc / d;
                }

                // NaN fails both comparisons, so it also falls back to bisection.
                if (!(xn > Math.Min(lo, hi) && xn < Math.Max(lo, hi)))
                {
                    xn = 0.5 * (lo + hi);
                }

                double step = xn - xc;
                xc = xn;
                root = xc;

                if (Math.Abs(step) <= eps)
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Plain Newton iteration from x0; stops without convergence on a zero or non-finite
        /// derivative or a non-finite value.
        /// </summary>
        private static bool Newton(Function1D f, Function1D df, double x0, SolverOptions opt,
            out double root, out int iterations)
        {
            double eps = opt.Precision;
            double xc = x0;
            iterations = 0;

            while (true)
            {
                root = xc;
                double fc = f.F(xc);

                if (!double.IsFinite(fc))
                {
                    return false;
                }

                if (Math.Abs(fc) <= eps * eps)
                {
                    return true;
                }

                if (iterations >= opt.MaxIterations)
                {
                    return false;
                }

                iterations++;
                double d = df.F(xc);

                if (d == 0.0 || !double.IsFinite(d))
                {
                    return false;
                }

                double xn = xc - fc / d;

                if (!double.IsFinite(xn))
                {
                    return false;
                }

                double step = xn - xc;
                xc = xn;
                root = xc;

                if (Math.Abs(step) <= eps)
                {
                    return true;
                }
            }
        }
    }

    /// <summary>
    /// Classification of a point found by function analysis.
    /// </summary>
    public enum PointType
    {
        /// <summary>
        /// A zero of the function.
        /// </summary>
        Stationary,

        /// <summary>
        /// A local minimum.
        /// </summary>
        Minimum,

        /// <summary>
        /// A local maximum.
        /// </summary>
        Maximum,

        /// <summary>
        /// An inflection point.
        /// </summary>
        Inflection
    }

    /// <summary>
    /// A classified point of a function.
    /// </summary>
    public struct FunctionPoint
    {
        /// <summary>
        /// Kind of point.
        /// </summary>
        public PointType PointType;

        /// <summary>
        /// Abscissa.
        /// </summary>
        public double Variable;

        /// <summary>
        /// Function value at Variable.
        /// </summary>
        public double Value;
    }
}
