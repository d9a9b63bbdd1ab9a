using System;
using System.Collections.Generic;
using Mathematics.LA;
using Analytics.Syntactic;

namespace Analytics.LinearAlgebra
{
    /// <summary>
    /// This class groups all converters of the library.
    /// </summary>
    public static class Converters
    {
        /// <summary>
        /// This method converts an object of type double[] to a string value.
        /// </summary>
        /// <param name="value">Object to format.</param>
        public static string ConvertRealArray(object value)
        {
            // A value of another type fails this cast. A null array is formatted as the null
            // symbol.
            double[] vs = (double[])value;
            string result = string.Empty;
            if (vs == null)
            {
                result = Symbols.NullValue;
            }
            else
            {
                int length1 = vs.Length;
                // The header line holds the element count and always precedes the bracketed
                // values, even for an empty array.
                result += Builder.BuildArrayIndexes(new List<string> { length1.ToString() }) + Environment.NewLine;
                string elems = string.Empty;
                if (length1 > 0)
                {
                    // The first element is written without a separator, so the row has no leading
                    // " \t". An empty array gives empty brackets.
                    elems += Parser.RealToString(vs[0]);
                }
                for (int i = 1; i < length1; i++)
                {
                    elems += " \t" + Parser.RealToString(vs[i]);
                }
                // Unlike the matrix form, no newline follows the closing bracket.
                result += Builder.Surround(elems, Elements.FunctionBrackets, true);
            }
            return result;
        }
        /// <summary>
        /// This method converts an object of type double[,] to a string value.
        /// </summary>
        /// <param name="value">Object to format.</param>
        public static string ConvertRealMatrix(object value)
        {
            double[,] vs = (double[,])value;
            string result = string.Empty;
            if (vs == null)
            {
                result = Symbols.NullValue;
            }
            else
            {
                int length1 = vs.GetLength(0);
                int length2 = vs.GetLength(1);
                // The header lists rows then columns. Zero rows give only the header line. Zero
                // columns give one pair of empty brackets per row.
                result += Builder.BuildArrayIndexes(new List<string> { length1.ToString(), length2.ToString() }) + Environment.NewLine;
                for (int i = 0; i < length1; i++)
                {
                    string elems = string.Empty;
                    if (length2 > 0)
                    {
                        elems = Parser.RealToString(vs[i, 0]);
                    }
                    for (int j = 1; j < length2; j++)
                    {
                        elems += " \t" + Parser.RealToString(vs[i, j]);
                    }
                    elems = Builder.Surround(elems, Elements.FunctionBrackets, true);
                    // Each row ends with a newline, so the result always ends with one when there
                    // is at least one row.
                    result += elems + Environment.NewLine;
                }
            }

            return result;
        }
        /// <summary>
        /// This method converts an object of type Vector3D to a string value.
        /// </summary>
        /// <param name="value">Object to format.</param>
        public static string ConvertVector3D(object value)
        {
            Vector3D vectorVs = (Vector3D)value;
            // Components are read with indexes 1 to 3, not 0 to 2. No size header is written,
            // since the length is always three.
            string vectorStr = Parser.RealToString(vectorVs[1]);
            for (int i = 2; i <= 3; i++)
            {
                vectorStr += " \t" + Parser.RealToString(vectorVs[i]);
            }
            vectorStr = Builder.Surround(vectorStr, Elements.FunctionBrackets, true);
            return vectorStr;
        }
        /// <summary>
        /// This method converts an object of type Tensor3D to a string value.
        /// </summary>
        /// <param name="value">Object to format.</param>
        public static string ConvertTensor3D(object value)
        {
            Tensor3D tensorVs = (Tensor3D)value;
            // The leading newline makes the first row start on its own line. Rows and columns are
            // indexed 1 to 3.
            string result = Environment.NewLine;
            for (int i = 1; i <= 3; i++)
            {
                string rowStr = Parser.RealToString(tensorVs[i, 1]);
                for (int j = 2; j <= 3; j++)
                {
                    rowStr += " \t" + Parser.RealToString(tensorVs[i, j]);
                }
                rowStr = Builder.Surround(rowStr, Elements.FunctionBrackets, true);
                result += rowStr + Environment.NewLine;
            }
            return result;
        }
        /// <summary>
        /// This method converts an object of type bool[] to a string value.
        /// </summary>
        /// <param name="value">Object to format.</param>
        public static string ConvertBoolArray(object value)
        {
            bool[] vs = (bool[])value;
            string result = string.Empty;
            if (vs == null)
            {
                result = Symbols.NullValue;
            }
            else
            {
                int length1 = vs.Length;
                result += Builder.BuildArrayIndexes(new List<string> { length1.ToString() }) + Environment.NewLine;
                string elems = string.Empty;
                if (length1 > 0)
                {
                    // Booleans are written with bool.ToString, so {true, false} gives "True
                    // \tFalse" inside the brackets.
                    elems += vs[0];
                }
                for (int i = 1; i < length1; i++)
                {
                    elems += " \t" + vs[i];
                }
                result += Builder.Surround(elems, Elements.FunctionBrackets, true);
            }

            return result;
        }
        /// <summary>
        /// This method converts an object of type bool[,] to a string value.
        /// </summary>
        /// <param name="value">Object to format.</param>
        public static string ConvertBoolMatrix(object value)
        {
            bool[,] vs = (bool[,])value;
            string result = string.Empty;
            if (vs == null)
            {
                result = Symbols.NullValue;
            }
            else
            {
                int length1 = vs.GetLength(0);
                int length2 = vs.GetLength(1);
                result += Builder.BuildArrayIndexes(new List<string> { length1.ToString(), length2.ToString() }) + Environment.NewLine;
                for (int i = 0; i < length1; i++)
                {
                    string elems = string.Empty;
                    if (length2 > 0)
                    {
                        // The row starts from the first column, and later columns are appended
                        // with the " \t" separator.
                        elems = vs[i, 0].ToString();
                    }
                    for (int j = 1; j < length2; j++)
                    {
                        elems += " \t" + vs[i, j];
                    }
                    elems = Builder.Surround(elems, Elements.FunctionBrackets, true);
                    result += elems + Environment.NewLine;
                }
            }
            return result;
        }
    }
}
