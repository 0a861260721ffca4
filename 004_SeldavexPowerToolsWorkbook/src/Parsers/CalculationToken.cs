using System;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.Parsers
{
    internal enum CalculationTokenKind
    {
        Unknown,
        EOF,
        Whitespace,
        Comment,
        OpenParen,
        CloseParen,
        Comma,
        Operator,
        Keyword,
        Function,
        Identifier,
        StringLiteral,
        NumberLiteral,
        DateLiteral,
        BooleanLiteral,
        NullLiteral,
    }

    /// <summary>One token of a calculation formula: its kind, its text and where it starts in the formula.</summary>
    internal readonly struct CalculationToken
    {
        public CalculationToken(CalculationTokenKind kind, string value, int position)
        {
            Kind = kind;
            Value = value ?? string.Empty;
            Position = position;
        }

        public CalculationTokenKind Kind { get; }

        public string Value { get; }

        public string Text => Value;

        public int Position { get; }

        public int Length => Value.Length;

        /// <summary>For a function token, the group its name is listed under; otherwise null.</summary>
        public CalculationFunctionKind? FunctionKind
        {
            get
            {
                if (Kind != CalculationTokenKind.Function)
                {
                    return null;
                }

                var name = Value;
                foreach (var entry in CalculationTokenizer.FUNCTIONS_BY_KIND)
                {
                    if (entry.Value.Contains(name, StringComparer.OrdinalIgnoreCase))
                    {
                        return entry.Key;
                    }
                }

                return null;
            }
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
