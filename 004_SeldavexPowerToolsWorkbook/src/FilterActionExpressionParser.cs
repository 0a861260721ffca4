/*
 * Reads a filter action expression of the form tsl:<sheet>?<target>=<source>&..., producing one
 * token per Read call: first the target sheet name, then one target filter for each query item.
 * Read walks the buffer with _position and carries state between calls in _inQuery,
 * _segmentStartPosition and the pending key start and length fields. After a target filter token,
 * ReplaceTargetField can rewrite that target reference in place and shift the positions so reading
 * can continue. Expression then returns the edited text. Names are URL-unescaped when read and
 * escaped when replaced.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// A class for reading a filter action target source and target fields.
    /// </summary>
    internal sealed class FilterActionExpressionParser
    {
        /// <summary>
        /// A mutable buffer lets ReplaceTargetField edit the expression while reading continues
        /// from the same positions.
        /// </summary>
        private readonly StringBuilder _expression;
        private int _position;
        private bool _prefixMatched;
        private bool _inQuery;
        /// <summary>
        /// Start and length, in the current buffer, of the escaped target reference of the last
        /// filter token, excluding any ~s0 suffix; ReplaceTargetField uses them to know what to
        /// remove.
        /// </summary>
        private int _targetDataSourceNameStart = -1;
        private int _targetDataSourceNameLength = -1;
        /// <summary>
        /// Start of the text not yet consumed: after '?' it is where the key starts, and after '='
        /// it is where the value starts.
        /// </summary>
        private int _segmentStartPosition = -1;
        /// <summary>
        /// Start and length of the pending query item key; -1 means no key has been seen since the
        /// last filter token.
        /// </summary>
        private int _currentQueryItemKeyStart = -1;
        private int _currentQueryItemKeyLength = -1;

        /// <summary>
        /// Matches a source field such as &lt;[Region]&gt; or &lt;sum([Sales])~na&gt;. Group 2
        /// captures the bracketed field name, giving Region and Sales for these two examples.
        /// </summary>
        private static readonly Regex _fieldRegex = new Regex(
                pattern: @"^<(.*\()?\[(.+)\]\)?(~na)?>$",
                options: RegexOptions.Compiled);

        public FilterActionExpressionParser(string expression)
        {
            _expression = new StringBuilder(expression);
        }

        public string Expression { get { return _expression.ToString(); } }
        public FilterActionExpressionTokenType TokenType { get; private set; }
        public string SheetName { get; private set; }
        public string TargetDataSourceName { get; private set; }
        public string TargetFieldName { get; private set; }
        public string TargetFieldReference { get; private set; }
        public string SourceFieldName { get; private set; }

        private void ClearCurrentToken()
        {
            TokenType = FilterActionExpressionTokenType.None;
            SheetName = null;
            TargetFieldName = null;
            TargetDataSourceName = null;
            SourceFieldName = null;
            TargetFieldReference = null;
        }

        public bool Read()
        {
            ClearCurrentToken();
            bool didRead = false;

            // The prefix is checked only while _position is 0. Without a leading tsl:,
            // _prefixMatched stays false and every Read returns false.
            if (_position == 0)
            {
                if (NextMatches("tsl:"))
                {
                    _position = "tsl:".Length;
                    _prefixMatched = true;
                }
                else
                {
                    didRead = false;
                }
            }

            if (!_prefixMatched)
            {
                // The case where we haven't matched the expression prefix.
                didRead = false;
            }
            else
            {
                // Scans until one token is produced. _position is also incremented past the
                // character that ended the token, so the next call resumes after the delimiter.
                while (_position < _expression.Length && !didRead)
                {
                    char current = _expression[_position];

                    if (!_inQuery)
                    {
                        if (current == '?')
                        {
                            // The target sheet has been found, up until position.
                            _segmentStartPosition = _position + 1;
                            _inQuery = true;
                            TokenType = FilterActionExpressionTokenType.TargetSheet;
                            // The sheet name is the text between the prefix and '?', and its
                            // length works out to _position - 4. For tsl:Sales?..., '?' sits at
                            // position 9, which gives a length of 5 and the name Sales.
                            SheetName = Uri.UnescapeDataString(
                                _expression.ToString(
                                    "tsl:".Length,
                                    _expression.Length - "tsl:".Length - (_expression.Length - _position)));

                            didRead = true;
                        }
                    }
                    else
                    {
                        if (current == '=')
                        {
                            // Keep track of the target filter in case we need to replace the data source and field names.
                            _currentQueryItemKeyStart = _segmentStartPosition;
                            // This length simplifies to _position - _segmentStartPosition, which
                            // is the key text before '='.
                            _currentQueryItemKeyLength = _expression.Length - _segmentStartPosition - (_expression.Length - _position);

                            // Move the segment start position ahead of the equal sign.
                            _segmentStartPosition = _position + 1;
                        }
                        else if (current == '&')
                        {
                            // Found target filter token by itself.
                            SetTargetFilter();
                            didRead = true;
                            // The next segment starts just after '&', where the next key begins.
                            _segmentStartPosition = _position + 1;
                        }
                    }

                    _position++;
                }

                // This is the corner case where no source field reference is provided in the filter action.
                if (_currentQueryItemKeyStart != -1)
                {
                    // Reached when the scan hits the end of the buffer with a key still pending,
                    // which happens for the last query item because it has no trailing '&'. Its
                    // value runs to the end of the buffer.
                    SetTargetFilter();
                    didRead = true;
                }
            }

            // Once the buffer is exhausted and no key is pending, this is false, which tells
            // callers that reading is finished.
            return didRead;
        }

        /// <summary>
        /// Builds a filter token from the pending key, which is the target, and the span from
        /// _segmentStartPosition to _position, which is the source value. It then clears the
        /// pending key.
        /// </summary>
        private void SetTargetFilter()
        {
            string targetFqcn = _expression.ToString(
                _currentQueryItemKeyStart,
                _currentQueryItemKeyLength);
            _targetDataSourceNameStart = _currentQueryItemKeyStart;
            _targetDataSourceNameLength = _currentQueryItemKeyLength;

            // Check for a Seldavex version suffix.
            if (targetFqcn.LastIndexOf("~s0", StringComparison.Ordinal) > -1)
            {
                // Drops the three-character ~s0 marker from the recorded length. For example, a
                // 20-character key ending in ~s0 records 17, so ReplaceTargetField leaves the
                // suffix in place after the new text.
                _targetDataSourceNameLength -= 3;
                targetFqcn = targetFqcn.Substring(0, targetFqcn.LastIndexOf("~s0", StringComparison.Ordinal));
            }

            targetFqcn = Uri.UnescapeDataString(targetFqcn);

            // The target is parsed as a reference only, without caption lookup;
            // TargetFieldReference is that reference written back out as a string.
            var columnId = new ColumnReferenceString(targetFqcn, allowCaptionReference: false);

            // The source value runs from just after '=' up to _position, which is either the '&'
            // or the end of the buffer.
            string sourceFieldExpression = Uri.UnescapeDataString(
                _expression.ToString(
                    _segmentStartPosition,
                    _expression.Length - _segmentStartPosition - (_expression.Length - _position)));

            TokenType = FilterActionExpressionTokenType.TargetFilter;
            TargetDataSourceName = columnId.DataSourceName;
            TargetFieldName = columnId.ColumnName;
            TargetFieldReference = columnId.ToString();

            var fieldMatch = _fieldRegex.Match(sourceFieldExpression);

            // When the value does not match the field pattern, SourceFieldName stays null from
            // ClearCurrentToken.
            if (fieldMatch.Success)
            {
                SourceFieldName = fieldMatch.Groups[2].Value;
            }

            _currentQueryItemKeyStart = -1;
            _currentQueryItemKeyLength = -1;
        }

        private bool NextMatches(string value)
        {
            // Near the end of the buffer the compared length is clipped, so a shorter tail simply
            // fails to match instead of throwing.
            return _expression.ToString(
                    _position,
                    Math.Min(_expression.Length - _position, value.Length)) == value;
        }

        /// <summary>
        /// Replaces the escaped target key of the current filter token with an escaped
        /// [dataSource].[field] reference. It then shifts _position and _segmentStartPosition by
        /// the length difference so that later Read calls still point at the same characters. For
        /// example, replacing a 10-character key with a 25-character one moves both positions
        /// forward by 15.
        /// </summary>
        public void ReplaceTargetField(string dataSourceName, string fieldName)
        {
            if (TokenType != FilterActionExpressionTokenType.TargetFilter)
            {
                throw new InvalidOperationException("Current token is not a target filter.");
            }
            if (!dataSourceName.ContainsVisibleCharacters())
            {
                throw new ArgumentException("Replacement data source name must not be empty.", "dataSourceName");
            }
            if (!fieldName.ContainsVisibleCharacters())
            {
                throw new ArgumentException("Replacement field name must not be empty.", "fieldName");
            }

            // Insert the new target field.
            string escapedNewTargetFieldName = Uri.EscapeDataString(string.Format("[{0}].[{1}]", dataSourceName, fieldName));

            // Remove old data source reference.
            _expression.Remove(_targetDataSourceNameStart, _targetDataSourceNameLength);

            // Adjust the start position of the next segment.
            _position = _position - _targetDataSourceNameLength + escapedNewTargetFieldName.Length;
            _segmentStartPosition = _segmentStartPosition - _targetDataSourceNameLength + escapedNewTargetFieldName.Length;

            // Add the new datasource.fieldname reference.
            _expression.Insert(_targetDataSourceNameStart, escapedNewTargetFieldName);

            // Update our stateful properties.
            TargetDataSourceName = dataSourceName;
            TargetFieldName = fieldName;
            TargetFieldReference = string.Format("[{0}].[{1}]", dataSourceName, fieldName);
            // Records the new length so that a second replacement on the same token removes
            // exactly the text inserted here.
            _targetDataSourceNameLength = escapedNewTargetFieldName.Length;
        }

        public override string ToString()
        {
            return Expression;
        }
    }
}
