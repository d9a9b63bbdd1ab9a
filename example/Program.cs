using System;
using Analytics;
using Analytics.Variables;
using Mathematics.LA;
using Mathematics.Numerics;
using Numerics.Analysis;
using Numerics.Approximation;
using Numerics.Functions;
using Numerics.ODE;

// A short tour of the library, used as a caller would use it.
class Program
{
    static void Main()
    {
        // Matrix and vector formulas through the translator.
        Translator translator = new Translator();
        translator.Add("m", new double[,] { { 1, 2 }, { 3, 4 } });
        translator.Add("v", new Vector3D(1, 2, 3));
        translator.Add("inverse", translator.BuildFormula("Inverse(m)").Calculate());
        Console.WriteLine(translator.Variables["inverse"]);
        Console.WriteLine("Determinant(m) = " + translator.BuildFormula("Determinant(m)").Calculate());
        Console.WriteLine("v × Vector(0, 0, 1) = " + translator.BuildFormula("v × Vector(0, 0, 1)").Calculate());

        // A symbolic function, its derivative, and its analysis.
        SymbolicFunction1D f = new SymbolicFunction1D("x", "x^3 - 3*x");
        Console.WriteLine("f(x) = " + f.Value + ", f'(x) = " + f.Derivative().Value);
        SolverOptions options = new SolverOptions();
        foreach (FunctionPoint point in FunctionAnalyser.Analyse(f, new RootFinder(), options, -3, 3, 6))
        {
            // Adding 0.0 prints a rounded -0 as 0.
            Console.WriteLine(point.PointType + " at x = " + (Math.Round(point.Variable, 4) + 0.0)
                + ", f = " + (Math.Round(point.Value, 4) + 0.0));
        }

        // The right-hand side of an oscillator y1' = y2, y2' = -k*y1.
        ScalarODE ode = new ScalarODE("t", new string[] { "y1", "y2" }, new string[] { "y2", "-k*y1" },
            new Variable[] { new RealVariable("k", 4) });
        Console.WriteLine(ode.Print());
        Console.WriteLine("ODEF(0, (1, 0)) = " + string.Join(", ", ode.ODEF(0, new double[] { 1, 0 })));

        // A polynomial basis with mixed powers and its model.
        Polynomial basis = new Polynomial("v", "a", 5, Mathematics.Indexing.Mixed);
        Console.WriteLine("Model: " + basis.Value);
        Console.WriteLine("Model at v = 2, all a = 1: " + basis.F(new double[] { 2 }, new double[] { 1, 1, 1, 1, 1 }));
    }
}
