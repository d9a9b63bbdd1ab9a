using System;

namespace Analytics.Functions
{
    // Scalar real functions; their derivatives are known to Expression.

    public sealed class RealSine : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.Sine; }

        protected override double Func(double x) { return Math.Sin(x); }
    }

    public sealed class RealCosine : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.Cosine; }

        protected override double Func(double x) { return Math.Cos(x); }
    }

    public sealed class RealTangent : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.Tangent; }

        protected override double Func(double x) { return Math.Tan(x); }
    }

    public sealed class RealArcSine : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.Arcsine; }

        protected override double Func(double x) { return Math.Asin(x); }
    }

    public sealed class RealArcCosine : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.Arccosine; }

        protected override double Func(double x) { return Math.Acos(x); }
    }

    public sealed class RealArcTangent : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.Arctangent; }

        protected override double Func(double x) { return Math.Atan(x); }
    }

    public sealed class RealHyperbolicSine : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.HyperbolicSine; }

        protected override double Func(double x) { return Math.Sinh(x); }
    }

    public sealed class RealHyperbolicCosine : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.HyperbolicCosine; }

        protected override double Func(double x) { return Math.Cosh(x); }
    }

    public sealed class RealHyperbolicTangent : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.HyperbolicTangent; }

        protected override double Func(double x) { return Math.Tanh(x); }
    }

    public sealed class RealHyperbolicArcSine : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.HyperbolicArcsine; }

        protected override double Func(double x) { return Mathematics.Functions.Arcsinh(x); }
    }

    public sealed class RealHyperbolicArcCosine : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.HyperbolicArccosine; }

        protected override double Func(double x) { return Mathematics.Functions.Arccosh(x); }
    }

    public sealed class RealHyperbolicArcTangent : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.HyperbolicArctangent; }

        protected override double Func(double x) { return Mathematics.Functions.Arctanh(x); }
    }

    public sealed class RealExponent : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.Exponent; }

        protected override double Func(double x) { return Math.Exp(x); }
    }

    public sealed class RealLogarithm : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.Logarithm; }

        protected override double Func(double x) { return Math.Log(x); }
    }

    public sealed class RealSqrt : GenericSimpleFunction<double, double>
    {
        protected override string GetName() { return Names.SquareRoot; }

        protected override double Func(double x) { return Math.Sqrt(x); }
    }

    /// <summary>
    /// Root of degree p: root{p}(x).
    /// </summary>
    public sealed class RealRoot : GenericParametricFunction<double, double, double>
    {
        protected override string GetName() { return Names.Root; }

        protected override double Func(double p, double x)
        {
            // The degree must be a nonnegative integer, as for the array and matrix roots.
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            return Mathematics.Functions.Root(x, (int)Math.Round(p));
        }
    }
}
