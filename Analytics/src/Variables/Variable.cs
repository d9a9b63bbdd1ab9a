using System;
using Analytics.Syntactic;

namespace Analytics.Variables
{
    /// <summary>
    /// A named value that formulas read.
    /// </summary>
    public abstract class Variable
    {
        readonly string name;

        protected Variable(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Name of the variable in formulas.
        /// </summary>
        public string Name { get { return name; } }

        /// <summary>
        /// Current value; formulas read it at each calculation.
        /// </summary>
        public object Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Type of the value, which formulas are typed by.
        /// </summary>
        internal Type ValueType { get { return GetValueType(); } }

        protected abstract Type GetValueType();

        protected abstract object GetValue();

        protected abstract void SetValue(object value);

        protected abstract string ValueToString();

        /// <summary>
        /// Prints name = value, the value through the converter registered for its type.
        /// </summary>
        public override string ToString()
        {
            return name + " = " + (Utilities.ConvertValue(GetValueType(), GetValue()) ?? ValueToString());
        }
    }

    /// <summary>
    /// A variable holding a value of type T.
    /// </summary>
    public abstract class GenericVariable<T> : Variable
    {
        T value;

        protected GenericVariable(string name, T value)
            : base(name)
        {
            this.value = value;
        }

        protected GenericVariable(string name)
            : base(name)
        {
        }

        protected override Type GetValueType()
        {
            return typeof(T);
        }

        protected override object GetValue()
        {
            return value;
        }

        protected override void SetValue(object value)
        {
            this.value = (T)value;
        }

        protected override string ValueToString()
        {
            return value == null ? Symbols.NullValue : value.ToString();
        }
    }

    /// <summary>
    /// A real variable.
    /// </summary>
    public class RealVariable : GenericVariable<double>
    {
        public RealVariable(string name, double value) : base(name, value)
        {
        }

        public RealVariable(string name) : base(name)
        {
        }

        protected override string ValueToString()
        {
            return Parser.RealToString((double)Value);
        }
    }

    /// <summary>
    /// A boolean variable.
    /// </summary>
    public class BooleanVariable : GenericVariable<bool>
    {
        public BooleanVariable(string name, bool value) : base(name, value)
        {
        }

        public BooleanVariable(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// A variable holding a real array.
    /// </summary>
    public class RealArrayVariable : GenericVariable<double[]>
    {
        public RealArrayVariable(string name, double[] value) : base(name, value)
        {
        }

        public RealArrayVariable(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// A variable holding a real matrix.
    /// </summary>
    public class RealMatrixVariable : GenericVariable<double[,]>
    {
        public RealMatrixVariable(string name, double[,] value) : base(name, value)
        {
        }

        public RealMatrixVariable(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// A variable holding a boolean array.
    /// </summary>
    public class BooleanArrayVariable : GenericVariable<bool[]>
    {
        public BooleanArrayVariable(string name, bool[] value) : base(name, value)
        {
        }

        public BooleanArrayVariable(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// A variable holding a boolean matrix.
    /// </summary>
    public class BooleanMatrixVariable : GenericVariable<bool[,]>
    {
        public BooleanMatrixVariable(string name, bool[,] value) : base(name, value)
        {
        }

        public BooleanMatrixVariable(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// A variable whose items formulas read by index, as in v[1] or T[1, 2]; where slicing is
    /// implemented, a colon selects a whole dimension and is passed as a negative index.
    /// </summary>
    public abstract class IndexedVariable : Variable
    {
        protected IndexedVariable(string name, object value)
            : base(name)
        {
            Value = value;
        }

        /// <summary>
        /// Creates the variable with its default value.
        /// </summary>
        protected IndexedVariable(string name)
            : base(name)
        {
            Value = Default();
        }

        /// <summary>
        /// Number of indexes of an item.
        /// </summary>
        internal int IndexCount { get { return GetIndexCount(); } }

        /// <summary>
        /// True when an index may be a slice.
        /// </summary>
        internal bool SlicingImplemented { get { return GetSlicingImplemented(); } }

        /// <summary>
        /// Type of the items.
        /// </summary>
        protected abstract Type GetBaseType();

        protected abstract int GetIndexCount();

        protected abstract bool GetSlicingImplemented();

        /// <summary>
        /// Value of the item or slice at the indexes.
        /// </summary>
        public abstract object GetItemValue(int[] indexes);

        /// <summary>
        /// Type of the item or slice at the indexes.
        /// </summary>
        public abstract Type GetItemType(int[] indexes);

        /// <summary>
        /// The value of a new variable.
        /// </summary>
        public abstract object Default();
    }
}
