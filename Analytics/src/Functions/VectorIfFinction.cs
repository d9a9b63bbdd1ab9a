using Mathematics.LA;

namespace Analytics.Functions
{
    /// <summary>
    /// If function for vector type.
    /// </summary>
    public sealed class VectorIfFinction : GenericIfFunction<Vector3D>
    {
    }
}
