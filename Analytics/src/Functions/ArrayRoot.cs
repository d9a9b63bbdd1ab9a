/*
 * Computes element-wise roots, pairing each degree in p with the value at the same position in x
 * through Vector.Func and Mathematics.Functions.Root.
 */
using System;
using Analytics.Functions;
using Mathematics;
using Mathematics.LA;

namespace Analytics.Functions
{
	public sealed class ArrayRoot : GenericParametricFunction<double[], double[], double[]>
	{
		protected override string GetName()
		{
			return Names.Root;
		}
		protected override  double[] Func(double[] p, double[] x)
		{
			return Vector.Func(new Vector(p), new Vector(x), delegate (double pv, double xv)
			{
				Utilities.CheckNonnegativeArgument(pv, Name);
				Utilities.CheckIntegerArgument(pv, Name);
				// Each degree is rounded to an int only after both checks on pv have run.
				int n = (int)Math.Round(pv);
				return Mathematics.Functions.Root(xv, n);
			}).Data;
		}
	}
}
