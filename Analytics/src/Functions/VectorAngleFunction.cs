/*
 * Exposes two expression functions, "Angle" and "AngleDegree". Each takes two Vector3D arguments
 * and returns a real value based on Vector3D.Angle. Angle returns that value unchanged.
 * AngleDegree rescales it by 180/π, which treats Angle's value as radians and converts it to
 * degrees.
 */
using System;
using Analytics.Functions;
using Analytics.LinearAlgebra;
using Mathematics.LA;

namespace Analytics.Functions
{
	public sealed class VectorAngleFunction : Function
	{
		protected override string GetName()
		{
			return "Angle";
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
			// The value from Vector3D.Angle is returned as is, with no unit conversion.
			return Vector3D.Angle(a,b);
		}


	}

	public sealed class VectorAngleDegreeFunction : Function
	{
		protected override string GetName()
		{
			return "AngleDegree";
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
			// Dividing by π and multiplying by 180 turns π/2 into 90 and π into 180.
			return Vector3D.Angle(a,b)/Math.PI*180.0;
		}


	}

}
