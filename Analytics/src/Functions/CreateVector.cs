/*
 * Exposes the expression function "Vector", which takes three real arguments and builds a Vector3D
 * from them. It declares no parameters.
 */
using System;
using Analytics.Functions;
using Analytics.LinearAlgebra;
using Mathematics.LA;

namespace Analytics.Functions
{
	public sealed class CreateVector : Function
	{
		protected override string GetName()
		{
			return "Vector";
		}

		protected override int GetArgumentCount()
		{
			return 3;
		}
		protected override Type[] GetArgumentTypes()
		{
			return new Type[] { Types.RealType, Types.RealType, Types.RealType };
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
			// The argument order maps directly to components, so Vector(1,2,3) yields x=1, y=2,
			// z=3.
			double x=(double)arguments[0];
			double y=(double)arguments[1];
			double z=(double)arguments[2];
			return new Vector3D(x,y,z);
		}

	}

}
