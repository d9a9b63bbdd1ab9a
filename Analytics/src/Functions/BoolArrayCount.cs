using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of count of true/false number of array.
    /// </summary>
    public sealed class BoolArrayCount : GenericParametricFunction<bool, bool[], double>
    {
        /// <summary>
        /// Function body.
        /// </summary>
        /// <param name="p">The counted value.</param>
        /// <param name="x">The boolean bector.</param>
        /// <returns>Result of function.</returns>
        protected override double Func(bool p, bool[] x)
        {
            // This counts the elements equal to p, for example p true over [true,false,true] gives
            // 2; the count is returned as a double.
            return new BVector(x).Count(p);
        }

        /// <summary>
        /// Function name.
        /// </summary>
        /// <returns>Name of function.</returns>
        protected override string GetName()
        {
            return "Count";
        }
    }
}
