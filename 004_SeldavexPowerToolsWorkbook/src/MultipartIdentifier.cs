using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// A dotted name of one or more parts. Quoted parts are written in square brackets ("[ds].[col]", a "]"
    /// inside a part doubled); text after the last bracket is the suffix. Unquoted input is one part.
    /// </summary>
    internal sealed class MultipartIdentifier : IEquatable<MultipartIdentifier>
    {
        private readonly string _suffix;

        internal sealed class Part
        {
            public Part(string name, string suffix)
            {
                Name = name ?? string.Empty;
                Suffix = suffix;
            }

            public string Name { get; }

            public string Suffix { get; }
        }

        public MultipartIdentifier(Part[] parts)
            : this(false, null, parts)
        {
        }

        public MultipartIdentifier(bool quoted, string suffix, Part[] parts)
        {
            IsQuoted = quoted;
            _suffix = suffix;
            Parts = (parts ?? Array.Empty<Part>()).ToList().AsReadOnly();
        }

        public IReadOnlyList<Part> Parts { get; }

        public bool IsQuoted { get; }

        public string Suffix => _suffix ?? string.Empty;

        public bool HasSuffix => _suffix != null;

        public static bool TryParse(string input, out MultipartIdentifier id)
        {
            id = null;
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }

            if (input[0] != '[')
            {
                id = new MultipartIdentifier(false, null, new[] { new Part(input, null) });
                return true;
            }

            var parts = new List<Part>();
            int i = 0;
            while (true)
            {
                // input[i] is '['
                i++;
                var name = new StringBuilder();
                bool closed = false;
                while (i < input.Length)
                {
                    char c = input[i];
                    if (c == ']')
                    {
                        if (i + 1 < input.Length && input[i + 1] == ']')
                        {
                            name.Append(']');
                            i += 2;
                            continue;
                        }

                        i++;
                        closed = true;
                        break;
                    }

                    name.Append(c);
                    i++;
                }

                if (!closed)
                {
                    return false;
                }

                parts.Add(new Part(name.ToString(), null));

                if (i + 1 < input.Length && input[i] == '.' && input[i + 1] == '[')
                {
                    i++;
                    continue;
                }

                break;
            }

            string suffix = i < input.Length ? input.Substring(i) : null;
            id = new MultipartIdentifier(true, suffix, parts.ToArray());
            return true;
        }

        public override string ToString()
        {
            if (!IsQuoted)
            {
                return string.Join(".", Parts.Select(p => p.Name + p.Suffix));
            }

            return string.Join(".", Parts.Select(p => "[" + p.Name.Replace("]", "]]", StringComparison.Ordinal) + "]" + p.Suffix)) + Suffix;
        }

        public bool Equals(MultipartIdentifier other)
        {
            return other != null && string.Equals(ToString(), other.ToString(), StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MultipartIdentifier);
        }

        public override int GetHashCode()
        {
            return StringComparer.Ordinal.GetHashCode(ToString());
        }
    }
}
