using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of creation array of double by length and fill value.
    /// </summary>
    public sealed class ArrayCreate : GenericParametricFunction<double, double, double[]>
    {
        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Array";
        }

        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="p">The length.</param>
        /// <param name="x">The fill value.</param>
        /// <returns>Result of function.</returns>
        protected override double[] Func(double p, double x)
        {
            // The length must be a nonnegative whole number; it is checked before the cast so
            // negative or fractional lengths are refused.
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            // For example p 3 and x 1.5 give [1.5,1.5,1.5].
            return new Vector((int)System.Math.Round(p), x).Data;
        }
    }
}
