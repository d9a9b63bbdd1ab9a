/*
 * Defines formula function "Direction", which unboxes two Vector3D arguments and returns the
 * Vector3D computed by Vector3D.Direction. The getters declare the name, arity and types to match.
 */
using System;
using Analytics.Functions;
using Analytics.LinearAlgebra;
using Mathematics.LA;

namespace Analytics.Functions
{
	/// <summary>
	/// Formula function "Direction" returns a Vector3D; a and b are passed to Vector3D.Direction in
	/// formula order.
	/// </summary>
	public sealed class VectorDirectionFunction : Function
	{
		protected override string GetName()
		{
			return "Direction";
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
			return LATypes.Vector3DType;
		}


		protected override object DoCalculate(object[] parameters, object[] arguments)
		{
			// Each cast throws InvalidCastException if an argument is not a Vector3D, so the types
			// declared in GetArgumentTypes must match these casts.
			Vector3D a=(Vector3D)arguments[0];
			Vector3D b=(Vector3D)arguments[1];
			return Vector3D.Direction(a,b);
		}


	}

}
