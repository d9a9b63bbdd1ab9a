using System;
using System.Collections.Generic;
using Analytics.Syntactic;

namespace Analytics
{
    /// <summary>
    /// Turns a value into text.
    /// </summary>
    /// <param name="value">Value to format.</param>
    public delegate string ValueToString(object value);

    /// <summary>
    /// Formatter of the values of one type.
    /// </summary>
    public class Converter
    {
        /// <summary>
        /// Type of the values that this converter formats.
        /// </summary>
        public Type TargetType { get; set; }

        /// <summary>
        /// The formatter.
        /// </summary>
        public ValueToString Convert { get; set; }
    }

    /// <summary>
    /// Helpers shared by the translator and its functions.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Tolerance within which a real counts as an integer.
        /// </summary>
        const double IntegerTolerance = 1e-6;

        /// <summary>
        /// Registered formatters by target type.
        /// </summary>
        static readonly Dictionary<Type, ValueToString> converters = new Dictionary<Type, ValueToString>();

        /// <summary>
        /// Returns the length of an array, zero for null.
        /// </summary>
        /// <param name="array">The array.</param>
        public static int SafeArrayLength(Array array)
        {
            return array == null ? 0 : array.Length;
        }

        /// <summary>
        /// Throws when the argument is negative.
        /// </summary>
        /// <param name="value">The argument.</param>
        /// <param name="name">Name of the function that checks it.</param>
        public static void CheckNonnegativeArgument(double value, string name)
        {
            if (!(value >= 0))
                throw new WrongArgumentException("Argument must be nonnegative.", name, Parser.RealToString(value));
        }

        /// <summary>
        /// Throws when the argument is not an integer; values within a small tolerance of an
        /// integer, such as 2.9999999, pass.
        /// </summary>
        /// <param name="value">The argument.</param>
        /// <param name="name">Name of the function that checks it.</param>
        public static void CheckIntegerArgument(double value, string name)
        {
            if (!(Math.Abs(value - Math.Round(value)) <= IntegerTolerance))
                throw new WrongArgumentException("Argument must be an integer.", name, Parser.RealToString(value));
        }

        /// <summary>
        /// Registers a copy of the converter for its target type, replacing an earlier one.
        /// </summary>
        /// <param name="converter">The converter.</param>
        public static void RegisterConverter(Converter converter)
        {
            converters[converter.TargetType] = converter.Convert;
        }

        /// <summary>
        /// Formats a value of the given type through its registered converter.
        /// </summary>
        /// <returns>The text, or null when no converter is registered for the type.</returns>
        internal static string ConvertValue(Type type, object value)
        {
            ValueToString convert;
            return converters.TryGetValue(type, out convert) ? convert(value) : null;
        }
    }

    /// <summary>
    /// Thrown when a value has another type than the expected one.
    /// </summary>
    public class ArgumentTypeException : Exception
    {
        public ArgumentTypeException(Type expected, Type actual)
            : base("Type " + TypeName(actual) + " found where " + TypeName(expected) + " is expected.")
        {
        }

        internal static string TypeName(Type type)
        {
            return type == null ? Symbols.NullValue : type.Name;
        }
    }

    /// <summary>
    /// Thrown when a count of arguments or items differs from the expected one.
    /// </summary>
    public class ArgumentCountException : Exception
    {
        public ArgumentCountException(int expected, int actual)
            : base(actual + " arguments found where " + expected + " are expected.")
        {
        }
    }

    /// <summary>
    /// Thrown when an argument has a value that a function does not accept.
    /// </summary>
    public class WrongArgumentException : Exception
    {
        /// <param name="message">What is wrong.</param>
        /// <param name="name">Name of the function or operation.</param>
        /// <param name="argument">The argument as text.</param>
        public WrongArgumentException(string message, string name, string argument)
            : base(message + " " + name + ": " + argument)
        {
        }
    }

    /// <summary>
    /// Thrown when an operator is not defined for its operand types.
    /// </summary>
    public class OperationForbiddenException : Exception
    {
        /// <param name="sign">Sign of the operator.</param>
        /// <param name="operand1Type">Type of the first (or only) operand.</param>
        /// <param name="operand2Type">Type of the second operand, null for a unary operator.</param>
        public OperationForbiddenException(char sign, Type operand1Type, Type operand2Type)
            : base("Operation " + sign + " is not defined for " + ArgumentTypeException.TypeName(operand1Type)
                  + (operand2Type == null ? string.Empty : " and " + ArgumentTypeException.TypeName(operand2Type)) + ".")
        {
        }
    }
}
