/*
 * Registers string formatters for real and boolean arrays and matrices, three-dimensional vectors
 * and three-dimensional tensors, each backed by a method of Converters. Register checks and then
 * sets a static flag, so only its first completed call has any effect.
 */
using System;
using Mathematics;
using Mathematics.LA;

namespace Analytics.LinearAlgebra
{
    /// <summary>
    /// This class manages the client assembly.
    /// </summary>
    public static class AssemblyManager
    {
        /// <summary>
        /// This field stores whether the new client assembly values have been registered.
        /// </summary>
        static bool registered = false;
        /// <summary>
        /// This method registers the client assembly properties 
        /// and performs non-automatic initializations.
        /// </summary>
        public static void Register()
        {
            // Without this check, every later call would pass all six converters to
            // RegisterConverter again.
            if (!registered)
            {
                #region Converters

                // --- Converters ---

                Converter converter = new Converter();

                // Each group of three lines sets the target type and formatting delegate on the
                // one Converter object, then passes it to RegisterConverter.
                converter.TargetType = Types.RealArrayType;
                converter.Convert = new ValueToString(Converters.ConvertRealArray);
                Utilities.RegisterConverter(converter);

                converter.TargetType = Types.RealMatrixType;
                converter.Convert = new ValueToString(Converters.ConvertRealMatrix);
                Utilities.RegisterConverter(converter);

                converter.TargetType = LATypes.Vector3DType;
                converter.Convert = new ValueToString(Converters.ConvertVector3D);
                Utilities.RegisterConverter(converter);

                converter.TargetType = LATypes.Tensor3DType;
                converter.Convert = new ValueToString(Converters.ConvertTensor3D);
                Utilities.RegisterConverter(converter);

                converter.TargetType = Types.BooleanArrayType;
                converter.Convert = new ValueToString(Converters.ConvertBoolArray);
                Utilities.RegisterConverter(converter);

                converter.TargetType = Types.BooleanMatrixType;
                converter.Convert = new ValueToString(Converters.ConvertBoolMatrix);
                Utilities.RegisterConverter(converter);

                #endregion

                // This is set only after all six registrations, so if one throws, the flag stays
                // false and the next call starts again from the first converter.
                registered = true;
            }
        }
    }
}
