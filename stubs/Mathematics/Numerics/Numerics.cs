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
        /// Looks for a root of f in [a, b]. When f vanishes at exactly one end, that end is the root.
        /// When f changes sign over the interval a Newton method safeguarded by bisection keeps the
        /// root bracketed; otherwise plain Newton iteration starts from the midpoint, which also
        /// finds double roots.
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
            double fa = f.F(a), fb = f.F(b);

            if ((fa == 0.0) != (fb == 0.0))
            {
                x = fa == 0.0 ? a : b;
                return new SolverResult(true);
            }

            bool bracketed = double.IsFinite(fa) && double.IsFinite(fb) && Math.Sign(fa) != Math.Sign(fb);
            double root;
            bool converged = Iterate(f, df, a, b, fa, bracketed, opt, out root)
                && root >= a - opt.Precision && root <= b + opt.Precision;

            if (converged)
            {
                x = root;
            }

            return new SolverResult(converged);
        }

        /// <summary>
        /// Newton iteration from the midpoint of [lo, hi]. When the root is bracketed (f(lo) has
        /// the sign of flo and f(hi) another one) the bracket is kept, and a step that leaves it is
        /// replaced by bisection; otherwise a zero or non-finite step stops without convergence.
        /// </summary>
        /// <returns>True when a stop criterion was met.</returns>
        private static bool Iterate(Function1D f, Function1D df, double lo, double hi, double flo, bool bracketed,
            SolverOptions opt, out double root)
        {
            double eps = opt.Precision;
            root = 0.5 * (lo + hi);

            for (int iterations = 0; ; iterations++)
            {
                double fc = f.F(root);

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

                if (bracketed && Math.Sign(fc) == Math.Sign(flo))
                {
                    lo = root;
                    flo = fc;
                }
                else if (bracketed)
                {
                    hi = root;
                }

                double next = root - fc / df.F(root);

                // NaN fails both comparisons, so it also falls back to bisection.
                if (bracketed && !(next > Math.Min(lo, hi) && next < Math.Max(lo, hi)))
                {
                    next = 0.5 * (lo + hi);
                }
                else if (!double.IsFinite(next) || next == root)
                {
                    return false;
                }

                double step = next - root;
                root = next;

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
