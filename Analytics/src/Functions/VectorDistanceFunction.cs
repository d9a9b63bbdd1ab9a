/*
 * Defines formula function "Distance" in the same pattern as the other vector functions. It has a
 * fixed name, two Vector3D arguments and a real result, and DoCalculate delegates the work to
 * Vector3D.Distance.
 */
using System;
using Analytics.Functions;
using Analytics.LinearAlgebra;
using Mathematics.LA;

namespace Analytics.Functions
{
	/// <summary>
	/// Formula function "Distance" takes two Vector3D arguments and returns one real, computed by
	/// Vector3D.Distance.
	/// </summary>
	public sealed class VectorDistanceFunction : Function
	{
		protected override string GetName()
		{
			return "Distance";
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
			// This must agree with what Vector3D.Distance returns, since DoCalculate passes that
			// value back unchanged.
			return Types.RealType;
		}


		protected override object DoCalculate(object[] parameters, object[] arguments)
		{
			Vector3D a=(Vector3D)arguments[0];
			Vector3D b=(Vector3D)arguments[1];
			return Vector3D.Distance(a,b);
		}


	}

}
