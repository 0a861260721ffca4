/*
 * Scans formatted text for tags between < and > and lazily yields each one with its start index,
 * raw text, name and any name="value" attributes. Doubling is the escape: "<<" outside a tag is
 * literal text, "<<" or ">>" inside a tag stands for one character, and "" inside a quoted value
 * stands for one quote. EscapeAttributeValue and UnescapeAttributeValue convert values between
 * those forms. Attribute lookups on a VariableOccurence default to
 * SeldavexConstants.CaseInsensitiveStringComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
    public static class FormattedTextVariableParser
    {
        /// <summary>
        /// Works as a character state machine. Outside a tag it only looks for '&lt;'. Inside a tag
        /// it builds currentUnescapedVariable and records where the last unquoted space and '='
        /// occur, which delimit attribute names. A tag still open at the end of the text is never
        /// yielded.
        /// </summary>
        public static IEnumerable<VariableOccurence> EnumerateVariables(string text) {
            if (text == null) text = string.Empty;

            var variableStartIndex = 0;
            var nameAttrEquals = -1;
            var nameAttrSpace = -1;
            var nameAttrStartIndex = -1;
            var inVariable = false;
            var isInDoubleQuote = false;
            var currentUnescapedVariable = string.Empty;
            var namedAttrValue = string.Empty;
            var namedAttrs = new List<AttributeOccurence>();

            for (var i = 0; i < text.Length; i++) {
                var c = text[i];
                // next is null on the last character, so every "next ==" test fails there.
                char? next = (text.Length != i + 1) ? text[i + 1] : (char?)null;

                if (!inVariable) {
                    if (c == '<') {
                        // if the next character is an escape character, increment i and continue, even if not in a sub-sub-variable
                        if (next == c) {
                            // Skips the second '<' of "<<", and the loop's own increment moves
                            // past it.
                            i++;
                        } else {
                            variableStartIndex = i;
                            inVariable = true;
                            currentUnescapedVariable = "<";
                        }
                    }

                    continue;
                }

                // In variable
                currentUnescapedVariable += c.ToString();

                if (!isInDoubleQuote && c == ' ') {
                    nameAttrSpace = i;
                } else if (!isInDoubleQuote && c == '=') {
                    nameAttrEquals = i;
                }

                if (isInDoubleQuote) {
                    // If it's double escaped, just let it pass through below.
                    if (c == '"' && next != '"') {
                        isInDoubleQuote = false;

                        // An attribute is recorded only if an unquoted space comes before an
                        // unquoted '='. A quoted run without both is dropped.
                        if (nameAttrSpace > -1 && nameAttrEquals > nameAttrSpace) {
                            var name = text.Substring(nameAttrSpace + 1, nameAttrEquals - nameAttrSpace - 1);
                            // FullValue includes both quote marks, and the indices are absolute
                            // positions in text. In the example above they are 12 and 16, so
                            // FullValue is "\"a b\"" and Value is "a b".
                            namedAttrs.Add(new AttributeOccurence(name, text.Substring(nameAttrStartIndex, (i - nameAttrStartIndex) + 1),
                                namedAttrValue, nameAttrStartIndex, i));
                        }

                        // Cleared so the next quoted value starts empty.
                        namedAttrValue = string.Empty;
                        continue;
                    }

                    // Inside quotes, "" adds one quote to the value, and i++ skips the second
                    // quote so it cannot close the value.
                    if (c == '"' && next == '"') {
                        currentUnescapedVariable += '"';
                        namedAttrValue += '"';
                        i++;
                        continue;
                    }

                    namedAttrValue += c.ToString();

                } else if (c == '"') {
                    // Marks the opening quote, which later becomes ValueStartIndex.
                    isInDoubleQuote = true;
                    nameAttrStartIndex = i;

                } else if (c == next && (next == '>' || next == '<')) {
                    // Inside a tag, a doubled ">" or "<" is passed over as a pair, so ">>" does
                    // not close the tag. For "<a>>b>" the name is "a>b", while FullVariableTag
                    // stays "<a>>b>".
                    i++;
                    continue;

                } else if (c == '>') {
                    // Raw slice of the text, escapes included, so StartIndex plus Length points
                    // just past the closing '>'.
                    var fullVariableTag = text.Substring(variableStartIndex, (i + 1) - variableStartIndex);
                    // With attributes, the name ends at the first space; without them, the leading
                    // '<' and trailing '>' are stripped. "<Sheet>" gives Substring(1, 5), which is
                    // "Sheet".
                    var unescapedVariableName = namedAttrs.Any() && currentUnescapedVariable.IndexOf(' ') > -1
                        ? currentUnescapedVariable.Substring(1, currentUnescapedVariable.IndexOf(' ') - 1)
                        : currentUnescapedVariable.Substring(1, currentUnescapedVariable.Length - 2);

                    yield return new VariableOccurence(variableStartIndex, fullVariableTag, unescapedVariableName, namedAttrs);
                    // The list is reused across tags, which is possible because the
                    // VariableOccurence constructor copies it first.
                    namedAttrs.Clear();
                    inVariable = false;
                    nameAttrEquals = -1;
                    nameAttrSpace = -1;
                    nameAttrStartIndex = -1;
                    namedAttrValue = string.Empty;
                }
            }
        }

        internal static string EscapeAttributeValue(string unescapedValue) {
	        // Doubles each quote; null stays null.
	        return unescapedValue?.Replace("\"", "\"\"");
        }

        internal static string UnescapeAttributeValue(string escapedValue) {
	        // Reverses EscapeAttributeValue by turning each "" back into one quote.
	        return escapedValue?.Replace("\"\"", "\"");
        }

        public class AttributeOccurence {
            public AttributeOccurence(string name, string fullValue, string unescapedValue, int valueStartIndex, int valueEndIndex) {
                if (valueStartIndex < 0) throw new ArgumentOutOfRangeException(nameof(valueStartIndex), valueStartIndex, $"Must be greater than or equal to zero.");
                // The end must lie after the start, because both indices point at the enclosing
                // quote marks.
                if (valueEndIndex <= valueStartIndex) throw new ArgumentOutOfRangeException(nameof(valueEndIndex), valueEndIndex, $"Must be greater than the {valueStartIndex}. Start index: {valueStartIndex}");

                Name = name ?? throw new ArgumentNullException(nameof(name));
                FullValue = fullValue ?? throw new ArgumentNullException(nameof(fullValue));
                Value = unescapedValue ?? throw new ArgumentNullException(nameof(unescapedValue));
                ValueStartIndex = valueStartIndex;
                ValueEndIndex = valueEndIndex;
            }

            public string Name { get; }

	        public int ValueStartIndex { get; }

	        public int ValueEndIndex { get; }
	        
	        /// <summary>
            /// The full value of the attribute, including double-quotes and escape sequences.
            /// </summary>
            public string FullValue { get; }

            /// <summary>
            /// The value with unescape sequences resolved.
            /// </summary>
            public string Value { get; }

            public override string ToString() => Name + "=\"" + FullValue + "\"";
        }

        public class VariableOccurence {
            internal VariableOccurence(int startIndex, string fullVariableTag, string unescapedVariableName, IEnumerable<AttributeOccurence> namedAttributes) {
                if (startIndex < 0) throw new ArgumentOutOfRangeException(nameof(startIndex), startIndex, $"Must be greater than or equal to zero.");

                StartIndex = startIndex;
                FullVariableTag = fullVariableTag ?? throw new ArgumentNullException(nameof(fullVariableTag));
                Name = unescapedVariableName ?? throw new ArgumentNullException(nameof(unescapedVariableName));

                // A null or empty attribute set shares one static read-only empty list.
                if (namedAttributes != null && namedAttributes.Any()) {
                    NamedAttributes = (new List<AttributeOccurence>(namedAttributes).AsReadOnly());
                } else {
                    NamedAttributes = _emptyNamedAttributeList;
                }
            }

            public int StartIndex { get; }

            public string FullVariableTag { get; }

            public string Name { get; }

            public int Length => FullVariableTag.Length;

            public IReadOnlyList<AttributeOccurence> NamedAttributes { get; }

            internal bool HasNamedAttribute(string attributeName, StringComparer comparer = null) => GetNamedAttributes(attributeName, comparer).Any();

            /// <summary>
            /// The attribute must exist: without it, GetNamedAttribute returns null and reading
            /// Value throws.
            /// </summary>
            internal string GetNamedAttributeValue(string attributeName, StringComparer comparer = null) => GetNamedAttribute(attributeName, comparer).Value;

            internal IEnumerable<string> GetNamedAttributeValues(string attributeName, StringComparer comparer = null) => GetNamedAttributes(attributeName, comparer).Select(x => x.Value);

            /// <summary>
            /// Returns the first match in tag order, or null when there is none.
            /// </summary>
            internal AttributeOccurence GetNamedAttribute(string attributeName, StringComparer comparer = null) => GetNamedAttributes(attributeName, comparer).FirstOrDefault();

            internal IEnumerable<AttributeOccurence> GetNamedAttributes(string attributeName, StringComparer comparer = null) {
                if (attributeName == null) throw new ArgumentNullException(nameof(attributeName));
                comparer = comparer ?? SeldavexConstants.CaseInsensitiveStringComparer;

                return NamedAttributes.Where(x => comparer.Equals(x.Name, attributeName));
            }

            private static readonly IReadOnlyList<AttributeOccurence> _emptyNamedAttributeList = new List<AttributeOccurence>().AsReadOnly();

	        public override string ToString() => FullVariableTag;
        }
    }
}
