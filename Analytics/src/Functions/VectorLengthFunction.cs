/*
 * Exposes the expression function "Length", which takes one Vector3D argument and returns the real
 * value from its Length method.
 */
using System;
using Analytics.Functions;
using Analytics.LinearAlgebra;
using Mathematics.LA;

namespace Analytics.Functions
{
	public sealed class VectorLengthFunction : Function
	{
		protected override string GetName()
		{
			return "Length";
		}

		protected override int GetArgumentCount()
		{
			return 1;
		}
		protected override Type[] GetArgumentTypes()
		{
			return new Type[] { LATypes.Vector3DType };
		}
		protected override int GetParameterCount()
		{
			return 0;
		}
		protected override Type[] GetParameterTypes()
		{
			return null;
		}
		protected override Type GetResultType()
		{
			return Types.RealType;
		}


		protected override object DoCalculate(object[] parameters, object[] arguments)
		{
			// If the argument is not a Vector3D, the cast throws InvalidCastException before
			// Length is called.
			return ((Vector3D)arguments[0]).Length();
		}

	}

}
