using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of creation array of boolean by length and fill value.
    /// </summary>
    public sealed class BoolArrayCreate : GenericParametricFunction<double, bool, bool[]>
    {
        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="p">The length.</param>
        /// <param name="x">The fill value.</param>
        /// <returns>Result of function.</returns>
        protected override bool[] Func(double p, bool x)
        {
            // The length must be a nonnegative whole number before it is rounded and cast to int;
            // checking first means a fractional or negative length is refused rather than silently
            // truncated.
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);
            // Rounding removes floating error in a value already checked as integral, so
            // 3.0000000001 becomes 3.
            return new BVector((int)System.Math.Round(p), x).Data;
        }

        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Array";
        }
    }
}
