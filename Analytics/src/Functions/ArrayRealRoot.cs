/*
 * Computes roots of one value for an array of root degrees, taking each degree from p and using
 * the same x for every element.
 */
using System;
using Analytics.Functions;
using Mathematics;
using Mathematics.LA;

namespace Analytics.Functions
{
	public sealed class ArrayRealRoot : GenericParametricFunction<double[], double, double[]>
	{
		protected override string GetName()
		{
			return Names.Root;
		}
		protected override double[] Func(double[] p, double x)
		{
			return Vector.Func(new Vector(p), delegate (double pv)
			{
				// The checks run inside the mapping, so each degree is validated separately before
				// it is rounded.
				Utilities.CheckNonnegativeArgument(pv, Name);
				Utilities.CheckIntegerArgument(pv, Name);
				int n = (int)Math.Round(pv);
				return Mathematics.Functions.Root(x, n);
			}).Data;
		}
	}
}
