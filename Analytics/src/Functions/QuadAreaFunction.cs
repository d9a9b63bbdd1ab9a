/*
 * Defines a formula function that takes four Vector3D arguments and returns a real by passing them
 * to Vector3D.QuadArea. The getters declare its name, arity and types, and DoCalculate does the
 * work.
 */
using System;
using Analytics.Functions;
using Analytics.LinearAlgebra;
using Mathematics.LA;

namespace Analytics.Functions
{
	/// <summary>
	/// This is the second "Area" function, with four Vector3D arguments passed to Vector3D.QuadArea
	/// in formula order.
	/// </summary>
	public sealed class QuadAreaFunction : Function
	{
		protected override string GetName()
		{
			return "Area";
		}

		protected override int GetArgumentCount()
		{
			// This count of 4 is the only thing that tells this "Area" apart from the
			// three-argument "Area" in TriangleAreaFunction.
			return 4;
		}
		protected override Type[] GetArgumentTypes()
		{
			return new Type[] { LATypes.Vector3DType, LATypes.Vector3DType, LATypes.Vector3DType, LATypes.Vector3DType };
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
			Vector3D c=(Vector3D)arguments[2];
			Vector3D v=(Vector3D)arguments[3];
			// The four points keep formula order, so reordering a, b, c and v would hand QuadArea
			// a different vertex sequence.
			return Vector3D.QuadArea(a,b,c,v);
		}


	}

}
