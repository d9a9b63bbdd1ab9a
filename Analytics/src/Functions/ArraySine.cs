using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// Function of sine array elements.
    /// </summary>
    public sealed class ArraySine : GenericSimpleFunction<double[], double[]>
    {
        /// <summary>
        /// Gets name of function.
        /// </summary>
        /// <returns>String name of array sine function.</returns>
        protected override string GetName()
        {
            return Names.Sine;
        }

        /// <summary>
        /// Logic of function.
        /// </summary>
        /// <param name="x">Vector as argument.</param>
        /// <returns>The result of function.</returns>
        protected override double[] Func(double[] x)
        {
            // Sine is applied element by element; the name comes from Names.Sine and is shared
            // with MatrixSine.
            return Vector.Func(new Vector(x), System.Math.Sin).Data;
        }
    }
}
