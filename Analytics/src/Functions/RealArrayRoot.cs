/*
 * Applies a single root degree taken from p to every element of x.
 */
using System;
using Analytics.Functions;
using Mathematics;
using Mathematics.LA;

namespace Analytics.Functions
{
	public sealed class RealArrayRoot : GenericParametricFunction<double, double[], double[]>
	{
		protected override string GetName()
		{
			return Names.Root;
		}
		protected override double[] Func(double p, double[] x)
		{
			// The degree is checked and rounded once before mapping, and the delegate captures n,
			// unlike ArrayRoot, which checks each pair.
			Utilities.CheckNonnegativeArgument(p, Name);
			Utilities.CheckIntegerArgument(p, Name);
			int n = (int)Math.Round(p);
			return Vector.Func(new Vector(x), delegate (double xv)
			{
				return Mathematics.Functions.Root(xv, n);
			}).Data;
		}
	}
}
