/*
 * Steps through a URL action expression and finds each <...> section that names a parameter or a
 * field, so the caller can rename that name in place. Read scans forward from _position to the
 * next token it recognises. It then sets TokenType, ParameterName or FieldName, along with a
 * private start index. ReplaceParameter or ReplaceField edit the shared StringBuilder and shift
 * _position by the change in length, so the next Read starts right after the edited token.
 * Expression returns the edited text.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Parses URL action expressions.
    /// </summary>
    internal sealed class UrlActionExpressionParser
    {
        /// <summary>
        /// Matches token text of the form [Parameters].[name], optionally followed by ~na; group 1
        /// is the name.
        /// </summary>
        private static readonly Regex _parameterRegex = new("^\\[Parameters\\]\\.\\[(.+)\\](~na)?$", RegexOptions.Compiled);
        /// <summary>
        /// Matches [name], optionally written as prefix(...) with a closing parenthesis and an
        /// optional ~na. Group 2 is the name; for example, SUM([Sales]) gives Sales.
        /// </summary>
        private static readonly Regex _fieldRegex = new("^(.*\\()?\\[(.+)\\]\\)?(~na)?$", RegexOptions.Compiled);
        private readonly StringBuilder _expression;
        /// <summary>
        /// Index of the next character Read will look at. It persists between calls and is moved by
        /// the Replace methods.
        /// </summary>
        private int _position;
        /// <summary>
        /// -1 means no token of that kind is current; otherwise it is the absolute index in
        /// _expression where the name starts. The same holds for _startOfParameterName.
        /// </summary>
        private int _startOfFieldName = -1;
        private int _startOfParameterName = -1;

        public UrlActionExpressionParser(string expression)
        {
            _expression = new(expression);
        }

        public string Expression => _expression.ToString();

        public UrlActionExpressionTokenType TokenType { get; private set; }
        public string? FieldName { get; private set; }
        public string? ParameterName { get; private set; }

        private void ClearCurrentToken()
        {
            TokenType = UrlActionExpressionTokenType.None;
            FieldName = null;
            ParameterName = null;
            _startOfFieldName = -1;
            _startOfParameterName = -1;
        }

        public bool Read()
        {
            int maxPosition = _expression.Length - 1;
            // Every Read first resets the token state, so a failed Read leaves TokenType as None.
            ClearCurrentToken();

            int tokenStart = -1;
            bool tokenStarted = false;
            bool tokenRead = false;
            while (_position <= maxPosition && !tokenRead)
            {
                char c = _expression[_position];
                // Each '<' starts the token again. In "<a<[X]>", only "[X]" is tested.
                if (c == '<')
                {
                    tokenStarted = true;
                    tokenStart = _position + 1;
                }
                else if (c == '>' && tokenStarted)
                {
                    tokenStarted = false;
                    // Takes the text between '<' and '>'; the length works out to _position -
                    // tokenStart. In "<[Parameters].[P1]>", tokenStart is 1 and '>' is at 18,
                    // which gives the 17 characters "[Parameters].[P1]".
                    string tokenString = _expression.ToString(tokenStart, _expression.Length - tokenStart - (_expression.Length - _position));
                    // The parameter pattern must be tried first, because "[Parameters].[P1]" also
                    // matches the field pattern, with group 2 being "Parameters].[P1".
                    Match match = _parameterRegex.Match(tokenString);
                    if (match.Success)
                    {
                        TokenType = UrlActionExpressionTokenType.Parameter;
                        // Turns the group's index inside the token into an absolute index. For the
                        // example above, 1 + 14 = 15, which is where "P1" starts.
                        _startOfParameterName = tokenStart + match.Groups[1].Index;
                        ParameterName = match.Groups[1].Value;
                        tokenRead = true;
                    }
                    else
                    {
                        // If neither pattern matches, the token is dropped and the scan goes on to
                        // look for the next '<'.
                        match = _fieldRegex.Match(tokenString);
                        if (match.Success)
                        {
                            TokenType = UrlActionExpressionTokenType.Field;
                            _startOfFieldName = tokenStart + match.Groups[2].Index;
                            FieldName = match.Groups[2].Value;
                            tokenRead = true;
                        }
                    }
                }

                // This also steps past the matched '>', so after a successful read _position
                // points just after the token.
                _position++;
            }

            return tokenRead;
        }

        /// <summary>
        /// Replaces the currently-selected parameter with the given one.
        /// </summary>
        /// <param name="newParameterName">The new parameter to replace the current one with.</param>
        public void ReplaceParameter(string newParameterName)
        {
            // This is valid only after a Read that returned a parameter token; any other Read
            // result leaves TokenType as something else.
            if (TokenType != UrlActionExpressionTokenType.Parameter)
            {
                throw new InvalidOperationException("Current token is not a parameter.");
            }

            if (!newParameterName.ContainsVisibleCharacters())
            {
                throw new ArgumentException("Replacement parameter name must not be empty.", nameof(newParameterName));
            }

            // Replacing P1 with Region in "<[Parameters].[P1]>" removes 2 characters at 15. It
            // moves _position from 19 to 23 and inserts Region, so the next Read starts just after
            // the new '>'.
            _expression.Remove(_startOfParameterName, ParameterName!.Length);
            _position = _position - ParameterName.Length + newParameterName.Length;
            _expression.Insert(_startOfParameterName, newParameterName);
            ParameterName = newParameterName;
        }

        /// <summary>
        /// Replaces the currently-selected field with the given one.
        /// </summary>
        /// <param name="newFieldName">The new field to replace the current one with.</param>
        public void ReplaceField(string newFieldName)
        {
            if (TokenType != UrlActionExpressionTokenType.Field)
            {
                throw new InvalidOperationException("Current token is not a field.");
            }

            if (!newFieldName.ContainsVisibleCharacters())
            {
                throw new ArgumentException("Replacement field name must not be empty.", nameof(newFieldName));
            }

            // This works the same way as ReplaceParameter: the name is swapped at
            // _startOfFieldName, and _position shifts by the change in length.
            _expression.Remove(_startOfFieldName, FieldName!.Length);
            _position = _position - FieldName.Length + newFieldName.Length;
            _expression.Insert(_startOfFieldName, newFieldName);
            FieldName = newFieldName;
        }

        public override string ToString()
        {
            return Expression;
        }
    }
}
