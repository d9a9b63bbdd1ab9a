/*
 * Turns formula text into a tree of expression nodes by recursive descent, and formats reals so
 * that the reader accepts them back. Parse creates a Reader whose single cursor walks the text
 * from left to right. ReadBinary climbs the binary precedence levels from OrLevel up to
 * PrefixLevel, where ReadPrefix, ReadPostfix and ReadPrimary take over. ReadPrimary recurses back
 * to the lowest level for brackets, enclosing signs and list items. GetBinaryLevel is the one
 * table that tells the binary loop which sign belongs to which level, and any character it maps to
 * 0 ends that loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Analytics.Syntactic
{
    /// <summary>
    /// Reads formula text into a syntax tree and writes reals as formula text.
    /// </summary>
    public static class Parser
    {
        #region Precedence levels, lowest first

        /// <summary>
        /// Higher numbers bind tighter. ReadBinary handles OrLevel through MultiplicativeLevel as
        /// loops that group to the left. From PrefixLevel upward, the fixed call chain ReadPrefix,
        /// ReadPostfix, ReadPrimary stands for the levels instead.
        /// </summary>
        internal const int OrLevel = 1;
        internal const int AndLevel = 2;
        internal const int ComparisonLevel = 3;
        internal const int AdditiveLevel = 4;
        internal const int MultiplicativeLevel = 5;
        internal const int PrefixLevel = 6;
        internal const int PowerLevel = 7;
        internal const int PostfixLevel = 8;
        internal const int PrimaryLevel = 9;

        #endregion

        /// <summary>
        /// Every character here starts a prefix node, and prefixes can stack, so two leading minus
        /// signs give two nested nodes.
        /// </summary>
        const string PrefixSigns = "-¬√Δ∑∏#~";
        const string PostfixSigns = "'`";
        /// <summary>
        /// Each enclosing sign both opens and closes its group, so the same character must appear
        /// again after the inner formula.
        /// </summary>
        const string EnclosingSigns = "|‖";

        /// <summary>
        /// Writes a real as formula text, invariant and round-trip.
        /// </summary>
        /// <param name="value">The real.</param>
        public static string RealToString(double value)
        {
            // Invariant culture always writes '.' as the decimal point, which is the only point
            // ReadNumber accepts. A negative result starts with '-', which reads back as the
            // prefix sign over the positive literal. An exponent such as E-05 passes ReadNumber's
            // sign-and-digits check, and NaN and Infinity come out as plain letters, so they read
            // back through ReadName.
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the precedence level of a binary sign, or 0 when it is none.
        /// </summary>
        internal static int GetBinaryLevel(char sign)
        {
            // Power gets PowerLevel here, but ReadBinary hands over to ReadPrefix at PrefixLevel
            // and never loops at that level, so ReadPrefix reads power itself. The end marker '\0'
            // and every character that is not a binary sign fall to 0, which no loop level equals.
            switch (sign)
            {
                case Symbols.OrOperator: return OrLevel;
                case Symbols.AndOperator: return AndLevel;
                case Symbols.LessOperator:
                case Symbols.GreaterOperator:
                case Symbols.LessorequalOperator:
                case Symbols.GreaterorequalOperator:
                case Symbols.IdenticallyOperator:
                case Symbols.NotequalOperator:
                case Symbols.ApproximatelyOperator: return ComparisonLevel;
                case Symbols.AddOperator:
                case Symbols.SubtractOperator: return AdditiveLevel;
                case Symbols.MultiplyOperator:
                case Symbols.DivideOperator:
                case Symbols.CrossOperator:
                case Symbols.DotOperator: return MultiplicativeLevel;
                case Symbols.PowerOperator: return PowerLevel;
                default: return 0;
            }
        }

        /// <summary>
        /// Parses formula text into a syntax tree.
        /// </summary>
        /// <param name="text">The formula.</param>
        internal static BaseExpression Parse(string text)
        {
            Reader reader = new Reader(text);
            // Starting at OrLevel makes the whole text one expression at the loosest level.
            BaseExpression result = reader.ReadBinary(OrLevel);
            // Anything left after a complete expression, such as a second operand with no sign in
            // between, is rejected with the position of that leftover character.
            if (reader.Current != '\0') throw reader.Error();
            return result;
        }

        /// <summary>
        /// Recursive descent over the text, one method a precedence level.
        /// </summary>
        sealed class Reader
        {
            readonly string text;
            /// <summary>
            /// Index of the next unread character. It only moves forward and is shared by all read
            /// methods, each of which leaves it just past what it consumed.
            /// </summary>
            int position;

            internal Reader(string text)
            {
                // Null is treated as empty text, and empty text then fails in ReadPrimary because
                // Current is '\0'.
                this.text = text ?? string.Empty;
            }

            /// <summary>
            /// The next character that is not white space, '\0' at the end.
            /// </summary>
            internal char Current
            {
                // Reading this property skips white space and advances position. When it returns a
                // character other than the end marker, text[position] is that same character, and
                // the read methods rely on this before consuming it with position++.
                get
                {
                    while (position < text.Length && char.IsWhiteSpace(text[position])) position++;
                    return position < text.Length ? text[position] : '\0';
                }
            }

            internal FormatException Error()
            {
                // The reported position is 1-based and points at the character where reading
                // stopped, after any skipped white space.
                return new FormatException("Syntax error at position " + (position + 1) + " of \"" + text + "\".");
            }

            void Expect(char c)
            {
                // Consumes c only when it is the next character that is not white space.
                if (Current != c) throw Error();
                position++;
            }

            internal BaseExpression ReadBinary(int level)
            {
                // At PrefixLevel and above, the fixed chain takes over. Example: in a-b*c, the
                // additive loop reads a, then the multiplicative level reads b*c as its right
                // operand, giving a-(b*c).
                if (level >= PrefixLevel) return ReadPrefix();
                BaseExpression left = ReadBinary(level + 1);
                // Each pass folds the new right operand into left, so a run of signs on the same
                // level groups to the left: a-b-c is (a-b)-c.
                while (GetBinaryLevel(Current) == level)
                {
                    // Current has already skipped white space, so position is on the sign.
                    char sign = text[position++];
                    left = new OperatorExpression(sign, OperatorForm.Binary, left, ReadBinary(level + 1));
                }
                return left;
            }

            BaseExpression ReadPrefix()
            {
                char c = Current;
                if (c != '\0' && PrefixSigns.IndexOf(c) >= 0)
                {
                    position++;
                    // The operand is read with ReadPrefix, not ReadBinary, so it can only be
                    // prefixes, postfixes, power and a primary. The prefix therefore binds tighter
                    // than multiplication: -a*b parses as (-a)*b.
                    return new OperatorExpression(c, OperatorForm.Prefix, ReadPrefix());
                }
                BaseExpression result = ReadPostfix();
                if (Current == Symbols.PowerOperator)
                {
                    // Right to left, and tighter than a prefix: -x^2 is -(x^2), x^-2 is allowed.
                    position++;
                    // The right operand can itself end in another power, so a^b^c nests as
                    // a^(b^c).
                    result = new OperatorExpression(Symbols.PowerOperator, OperatorForm.Binary, result, ReadPrefix());
                }
                return result;
            }

            BaseExpression ReadPostfix()
            {
                BaseExpression result = ReadPrimary();
                // Postfix signs repeat and bind before power, because ReadPrefix reads the power
                // base through this method: m'^2 is (m')^2.
                while (Current != '\0' && PostfixSigns.IndexOf(Current) >= 0)
                {
                    result = new OperatorExpression(text[position++], OperatorForm.Postfix, result);
                }
                return result;
            }

            BaseExpression ReadPrimary()
            {
                char c = Current;
                // Current has moved position onto c, so position + 1 is the character after it. A
                // point counts as the start of a number only when a digit follows, as in .5.
                if (char.IsDigit(c) || (c == '.' && position + 1 < text.Length && char.IsDigit(text[position + 1])))
                {
                    return new LiteralExpression(ReadNumber());
                }
                if (IsNameStart(c))
                {
                    string name = ReadName();
                    // The true and false words become literals, not names.
                    if (name == Symbols.TrueString || name == Symbols.FalseString) return new LiteralExpression(name);
                    // A name followed by a parameter list or an argument list is a function call.
                    // Parameters are optional, but an argument list must follow them, because
                    // ReadList expects its opening bracket and otherwise throws.
                    if (Current == Elements.ParameterBrackets[0] || Current == Elements.FunctionBrackets[0])
                    {
                        List<BaseExpression> parameters = new List<BaseExpression>();
                        if (Current == Elements.ParameterBrackets[0]) parameters = ReadList(Elements.ParameterBrackets, false);
                        return new FunctionExpression(name, parameters.ToArray(), ReadList(Elements.FunctionBrackets, false).ToArray());
                    }
                    if (Current == Elements.IndexBrackets[0])
                    {
                        // Only index lists allow slice items.
                        return new IndexExpression(name, ReadList(Elements.IndexBrackets, true).ToArray());
                    }
                    return new NameExpression(name);
                }
                if (c == Elements.FunctionBrackets[0])
                {
                    // A bracketed group returns the inner tree itself, so grouping brackets leave
                    // no node behind.
                    position++;
                    BaseExpression result = ReadBinary(OrLevel);
                    Expect(Elements.FunctionBrackets[1]);
                    return result;
                }
                if (c != '\0' && EnclosingSigns.IndexOf(c) >= 0)
                {
                    position++;
                    BaseExpression result = ReadBinary(OrLevel);
                    // The closing sign must be the same character that opened the group.
                    Expect(c);
                    return new OperatorExpression(c, OperatorForm.Enclosing, result);
                }
                throw Error();
            }

            /// <summary>
            /// Reads items between brackets, separated by commas; a slice item is read as null.
            /// </summary>
            List<BaseExpression> ReadList(string brackets, bool slices)
            {
                List<BaseExpression> items = new List<BaseExpression>();
                Expect(brackets[0]);
                // A bracket that closes at once gives an empty list, so a call with no arguments
                // is accepted.
                if (Current == brackets[1])
                {
                    position++;
                    return items;
                }
                while (true)
                {
                    // The slice check comes before ReadBinary, which would otherwise reject the
                    // slice character as a primary.
                    if (slices && Current == Elements.Slice)
                    {
                        position++;
                        items.Add(null);
                    }
                    else
                    {
                        items.Add(ReadBinary(OrLevel));
                    }
                    // A separator means another item must follow, so a trailing separator fails
                    // when the next item is read.
                    if (Current != Elements.Separator) break;
                    position++;
                }
                Expect(brackets[1]);
                return items;
            }

            string ReadNumber()
            {
                // Returns the text of the number, not its value: digits, an optional point with
                // optional digits, then an optional exponent. Example: 1.5e-3 is read whole, and
                // 3. keeps its trailing point.
                int start = position;
                while (position < text.Length && char.IsDigit(text[position])) position++;
                if (position < text.Length && text[position] == '.')
                {
                    position++;
                    while (position < text.Length && char.IsDigit(text[position])) position++;
                }
                if (position < text.Length && (text[position] == 'e' || text[position] == 'E'))
                {
                    // An exponent only when digits follow, so 2e reads as 2 and the name e.
                    int p = position + 1;
                    if (p < text.Length && (text[p] == '+' || text[p] == '-')) p++;
                    if (p < text.Length && char.IsDigit(text[p]))
                    {
                        // Position moves past the exponent only now, so a rejected exponent leaves
                        // its letter for ReadName.
                        position = p;
                        while (position < text.Length && char.IsDigit(text[position])) position++;
                    }
                }
                return text.Substring(start, position - start);
            }

            string ReadName()
            {
                // The caller has already checked the first character. Later characters may also be
                // digits, so x2 is one name, and only ASCII letters, digits and the underscore
                // count.
                int start = position;
                while (position < text.Length && (IsNameStart(text[position]) || char.IsDigit(text[position]))) position++;
                return text.Substring(start, position - start);
            }

            static bool IsNameStart(char c)
            {
                return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || c == '_';
            }
        }
    }
}
