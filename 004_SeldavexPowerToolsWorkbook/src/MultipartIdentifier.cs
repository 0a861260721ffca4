using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// A dotted name of one or more parts, each written in square brackets ("[ds].[col]", a "]" inside a part
    /// doubled); a bare name is one part. A quoted reference is wrapped in double quotes and may be followed by a
    /// suffix.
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

            bool quoted = input[0] == '"';
            string body = input;
            string suffix = null;
            if (quoted)
            {
                int close = input.IndexOf('"', 1);
                if (close < 0)
                {
                    return false;
                }

                body = input.Substring(1, close - 1);
                if (close + 1 < input.Length)
                {
                    suffix = input.Substring(close + 1);
                }
            }

            if (body.Length == 0)
            {
                return false;
            }

            if (body[0] != '[')
            {
                id = new MultipartIdentifier(quoted, suffix, new[] { new Part(body, null) });
                return true;
            }

            var parts = new List<Part>();
            int i = 0;
            while (true)
            {
                // body[i] is '['
                i++;
                var name = new StringBuilder();
                bool closed = false;
                while (i < body.Length)
                {
                    char c = body[i];
                    if (c == ']')
                    {
                        if (i + 1 < body.Length && body[i + 1] == ']')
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

                if (i + 1 < body.Length && body[i] == '.' && body[i + 1] == '[')
                {
                    i++;
                    continue;
                }

                break;
            }

            // anything but white space after the last part is not a reference
            if (body.Substring(i).Trim().Length > 0)
            {
                return false;
            }

            id = new MultipartIdentifier(quoted, suffix, parts.ToArray());
            return true;
        }

        /// <summary>The parts in square brackets joined by dots; a quoted reference is wrapped in double quotes, followed by its suffix.</summary>
        public override string ToString()
        {
            var body = string.Join(".", Parts.Select(p => "[" + p.Name.Replace("]", "]]", StringComparison.Ordinal) + "]" + p.Suffix));
            return IsQuoted ? "\"" + body + "\"" + Suffix : body;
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

        public static bool operator ==(MultipartIdentifier left, MultipartIdentifier right)
        {
            return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
        }

        public static bool operator !=(MultipartIdentifier left, MultipartIdentifier right)
        {
            return !(left == right);
        }
    }
}
