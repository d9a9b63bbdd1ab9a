/*
 * Stores Vector3D and Tensor3D values as evaluator variables with element access. A vector takes
 * one index and yields a real. A tensor takes two indexes and yields a real or, when one index is
 * negative, a whole row or column as a Vector3D. Each variable keeps its value in a protected
 * field that SetValue fills by casting and GetValue returns, and GetItemType must agree with
 * GetItemValue for the same indexes. Default supplies a zero vector or a zero tensor.
 */
using System;
using Analytics.Functions;
using Mathematics.LA;

namespace Analytics.Variables
{
    public class Vector3DVariable : IndexedVariable
    {
        protected Vector3D vector;
        
        protected override Type GetBaseType()
        {
            return Analytics.Types.RealType;
        }

        protected override int GetIndexCount()
        {
            return 1;
        }

        protected override bool GetSlicingImplemented()
        {
            return false; 
        }
        /// <summary>
        /// Only indexes[0] is read, and it is passed straight to the Vector3D indexer, since
        /// slicing is declared unsupported for vectors.
        /// </summary>
        public override object GetItemValue(int[] indexes)
        {
            return this.vector[indexes[0]];
        }

        public override Type GetItemType(int[] indexes)
        {
            return Analytics.Types.RealType;
        }

        protected override Type GetValueType()
        {
            return Analytics.LinearAlgebra.LATypes.Vector3DType;
        }

        protected override object GetValue()
        {
            return this.vector;
        }

        protected override void SetValue(object value)
        {
            // A value that is not a Vector3D makes this cast throw, so nothing else can be stored
            // in the field.
            this.vector = (Vector3D)value;
        }

        protected override string ValueToString()
        {
            return this.vector.ToString();
        }

        public override object Default()
        {
            return new Vector3D(0);
        }

        public Vector3DVariable(string aName, Vector3D aValue)
            : base(aName, aValue)
        {
        }

        public Vector3DVariable(string aName)
            : base(aName)
        {
        }
    }// class Vector3DVariable

    public class Tensor3DVariable : IndexedVariable
    {
        protected Tensor3D tensor;
        
        protected override Type GetBaseType()
        {
            return Analytics.Types.RealType;
        }

        protected override int GetIndexCount()
        {
            return 2;
        }

        protected override bool GetSlicingImplemented()
        {
            return true;
        }
        public override object GetItemValue(int[] indexes)
        {
            // A negative index marks the sliced dimension, so the other index selects a column
            // (T[:,j]) or a row (T[i,:]) as a Vector3D.
            if (indexes[0] < 0)
                return this.tensor.GetColumn(indexes[1]);
            else if (indexes[1] < 0)
                return this.tensor.GetRow(indexes[0]);
            else
            {
                return tensor[indexes[0], indexes[1]];
            }
        }

        /// <summary>
        /// This mirrors GetItemValue's branches: [-1, 2] is a column and [0, -1] is a row, both
        /// Vector3D, while two non-negative indexes give a real.
        /// </summary>
        public override Type GetItemType(int[] indexes)
        {
            if (indexes[0] < 0 || indexes[1] < 0)
                return Analytics.LinearAlgebra.LATypes.Vector3DType;
            else
                return Analytics.Types.RealType;
        }

        protected override Type GetValueType()
        {
            return Analytics.LinearAlgebra.LATypes.Tensor3DType;
        }

        protected override object GetValue()
        {
            return this.tensor;
        }

        protected override void SetValue(object value)
        {
            this.tensor = (Tensor3D)value;
        }

        protected override string ValueToString()
        {
            return this.tensor.ToString();
        }

        public override object Default()
        {
            // Tensor3D.Zero is returned as it is, whereas the vector default builds a new
            // Vector3D(0) on every call.
            return Tensor3D.Zero;
        }

        public Tensor3DVariable(string aName, Tensor3D aValue)
            : base(aName, aValue)
        {
        }

        public Tensor3DVariable(string aName)
            : base(aName)
        {
        }
    }// class Tensor3DVariable
}// namespace Analytics.Variables
