using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// If function for tensor type.
    /// </summary>
    public sealed class TensorIfFinction : GenericIfFunction<Tensor3D>
    {
    }
}
