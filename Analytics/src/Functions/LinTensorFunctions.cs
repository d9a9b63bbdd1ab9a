/*
 * Wraps Tensor3D operations as named evaluator functions. Each class casts the first argument to
 * Tensor3D, calls one tensor method, and returns the result as an object; the parameters array is
 * never read. The three invariants return numbers through TensorRealFunction. Transpose, Inverse,
 * the symmetric and antisymmetric parts and the principal values return tensors through
 * TensorFunction. Failures are handled differently: Inverse throws ArgumentException,
 * PrincipalSymmetric rejects non-symmetric input with WrongArgumentException, and Solve returns
 * Vector3D.NaN.
 */
using System;
using Mathematics.LA;

namespace Analytics.Functions
{
    public sealed class TensorInvariant1Function : TensorRealFunction
    {
        protected override string GetName()
        {
            return "Invariant1";
        }

        /// <summary>
        /// arguments[0] is cast directly, so a value of another type raises InvalidCastException
        /// rather than a domain-specific error.
        /// </summary>
        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            return ((Tensor3D)arguments[0]).Invariant1();
        }
    }// class TensorInvariant1Function

    public sealed class TensorInvariant2Function : TensorRealFunction
    {
        protected override string GetName()
        {
            return "Invariant2";
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            return ((Tensor3D)arguments[0]).Invariant2();
        }
    }// class TensorInvariant2Function

    public sealed class TensorInvariant3Function : TensorRealFunction
    {
        protected override string GetName()
        {
            return "Invariant3";
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            return ((Tensor3D)arguments[0]).Invariant3();
        }
    }// class TensorInvariant3Function

    public sealed class TensorTransposeFunction : TensorFunction
    {
        protected override string GetName()
        {
            return "Transpose";
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            return ((Tensor3D)arguments[0]).Transposed();
        }
    }// class TensorTransposeFunction

    public sealed class TensorInverseFunction : TensorFunction
    {
        protected override string GetName()
        {
            return "Inverse";
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            Tensor3D arg = (Tensor3D)arguments[0];
            Tensor3D res;
            // Inversed reports failure through its return value. Turning that into an exception
            // stops evaluation instead of passing on an unusable tensor.
            bool success = arg.Inversed(out res);
            if (success)
                return res;
            else
                throw new ArgumentException("Could not inverse tensor.");
        }
    }// class TensorInverseFunction

    public sealed class TensorSymmetricFunction : TensorFunction
    {
        protected override string GetName()
        {
            return "Symmetric";
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            return ((Tensor3D)arguments[0]).Symmetric();
        }
    }// class TensorSymmetricFunction

    public sealed class TensorAntisymmetricFunction : TensorFunction
    {
        protected override string GetName()
        {
            return "Antisymmetric";
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            return ((Tensor3D)arguments[0]).Antisymmetric();
        }
    }// class TensorAntisymmetricFunction

    public sealed class TensorPrincipalSymmetricFunction : TensorFunction
    {
        protected override string GetName()
        {
            return "PrincipalSymmetric"; // Variant for symmetric tensor
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            Tensor3D op1 = (Tensor3D)arguments[0];

            string s = "Tensor not symmetric for principal values calculation.";
            // Only symmetric tensors are accepted because the values come from
            // PrincipalValuesSymmetric; the offending tensor's text goes into the exception.
            if(!op1.IsSymmetric())
                throw new WrongArgumentException(s, "Symmetric", op1.ToString());

            Tensor3D principals_cs;
            Vector3D ev1; Vector3D ev2; Vector3D ev3;

            // ev1..ev3 and ee1..ee3 are filled only because the call's signature demands them; all
            // six are discarded and just principals_cs is returned.
            Vector3D ee1; Vector3D ee2; Vector3D ee3;

            // Tensor3D.TensorPrecision is passed as the call's precision argument, so changing
            // that shared value affects this result.
            Tensor3D.PrincipalValuesSymmetric(op1, Tensor3D.TensorPrecision, out principals_cs,
                                              out ev1, out ev2, out ev3, out ee1, out ee2, out ee3);
            return principals_cs;
        }
    }// class TensorPrincipalSymmetricFunction

    public sealed class TensorSolveFunction : GenericBinaryFunction<Tensor3D, Vector3D, Vector3D>
    {
        protected override Vector3D Func(Tensor3D x1, Vector3D x2)
        {
            Vector3D x;
            // When SolveVectorSystem fails, Vector3D.NaN is returned, so the failure flows on as a
            // value instead of aborting evaluation as Inverse does.
            if(Tensor3D.SolveVectorSystem(x1, x2, out x))
                return x;

            return Vector3D.NaN;
        }

        protected override string GetName()
        {
            return "Solve"; 
        }
    }// class TensorSolveFunction
}
