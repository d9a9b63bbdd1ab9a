/*
 * Wraps Math.Pow as parametric functions for three pairings of array and scalar operands, all
 * named Names.Power and mapped through Vector.Func; in each, the parameter supplies the exponent
 * and the argument the base. MatrixCreate turns two parameters into row and column counts and
 * builds an RMatrix from them and the argument.
 */
using System;
using Analytics.Functions;
using Mathematics;
using Mathematics.LA;

namespace Analytics.Functions
{
	public sealed class ArrayPower : GenericParametricFunction<double[], double[], double[]>
	{
		protected override string GetName()
		{
			return Names.Power;
		}
		protected override double[] Func(double[] p, double[] x)
		{
			// Pairs elements of p and x by position, with the exponent taken from p, so p = {2,
			// 0.5} and x = {3, 16} gives {9, 4}.
			return Vector.Func(new Vector(p), new Vector(x), delegate (double pv, double xv)
			{
				return Math.Pow(xv, pv);
			}).Data;
		}
	}
	public sealed class RealArrayPower : GenericParametricFunction<double, double[], double[]>
	{
		protected override string GetName()
		{
			return Names.Power;
		}
		protected override double[] Func(double p, double[] x)
		{
			// The single exponent p is applied to every element of x, so p = 3 and x = {2, -1}
			// gives {8, -1}.
			return Vector.Func(new Vector(x), delegate (double xv)
			{
				return Math.Pow(xv, p);
			}).Data;
		}
	}
	public sealed class ArrayRealPower : GenericParametricFunction<double[], double, double[]>
	{
		protected override string GetName()
		{
			return Names.Power;
		}
		protected override double[] Func(double[] p, double x)
		{
			// Here the base x is fixed and each element of p is an exponent, so x = 2 and p = {1,
			// 3} gives {2, 8}.
			return Vector.Func(new Vector(p), delegate (double pv)
			{
				return Math.Pow(x, pv);
			}).Data;
		}
	}
	public sealed class MatrixCreate : GenericBiparametricFunction<double, double, double, double[,]>
	{
		protected override string GetName()
		{
			return "Matrix";
		}
		protected override double[,] Func(double p1, double p2, double x)
		{
			Utilities.CheckNonnegativeArgument(p1, Name);
			Utilities.CheckIntegerArgument(p1, Name);
			Utilities.CheckNonnegativeArgument(p2, Name);
			Utilities.CheckIntegerArgument(p2, Name);
			// Rounding comes after both checks on each parameter, turning a value such as 3.0 into
			// the int count 3.
			int rows = (int)Math.Round(p1);
			int columns = (int)Math.Round(p2);
			return new RMatrix(rows, columns, x).Data;
		}
	}
}
