/*
 * Exposes the expression function "Dot", which takes two Vector3D arguments and returns the real
 * value from Vector3D.Dot. It declares no parameters.
 */
using System;
using Analytics.Functions;
using Analytics.LinearAlgebra;
using Mathematics.LA;

namespace Analytics.Functions
{
	public sealed class VectorDotFunction : Function
	{
		protected override string GetName()
		{
			return "Dot";
		}

		protected override int GetArgumentCount()
		{
			return 2;
		}
		protected override Type[] GetArgumentTypes()
		{
			return new Type[] { LATypes.Vector3DType, LATypes.Vector3DType };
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
			Vector3D a=(Vector3D)arguments[0];
			Vector3D b=(Vector3D)arguments[1];
			// This uses the same Vector3D.Dot as the VectorDot operator, so the function and the
			// operator give the same result.
			return Vector3D.Dot(a,b);
		}


	}

}
