using System;
using System.Collections.Generic;
using System.Globalization;
using Analytics.Formulae;
using Analytics.Variables;

namespace Analytics.Syntactic
{
    /// <summary>
    /// Node of the syntax tree of a formula.
    /// </summary>
    public abstract class BaseExpression
    {
        /// <summary>
        /// Parses formula text and checks it against the names and types of a context.
        /// </summary>
        /// <param name="context">Variables, functions and operators that the text may use.</param>
        /// <param name="text">The formula.</param>
        public static BaseExpression Build(Context context, string text)
        {
            BaseExpression result = Parser.Parse(text);
            result.Compile(context);
            return result;
        }

        /// <summary>
        /// Writes the node back as formula text that parses to the same tree.
        /// </summary>
        public abstract string Reconstruct();

        /// <summary>
        /// The nodes below this one.
        /// </summary>
        internal abstract BaseExpression[] Operands { get; }

        /// <summary>
        /// Precedence level of the node (see Parser), for the brackets of its writing.
        /// </summary>
        internal virtual int Precedence { get { return Parser.PrimaryLevel; } }

        /// <summary>
        /// Binds the node to the context and gives its evaluation.
        /// </summary>
        internal abstract Formula Compile(Context context);

        /// <summary>
        /// True when the name occurs in the tree.
        /// </summary>
        internal virtual bool Contains(string name)
        {
            foreach (BaseExpression operand in Operands)
            {
                if (operand != null && operand.Contains(name)) return true;
            }
            return false;
        }

        /// <summary>
        /// Writes an operand, in brackets when its precedence asks for it.
        /// </summary>
        internal static string Reconstruct(BaseExpression operand, bool enclose)
        {
            return Builder.Surround(operand.Reconstruct(), Elements.FunctionBrackets, enclose);
        }

        internal static List<string> Reconstruct(BaseExpression[] items)
        {
            List<string> result = new List<string>();
            foreach (BaseExpression item in items)
            {
                result.Add(item == null ? Elements.Slice.ToString() : item.Reconstruct());
            }
            return result;
        }

        internal static Formula[] Compile(BaseExpression[] items, Context context)
        {
            Formula[] result = new Formula[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                result[i] = items[i] == null ? null : items[i].Compile(context);
            }
            return result;
        }
    }

    /// <summary>
    /// A number, true or false.
    /// </summary>
    public class LiteralExpression : BaseExpression
    {
        readonly string literal;

        /// <param name="literal">Text of the literal.</param>
        public LiteralExpression(string literal)
        {
            this.literal = literal;
        }

        public override string Reconstruct()
        {
            return literal;
        }

        /// <summary>
        /// Value of a number literal; false when the literal is not a number.
        /// </summary>
        internal bool TryGetNumber(out double value)
        {
            return double.TryParse(literal, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        internal override BaseExpression[] Operands { get { return new BaseExpression[0]; } }

        internal override int Precedence
        {
            // A negative number is written with a minus sign, so it binds like a prefix.
            get { return literal.StartsWith(Symbols.SubtractOperator.ToString()) ? Parser.PrefixLevel : Parser.PrimaryLevel; }
        }

        internal override Formula Compile(Context context)
        {
            if (literal == Symbols.TrueString) return new ConstantFormula(true);
            if (literal == Symbols.FalseString) return new ConstantFormula(false);
            double value;
            if (!TryGetNumber(out value)) throw new FormatException("Wrong literal " + literal + ".");
            return new ConstantFormula(value);
        }
    }

    /// <summary>
    /// A variable or a constant.
    /// </summary>
    internal sealed class NameExpression : BaseExpression
    {
        internal readonly string Name;

        internal NameExpression(string name)
        {
            Name = name;
        }

        public override string Reconstruct()
        {
            return Name;
        }

        internal override BaseExpression[] Operands { get { return new BaseExpression[0]; } }

        internal override bool Contains(string name)
        {
            return Name == name;
        }

        internal override Formula Compile(Context context)
        {
            if (context.Variables.Contains(Name)) return new VariableFormula(context.Variables[Name]);
            if (Name == Symbols.PiName) return new ConstantFormula(Math.PI);
            if (Name == Symbols.EulerString) return new ConstantFormula(Math.E);
            throw new FormatException("Unknown name " + Name + ".");
        }
    }

    /// <summary>
    /// An item or a slice of an indexed variable: v[1], T[1, 2], T[:, 2].
    /// </summary>
    internal sealed class IndexExpression : BaseExpression
    {
        readonly string name;
        readonly BaseExpression[] indexes;

        internal IndexExpression(string name, BaseExpression[] indexes)
        {
            this.name = name;
            this.indexes = indexes;
        }

        public override string Reconstruct()
        {
            return name + Builder.BuildArrayIndexes(Reconstruct(indexes));
        }

        internal override BaseExpression[] Operands { get { return indexes; } }

        internal override bool Contains(string name)
        {
            return this.name == name || base.Contains(name);
        }

        internal override Formula Compile(Context context)
        {
            IndexedVariable variable = context.Variables.Contains(name) ? context.Variables[name] as IndexedVariable : null;
            if (variable == null) throw new FormatException(name + " is no indexed variable.");
            return new ItemFormula(variable, Compile(indexes, context));
        }
    }

    /// <summary>
    /// A function call: name(x, y) or name{p}(x).
    /// </summary>
    internal sealed class FunctionExpression : BaseExpression
    {
        internal readonly string Name;
        internal readonly BaseExpression[] Parameters;
        internal readonly BaseExpression[] Arguments;

        internal FunctionExpression(string name, BaseExpression[] parameters, BaseExpression[] arguments)
        {
            Name = name;
            Parameters = parameters;
            Arguments = arguments;
        }

        public override string Reconstruct()
        {
            return Builder.BuildFunction(Name, Reconstruct(Parameters), Reconstruct(Arguments));
        }

        internal override BaseExpression[] Operands
        {
            get
            {
                List<BaseExpression> result = new List<BaseExpression>(Parameters);
                result.AddRange(Arguments);
                return result.ToArray();
            }
        }

        internal override Formula Compile(Context context)
        {
            return new FunctionFormula(context, Name, Compile(Parameters, context), Compile(Arguments, context));
        }
    }

    /// <summary>
    /// Where an operator sign stands.
    /// </summary>
    internal enum OperatorForm
    {
        Binary,
        Prefix,
        Postfix,
        Enclosing
    }

    /// <summary>
    /// An operator with its operands.
    /// </summary>
    internal sealed class OperatorExpression : BaseExpression
    {
        internal readonly char Sign;
        internal readonly OperatorForm Form;
        readonly BaseExpression[] operands;

        internal OperatorExpression(char sign, OperatorForm form, params BaseExpression[] operands)
        {
            Sign = sign;
            Form = form;
            this.operands = operands;
        }

        internal override BaseExpression[] Operands { get { return operands; } }

        internal override int Precedence
        {
            get
            {
                switch (Form)
                {
                    case OperatorForm.Binary: return Parser.GetBinaryLevel(Sign);
                    case OperatorForm.Prefix: return Parser.PrefixLevel;
                    case OperatorForm.Postfix: return Parser.PostfixLevel;
                    default: return Parser.PrimaryLevel;
                }
            }
        }

        public override string Reconstruct()
        {
            BaseExpression operand = operands[0];
            switch (Form)
            {
                case OperatorForm.Prefix:
                    return Sign + Reconstruct(operand, operand.Precedence < Parser.PrefixLevel);
                case OperatorForm.Postfix:
                    return Reconstruct(operand, operand.Precedence < Parser.PostfixLevel) + Sign;
                case OperatorForm.Enclosing:
                    return Sign + operand.Reconstruct() + Sign;
            }
            int level = Precedence;
            BaseExpression right = operands[1];
            if (Sign == Symbols.PowerOperator)
            {
                // Right to left, with a prefix expression as the exponent.
                return Reconstruct(operand, operand.Precedence <= level) + Sign
                    + Reconstruct(right, right.Precedence < Parser.PrefixLevel);
            }
            string space = level <= Parser.AdditiveLevel ? " " : string.Empty;
            return Reconstruct(operand, operand.Precedence < level) + space + Sign + space
                + Reconstruct(right, right.Precedence <= level);
        }

        internal override Formula Compile(Context context)
        {
            return new OperatorFormula(context, Sign, Compile(operands, context));
        }
    }
}
