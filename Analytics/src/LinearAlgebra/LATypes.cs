using System;

using Mathematics.LA;

namespace Analytics.LinearAlgebra
{
    /// <summary>
    /// Contains types used for computing of linear algebra expressions.
    /// </summary>
    public static class LATypes
    {
        /// <summary>
        /// System.Type representing a three-dimensional vector.
        /// </summary>
        public static readonly Type Vector3DType;
        /// <summary>
        /// System.Type representing a three-dimensional tensor.
        /// </summary>
        public static readonly Type Tensor3DType;
        /// <summary>
        /// These are the Mathematics.LA types Vector3D and Tensor3D, not StringVector or
        /// StringTensor.
        /// </summary>
        static LATypes()
        {
            Vector3DType = typeof(Vector3D);
            Tensor3DType = typeof(Tensor3D);
        }
    }
}
