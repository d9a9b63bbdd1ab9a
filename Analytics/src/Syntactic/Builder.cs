using System.Collections.Generic;

namespace Analytics.Syntactic
{
    /// <summary>
    /// Brackets and separators of the formula language.
    /// </summary>
    public static class Elements
    {
        /// <summary>
        /// Brackets of function arguments and of groups.
        /// </summary>
        public const string FunctionBrackets = "()";
        /// <summary>
        /// Brackets of function parameters, as in root{3}(x).
        /// </summary>
        public const string ParameterBrackets = "{}";
        /// <summary>
        /// Brackets of indexes, as in T[1, 2].
        /// </summary>
        public const string IndexBrackets = "[]";
        /// <summary>
        /// Separator of arguments, parameters and indexes.
        /// </summary>
        public const char Separator = ',';
        /// <summary>
        /// Index that selects a whole dimension, as in T[:, 2].
        /// </summary>
        public const char Slice = ':';
    }

    /// <summary>
    /// Builds formula text.
    /// </summary>
    public static class Builder
    {
        /// <summary>
        /// Builds a function call: name(x), or name{p}(x) when there are parameters.
        /// </summary>
        /// <param name="name">Name of the function.</param>
        /// <param name="parameters">Texts of the parameters, or null.</param>
        /// <param name="arguments">Texts of the arguments.</param>
        public static string BuildFunction(string name, List<string> parameters, List<string> arguments)
        {
            string result = name;
            if (parameters != null && parameters.Count > 0)
            {
                result += Surround(Join(parameters), Elements.ParameterBrackets, true);
            }
            return result + Surround(Join(arguments), Elements.FunctionBrackets, true);
        }

        /// <summary>
        /// Builds a list of indexes in index brackets, as in [2, 3].
        /// </summary>
        /// <param name="indexes">Texts of the indexes.</param>
        public static string BuildArrayIndexes(List<string> indexes)
        {
            return Surround(Join(indexes), Elements.IndexBrackets, true);
        }

        /// <summary>
        /// Puts the text between the two characters of brackets.
        /// </summary>
        /// <param name="text">The text; an empty text gets empty brackets.</param>
        /// <param name="brackets">Opening and closing character.</param>
        /// <param name="enclose">When false the text is returned as it is.</param>
        public static string Surround(string text, string brackets, bool enclose)
        {
            return enclose ? brackets[0] + text + brackets[1] : text;
        }

        static string Join(List<string> items)
        {
            return items == null ? string.Empty : string.Join(Elements.Separator + " ", items);
        }
    }
}
