/*
 * Provides Min, Max and Length functions over double[] arrays. Each one wraps the array in a
 * Mathematics.LA.Vector and reduces it to a single double. ArrayFunction and ArrayRealFunction
 * only fix the array-to-array and array-to-real signatures.
 */
using System;
using System.Linq;

namespace Analytics.Functions
{
#region array functions
    public abstract class ArrayFunction : GenericSimpleFunction<double[], double[]>
    {
    } // class ArrayFunction

    public abstract class ArrayRealFunction : GenericSimpleFunction<double[], double>
    {
    }// class ArrayRealFunction

    public sealed class ArrayMinFunction : ArrayRealFunction
    {
        protected override double Func(double[] x)
        {
            Mathematics.LA.Vector aVector = new Mathematics.LA.Vector(x);
            return aVector.Min();
        }

        protected override string GetName()
        {
            return "Min";
        }
    }// class ArrayMinFunction

    public sealed class ArrayMaxFunction : ArrayRealFunction
    {
        protected override double Func(double[] x)
        {
            Mathematics.LA.Vector aVector = new Mathematics.LA.Vector(x);
            return aVector.Max();
        }

        protected override string GetName()
        {
            return "Max";
        }
    }// class ArrayMaxFunction

    public sealed class ArrayLengthFunction : ArrayRealFunction
    {
        protected override double Func(double[] x)
        {
            Mathematics.LA.Vector aVector = new Mathematics.LA.Vector(x);
            // Length here is the vector's Norm, not its number of elements, so two arrays of equal
            // size can give different lengths.
            return aVector.Norm();
        }

        protected override string GetName()
        {
            return "Length";
        }
    }// class ArrayLengthFunction

#endregion
}// namespace Analytics.Functions
