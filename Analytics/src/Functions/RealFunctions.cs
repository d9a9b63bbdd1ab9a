using System;

namespace Analytics.Functions
{
    // Scalar real functions; their derivatives are known to Expression.

    /// <summary>
    /// Function of real sine.
    /// </summary>
    public sealed class RealSine : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.Sine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Sin(x);
        }
    }

    /// <summary>
    /// Function of real cosine.
    /// </summary>
    public sealed class RealCosine : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.Cosine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Cos(x);
        }
    }

    /// <summary>
    /// Function of real tangent.
    /// </summary>
    public sealed class RealTangent : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.Tangent;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Tan(x);
        }
    }

    /// <summary>
    /// Function of real arcsine.
    /// </summary>
    public sealed class RealArcSine : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.Arcsine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Asin(x);
        }
    }

    /// <summary>
    /// Function of real arccosine.
    /// </summary>
    public sealed class RealArcCosine : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.Arccosine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Acos(x);
        }
    }

    /// <summary>
    /// Function of real arctangent.
    /// </summary>
    public sealed class RealArcTangent : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.Arctangent;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Atan(x);
        }
    }

    /// <summary>
    /// Function of real hyperbolic sine.
    /// </summary>
    public sealed class RealHyperbolicSine : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.HyperbolicSine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Sinh(x);
        }
    }

    /// <summary>
    /// Function of real hyperbolic cosine.
    /// </summary>
    public sealed class RealHyperbolicCosine : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.HyperbolicCosine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Cosh(x);
        }
    }

    /// <summary>
    /// Function of real hyperbolic tangent.
    /// </summary>
    public sealed class RealHyperbolicTangent : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.HyperbolicTangent;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Tanh(x);
        }
    }

    /// <summary>
    /// Function of real hyperbolic arcsine.
    /// </summary>
    public sealed class RealHyperbolicArcSine : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.HyperbolicArcsine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Mathematics.Functions.Arcsinh(x);
        }
    }

    /// <summary>
    /// Function of real hyperbolic arccosine.
    /// </summary>
    public sealed class RealHyperbolicArcCosine : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.HyperbolicArccosine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Mathematics.Functions.Arccosh(x);
        }
    }

    /// <summary>
    /// Function of real hyperbolic arctangent.
    /// </summary>
    public sealed class RealHyperbolicArcTangent : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.HyperbolicArctangent;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Mathematics.Functions.Arctanh(x);
        }
    }

    /// <summary>
    /// Function of real exponent.
    /// </summary>
    public sealed class RealExponent : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.Exponent;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Exp(x);
        }
    }

    /// <summary>
    /// Function of real natural logarithm.
    /// </summary>
    public sealed class RealLogarithm : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.Logarithm;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Log(x);
        }
    }

    /// <summary>
    /// Function of real square root.
    /// </summary>
    public sealed class RealSqrt : GenericSimpleFunction<double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.SquareRoot;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double x)
        {
            return Math.Sqrt(x);
        }
    }

    /// <summary>
    /// Root of degree p: root{p}(x).
    /// </summary>
    public sealed class RealRoot : GenericParametricFunction<double, double, double>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        protected override string GetName()
        {
            return Names.Root;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        protected override double Func(double p, double x)
        {
            // The degree must be a nonnegative integer, as for the array and matrix roots.
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            return Mathematics.Functions.Root(x, (int)Math.Round(p));
        }
    }
}
