/*
 * Builds 3×3 tensors for the expression layer from real-number arguments. Four variants exist: a
 * full tensor from nine entries given row by row, a symmetric one from six upper-triangle entries,
 * an antisymmetric one from three off-diagonal entries, and a diagonal one from three entries.
 * Each class overrides the Function hooks to declare its name, argument count, argument types,
 * result type and zero parameters, and DoCalculate unboxes the arguments by position and passes
 * them to the matching constructor. TensorRealFunction and TensorFunction fix only the signature
 * for functions that take one Tensor3D and return either a real or a Tensor3D.
 */
using System;
using Analytics.Functions;
using Analytics.LinearAlgebra;
using Mathematics.LA;

namespace Analytics.Functions
{
	public sealed class CreateTensor : Function
	{
		protected override string GetName()
		{
			return "Tensor";
		}

		protected override int GetArgumentCount()
		{
			return 9;
		}
		protected override Type[] GetArgumentTypes()
		{
			// The number of entries must match GetArgumentCount. DoCalculate unboxes each argument
			// as double, so any boxed value of another type throws InvalidCastException.
			return new Type[] { Types.RealType, Types.RealType, Types.RealType, Types.RealType, Types.RealType, Types.RealType, Types.RealType, Types.RealType, Types.RealType };
		}
		protected override int GetParameterCount()
		{
			return 0;
		}
		protected override Type[] GetParameterTypes()
		{
			// A null type list goes with the parameter count of zero.
			return null;
		}
		protected override Type GetResultType()
		{
			return LATypes.Tensor3DType;
		}


		protected override object DoCalculate(object[] parameters, object[] arguments)
		{
			// The arguments are read row-major: indices 0–2 are the first row, 3–5 the second and
			// 6–8 the third. For example, Tensor(1,2,3,4,5,6,7,8,9) gives x21=4 and x23=6.
			double x11=(double)arguments[0];
			double x12=(double)arguments[1];
			double x13=(double)arguments[2];
			double x21=(double)arguments[3];
			double x22=(double)arguments[4];
			double x23=(double)arguments[5];
			double x31=(double)arguments[6];
			double x32=(double)arguments[7];
			double x33=(double)arguments[8];
			// The entries are passed in the same row-major order in which they were read.
			return new Tensor3D(x11,x12,x13,x21,x22,x23,x31,x32,x33);
		}

	}

	public sealed class CreateSymmetric : Function
	{
		protected override string GetName()
		{
			return "TensorS";
		}

		protected override int GetArgumentCount()
		{
			return 6;
		}
		protected override Type[] GetArgumentTypes()
		{
			return new Type[] { Types.RealType, Types.RealType, Types.RealType, Types.RealType, Types.RealType, Types.RealType };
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
			// The result type comes from typeof here, not from an LATypes entry as in Tensor.
			return typeof(STensor3D);
		}


		protected override object DoCalculate(object[] parameters, object[] arguments)
		{
			// The six arguments are the upper triangle read row by row (x11, x12, x13, x22, x23,
			// x33). The constructor is given no below-diagonal entries.
			double x11=(double)arguments[0];
			double x12=(double)arguments[1];
			double x13=(double)arguments[2];
			double x22=(double)arguments[3];
			double x23=(double)arguments[4];
			double x33=(double)arguments[5];
			return new STensor3D(x11,x12,x13,x22,x23,x33);
		}

	}

	public sealed class CreateAntiSymmetric : Function
	{
		protected override string GetName()
		{
			return "TensorA";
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
			return typeof(ATensor3D);
		}


		protected override object DoCalculate(object[] parameters, object[] arguments)
		{
			// Only the three upper off-diagonal entries are taken as arguments, and no diagonal
			// values are passed.
			double x12=(double)arguments[0];
			double x13=(double)arguments[1];
			double x23=(double)arguments[2];
			return new ATensor3D(x12,x13,x23);
		}

	}

	public sealed class CreateDiagonal : Function
	{
		protected override string GetName()
		{
			return "TensorD";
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
			return typeof(DTensor3D);
		}


		protected override object DoCalculate(object[] parameters, object[] arguments)
		{
			// The three arguments are the diagonal entries in row order, and no off-diagonal
			// values are passed.
			double x11=(double)arguments[0];
			double x22=(double)arguments[1];
			double x33=(double)arguments[2];
			return new DTensor3D(x11,x22,x33);
		}

	}

	/// <summary>
	/// Fixes the signature of one Tensor3D argument, no parameters and a real result. GetName and
	/// DoCalculate are not overridden here.
	/// </summary>
	public abstract class TensorRealFunction : Function
	{
		protected override int GetArgumentCount()
		{
			return 1;
		}
		protected override Type[] GetArgumentTypes()
		{
			return new Type[] { LATypes.Tensor3DType };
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
	}

	/// <summary>
	/// Has the same single-Tensor3D signature as TensorRealFunction, but the declared result is a
	/// Tensor3D.
	/// </summary>
	public abstract class TensorFunction : Function
	{
		protected override int GetArgumentCount()
		{
			return 1;
		}
		protected override Type[] GetArgumentTypes()
		{
			return new Type[] { LATypes.Tensor3DType };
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
			return LATypes.Tensor3DType;
		}
	}

}
