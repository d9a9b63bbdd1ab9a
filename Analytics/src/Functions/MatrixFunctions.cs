using System;
using Analytics.Functions;
using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Returns hyperbolic tangent of a real matrix
    /// </summary>
    public sealed class MatrixHyperbolicTangent : GenericSimpleFunction<Double[,], Double[,]>
    {
        protected override string GetName()
        {
            return Names.HyperbolicTangent;
        }

        protected override Double[,] Func(Double[,] x)
        {
            return RMatrix.Func(new RMatrix(x), Math.Tanh).Data;
        }
    }


    /// <summary>
    /// Returns inverse hyperbolic sine of each element in the input matrix.
    /// </summary>
    public sealed class MatrixHyperbolicArcSine : GenericSimpleFunction<Double[,], Double[,]>
    {
        protected override string GetName()
        {
            return Names.HyperbolicArcsine;
        }

        protected override Double[,] Func(Double[,] x)
        {
            return RMatrix.Func(new RMatrix(x), Mathematics.Functions.Arcsinh).Data;
        }
    }


    /// <summary>
    /// Returns inverse hyperbolic cosine of each element in the input matrix.
    /// </summary>
    public sealed class MatrixHyperbolicArcCosine : GenericSimpleFunction<Double[,], Double[,]>
    {
        protected override string GetName()
        {
            return Names.HyperbolicArccosine;
        }

        protected override Double[,] Func(Double[,] x)
        {
            return RMatrix.Func(new RMatrix(x), Mathematics.Functions.Arccosh).Data;
        }
    }


    /// <summary>
    /// Returns inverse hyperbolic tangent of each element in the input matrix.
    /// </summary>
    public sealed class MatrixHyperbolicArcTangent : GenericSimpleFunction<Double[,], Double[,]>
    {
        protected override string GetName()
        {
            return Names.HyperbolicArctangent;
        }

        protected override Double[,] Func(Double[,] x)
        {
            return RMatrix.Func(new RMatrix(x), Mathematics.Functions.Arctanh).Data;
        }
    }


    /// <summary>
    /// Returns Sqrt of a real matrix
    /// </summary>
    public sealed class MatrixSqrt : GenericSimpleFunction<Double[,], Double[,]>
    {
        protected override string GetName()
        {
            return Names.SquareRoot;
        }

        protected override Double[,] Func(Double[,] x)
        {
            // Math.Sqrt returns NaN for negative elements instead of throwing, so negative input
            // yields NaN entries.
            return RMatrix.Func(new RMatrix(x), Math.Sqrt).Data;
        }
    }


    /// <summary>
    /// Returns the root of the given integer degree of each element of the input matrix.
    /// </summary>
    public sealed class RealMatrixRoot : GenericParametricFunction<Double, Double[,], Double[,]>
    {
        protected override string GetName()
        {
            return Names.Root;
        }

        protected override Double[,] Func(Double p, Double[,] x)
        {
            // Both checks run once per call, before any element is touched, so a bad degree fails
            // without computing a partial result.
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            // p has passed the integer check but may still hold tiny floating error, so it is
            // rounded rather than truncated: 2.9999999 becomes 3, not 2.
            Int32 n = (Int32)Math.Round(p);
            return RMatrix.Func(new RMatrix(x), (Double xv) => { return Mathematics.Functions.Root(xv, n); }).Data;
        }
    }


    /// <summary>
    /// Returns the roots of the given real number with degrees taken from the elements of the parameter matrix.
    /// </summary>
    public sealed class MatrixRealRoot : GenericParametricFunction<Double[,], Double, Double[,]>
    {
        protected override string GetName()
        {
            return Names.Root;
        }

        protected override Double[,] Func(Double[,] p, Double x)
        {
            // Every degree in p is applied to the same base x; the result takes the shape of p,
            // e.g. p = [2, 3] and x = 64 give [8, 4].
            return RMatrix.Func(new RMatrix(p), (Double pv) => 
                { 
                    // Here the degree comes from each element, so the checks run inside the
                    // per-element function and the first negative or fractional entry aborts the
                    // whole call.
                    Utilities.CheckNonnegativeArgument(pv, Name);
                    Utilities.CheckIntegerArgument(pv, Name);
                    Int32 n = (Int32)Math.Round(pv);
                    return Mathematics.Functions.Root(x, n); 
                }).Data;
        }
    }


    /// <summary>
    /// Raises each element of the input matrix to the given element of parameter matrix.
    /// </summary>
    public sealed class MatrixPower : GenericParametricFunction<Double[,], Double[,], Double[,]>
    {
        protected override string GetName()
        {
            return Names.Power;
        }

        protected override Double[,] Func(Double[,] p, Double[,] x)
        {
            // Parameter and input are combined element by element, with pv as the exponent and xv
            // as the base, e.g. p = [2, 0.5] and x = [3, 9] give [9, 3].
            return RMatrix.Func(new RMatrix(p), new RMatrix(x), (Double pv, Double xv) => { return Math.Pow(xv, pv); }).Data;
        }
    }


    /// <summary>
    /// Raises each element of the input matrix to the given power.
    /// </summary>
    public sealed class RealMatrixPower : GenericParametricFunction<Double, Double[,], Double[,]>
    {
        protected override string GetName()
        {
            return Names.Power;
        }

        protected override Double[,] Func(Double p, Double[,] x)
        {
            // Math.Pow returns NaN for a negative base with a non-integer exponent, so negative
            // elements with p = 0.5 come back as NaN rather than raising an error.
            return RMatrix.Func(new RMatrix(x), (Double xv) => { return Math.Pow(xv, p); }).Data;
        }
    }


    /// <summary>
    /// Raises the given real number to the element of the input matrix.
    /// </summary>
    public sealed class MatrixRealPower : GenericParametricFunction<Double[,], Double, Double[,]>
    {
        protected override string GetName()
        {
            return Names.Power;
        }

        protected override Double[,] Func(Double[,] p, Double x)
        {
            // Here x is the fixed base and each element is an exponent, e.g. x = 2 and p = [1, 3]
            // give [2, 8].
            return RMatrix.Func(new RMatrix(p), (Double pv) => { return Math.Pow(x, pv); }).Data;
        }
    }


    /// <summary>
    /// Returns natural exponential of a real matrix.
    /// </summary>
    public sealed class MatrixExponent : GenericSimpleFunction<Double[,], Double[,]>
    {
        protected override string GetName()
        {
            return Names.Exponent;
        }

        protected override Double[,] Func(Double[,] x)
        {
            // Math.Exp overflows to positive infinity for elements above about 709.78 and
            // underflows to 0 for large negative ones.
            return RMatrix.Func(new RMatrix(x), Math.Exp).Data;
        }
    }
}
