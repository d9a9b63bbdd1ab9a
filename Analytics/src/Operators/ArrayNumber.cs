namespace Analytics.Operators
{
    /// <summary>
    /// Operator of array number.
    /// </summary>
    public sealed class ArrayNumber : GenericNumberOperator<double[], double>
    {
        /// <summary>
        /// Operation of taking length from array.
        /// </summary>
        /// <param name="operand">The array for measurement.</param>
        /// <returns>The length of array.</returns>
        protected override double TypedOperation(double[] operand)
        {
            // The length is taken through SafeArrayLength rather than Length directly, and it is
            // returned as a double because the engine's number type is double.
            return Utilities.SafeArrayLength(operand);
        }
    }
}
