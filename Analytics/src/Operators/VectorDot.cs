/*
 * Binds the dot operator to a pair of Vector3D operands and returns the real value from
 * Vector3D.Dot. This is the same calculation as the "Dot" function.
 */
using System;
using Analytics.Functions;
using Analytics.Operators;
using Analytics.LinearAlgebra;
using Mathematics.LA;

namespace Analytics.Operators
{
	public sealed class VectorDot : DotOperator
	{
		protected override Type GetOperand1Type()
		{
			return LATypes.Vector3DType;
		}
		protected override Type GetOperand2Type()
		{
			return LATypes.Vector3DType;
		}
		protected override Type GetReturnType()
		{
			return Types.RealType;
		}


		protected override object Operation(object operand1, object operand2)
		{
			Vector3D a=(Vector3D)operand1;
			Vector3D b=(Vector3D)operand2;
			return Vector3D.Dot(a,b);
		}


	}

}
