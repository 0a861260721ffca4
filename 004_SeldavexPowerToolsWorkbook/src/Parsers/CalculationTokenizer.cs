/*
 * Splits a calculation formula into a stream of typed tokens, including whitespace and comments.
 * Next examines the character at a shared read position, tries the token kinds in a fixed priority
 * order, and hands off to a Consume helper that advances the position and gathers characters in a
 * reused buffer. All calls Next repeatedly until it gets the EOF token. Words are matched
 * case-insensitively against static tables of null, booleans, logical operators, functions and
 * keywords. Anything unrecognised falls through to an identifier or a one-character Unknown token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Seldavex.PowerTools.Workbook.Parsers
{
    internal sealed class CalculationTokenizer
    {
        /// <summary>
        /// Ordinal and case-insensitive, so sum, Sum and SUM all match the same table entry.
        /// </summary>
        internal static readonly StringComparer KEYWORD_COMPARER = StringComparer.OrdinalIgnoreCase;

        private static readonly string NULL_LITERAL = "NULL";

        /// <summary>
        /// Single-character operators; each becomes its own token, so &gt;= comes out as two
        /// Operator tokens.
        /// </summary>
        private static readonly char[] OPERATORS = "+-*/=><%!|^:".ToCharArray();

        private static readonly string[] LOGICAL_OPERATORS = new string[] { "AND", "OR", "NOT" };

        /// <summary>
        /// Names are grouped by category, and several names such as MIN, MAX and ISDATE appear in
        /// more than one group; the flattened lookup below is only used for membership tests, so
        /// the repeats make no difference.
        /// </summary>
        internal static readonly Dictionary<CalculationFunctionKind, string[]> FUNCTIONS_BY_KIND =
            new Dictionary<CalculationFunctionKind, string[]>
            {
                {
                    CalculationFunctionKind.Number, new string[]
                    {
                        "ABS", "ACOS", "ASIN", "ATAN", "ATAN2", "COS", "COT", "DEGREES", "EXP", "LN", "LOG", "MAX", "MIN",
                        "PI", "POWER", "RADIANS", "ROUND", "SIGN", "SIN", "SQRT", "SQUARE", "TAN", "ZN"
                    }
                },
                {
                    CalculationFunctionKind.String, new string[]
                    {
                        "ASCII", "CHAR", "CONTAINS", "ENDSWITH", "FIND", "LEFT", "LEN", "LOWER", "LTRIM", "MAX", "MID", "MIN",
                        "REPLACE", "RIGHT", "RTRIM", "SPACE", "STARTSWITH", "TRIM", "UPPER"
                    }
                },
                {
                    CalculationFunctionKind.Date, new string[]
                    {
                        "DATEADD", "DATEDIFF", "DATENAME", "DATEPARSE", "DATEPART", "DATETRUNC", "DAY", "ISDATE",
                        "MAKEDATETIME", "MAX", "MIN", "MONTH", "NOW", "TODAY", "YEAR"
                    }
                },
                {
                    CalculationFunctionKind.TypeConversion, new string[]
                    {
                        "DATE", "DATETIME", "FLOAT", "INT", "STR"
                    }
                },
                {
                    CalculationFunctionKind.Logical, new string[]
                    {
                        "IIF", "IFNULL", "ISDATE", "ISNULL", "MIN"
                    }
                },
                {
                    CalculationFunctionKind.Aggregate, new string[]
                    {
                        "ATTR", "AVG", "COUNT", "COUNTD", "MAX", "MEDIAN", "MIN", "PERCENTILE", "STDEV", "STDEVP", "SUM",
                        "VAR", "VARP"
                    }
                },
                {
                    CalculationFunctionKind.PassThrough, new string[]
                    {
                        "RAWSQL_BOOL", "RAWSQL_DATE", "RAWSQL_DATETIME", "RAWSQL_INT", "RAWSQL_REAL", "RAWSQL_STR",
                        "RAWSQLAGG_BOOL", "RAWSQLAGG_DATE", "RAWSQLAGG_DATETIME", "RAWSQLAGG_INT", "RAWSQLAGG_REAL", "RAWSQLAGG_STR"
                    }
                },
                {
                    CalculationFunctionKind.User, new string[]
                    {
                        "FULLNAME", "ISFULLNAME", "ISMEMBEROF", "ISUSERNAME", "USERDOMAIN", "USERNAME", "ISCURRENTUSER"
                    }
                },
                {
                    CalculationFunctionKind.TableCalculation, new string[]
                    {
                        "FIRST", "INDEX", "LAST", "LOOKUP", "PREVIOUS_VALUE", "RANK", "RANK_DENSE", "RANK_MODIFIED",
                        "RANK_PERCENTILE", "RANK_UNIQUE", "RUNNING_AVG", "RUNNING_COUNT", "RUNNING_MAX", "RUNNING_MIN",
                        "RUNNING_SUM", "SIZE", "SCRIPT_BOOL", "SCRIPT_INT", "SCRIPT_REAL", "SCRIPT_STR", "TOTAL",
                        "WINDOW_AVG", "WINDOW_COUNT", "WINDOW_MEDIAN", "WINDOW_MAX", "WINDOW_MIN", "WINDOW_PERCENTILE",
                        "WINDOW_STDEV", "WINDOW_STDEVP", "WINDOW_SUM", "WINDOW_VAR", "WINDOW_VARP"
                    }
                },
                {
                    CalculationFunctionKind.Additional, new string [] {
                        "CEILING", "FLOOR", "REGEXP_REPLACE",
                        "GET_JSON_OBJECT", "PARSE_URL", "PARSE_URL_QUERY", "REGEXP_EXTRACT_NTH",
                        "XPATH_BOOLEAN", "XPATH_DOUBLE", "XPATH_FLOAT", "XPATH_INT", "XPATH_LONG", "XPATH_SHORT", "XPATH_STRING"
                    }
                },
                {
                    CalculationFunctionKind.GoogleBigQuery, new string[] {
                        "DOMAIN", "GROUP_CONCAT", "HOST", "LOG2", "LTRIM_THIS", "REGEXP_MATCH", "RTRIM_THIS",
                        "TIMESTAMP_TO_USEC", "USEC_TO_TIMESTAMP", "TLD"
                    }
                }
            };

        /// <summary>
        /// Flattened from every group with duplicates kept; used only for membership tests in Next.
        /// </summary>
        private static readonly string[] FUNCTIONS =
            FUNCTIONS_BY_KIND.SelectMany(x => x.Value).ToArray();

        private static readonly string[] KEYWORDS = new string[] { "CASE", "ELSEIF", "IF", "ELSE", "WHEN", "THEN", "END" };

        private static readonly string[] LOD_KEYWORDS = new string[] { "FIXED", "INCLUDE", "EXCLUDE" };

        private static readonly string[] BOOLEANS = new string[] { "TRUE", "FALSE" };

        /// <summary>
        /// Scratch buffer shared by the Consume helpers; each helper copies its text out and then
        /// clears the buffer, so it is empty between tokens.
        /// </summary>
        private readonly StringBuilder _temp;

        private readonly StringBuilder _formula;

        /// <summary>
        /// Index of the next unread character in _formula; producing any token advances it.
        /// </summary>
        private int _pos;

        /// <summary>
        /// Can be set to rewind or to skip ahead; a position at or past the end simply reads as
        /// EOF.
        /// </summary>
        public int Position
        {
            get { return _pos; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value", value, "value must be greater than zero");
                }
                _pos = value;
            }
        }

        /// <summary>
        /// Keeps the caller's builder rather than a copy, so later changes to that builder are seen
        /// by later reads.
        /// </summary>
        public CalculationTokenizer(StringBuilder formula)
        {
            if (formula == null)
            {
                throw new ArgumentNullException("formula");
            }
            _formula = formula;
            _temp = new StringBuilder();
        }

        public CalculationTokenizer(string formula)
        {
            // A null formula is treated as empty and yields only an EOF token.
            _formula = new StringBuilder(formula ?? String.Empty);
            _temp = new StringBuilder();
        }

        /// <summary>
        /// Lazy: tokens are produced as the sequence is enumerated and the final EOF token is
        /// included. Because _pos is shared, a second enumeration resumes where the first stopped,
        /// so after a full pass it yields just EOF.
        /// </summary>
        public IEnumerable<CalculationToken> All()
        {
            CalculationToken token;

            do
            {
                token = Next();
                yield return token;
            }
            while (token.Kind != CalculationTokenKind.EOF);
        }

        /// <summary>
        /// The order of the checks sets precedence: parentheses, then a LOD keyword after a brace,
        /// then literals, commas and whitespace. Numbers are tested before the // comment test, and
        /// that test comes before the operator test because a slash is also an operator. Words are
        /// then looked up in the tables before falling back to identifiers.
        /// </summary>
        public CalculationToken Next()
        {
            var lookahead = Lookahead(0);

            if (lookahead == LookaheadChar.EOF)
            {
                return CreateToken(CalculationTokenKind.EOF, String.Empty);
            }
            else if (lookahead == '(')
            {
                return CreateToken(CalculationTokenKind.OpenParen, Consume());
            }
            else if (lookahead == ')')
            {
                return CreateToken(CalculationTokenKind.CloseParen, Consume());
            }

            string lodKw;
            if (lookahead == '{')
            {
                int chars;
                // chars counts the brace plus any whitespace after it, so the discard below drops
                // the brace too and the keyword token holds only the word; e.g. "{ FIXED" yields
                // the Keyword FIXED positioned at its F. A brace that is not followed by a LOD
                // keyword falls through and ends up as an Unknown token.
                lodKw = PeekPossibleLodKeyword(out chars);
                if (LOD_KEYWORDS.Contains(lodKw, KEYWORD_COMPARER))
                {
                    Consume(chars); // Throw away the whitespace
                    return CreateToken(CalculationTokenKind.Keyword, Consume(lodKw.Length));
                }
            }

            if (lookahead == '\'' || lookahead == '"')
            {
                return CreateToken(CalculationTokenKind.StringLiteral, ConsumeString());
            }
            else if (lookahead == '#')
            {
                return CreateToken(CalculationTokenKind.DateLiteral, ConsumeDate());
            }
            else if (lookahead == ',')
            {
                return CreateToken(CalculationTokenKind.Comma, Consume());
            }
            else if (Char.IsWhiteSpace((char)lookahead))
            {
                return CreateToken(CalculationTokenKind.Whitespace, ConsumeWhitespace());
            }
            else if (Char.IsDigit((char)lookahead) || (lookahead == '.' && Char.IsDigit((char)Lookahead(1))))
            {
                // A leading dot counts only when a digit follows it, so .5 is a number, while a
                // lone dot ends up as an Unknown token.
                return CreateToken(CalculationTokenKind.NumberLiteral, ConsumeNumber());
            }
            else if (lookahead == '/' && Lookahead(1) == '/')
            {
                return CreateToken(CalculationTokenKind.Comment, ConsumeComment());
            }
            else if (OPERATORS.Contains((char)lookahead))
            {
                return CreateToken(CalculationTokenKind.Operator, Consume());
            }

            // Starting with "null" should have been captured in the identifier check but
            // in this case it is a literal.
            //
            var possibleKeyword = PeekPossibleKeyword();
            // The word is the run of keyword characters under the cursor, and it must match a
            // table entry in full, so NULLIF or SUMX are never split into a known name plus a
            // tail. An empty run, as at a symbol, matches nothing.
            if (KEYWORD_COMPARER.Equals(NULL_LITERAL, possibleKeyword))
            {
                return CreateToken(CalculationTokenKind.NullLiteral, Consume(possibleKeyword.Length));
            }

            // Check boolean conditions now because they have a higher priority than unbracket identifiers do
            //
            else if (BOOLEANS.Contains(possibleKeyword, KEYWORD_COMPARER))
            {
                return CreateToken(CalculationTokenKind.BooleanLiteral, Consume(possibleKeyword.Length));
            }

            // Check Logical Operators
            //
            else if (LOGICAL_OPERATORS.Contains(possibleKeyword, KEYWORD_COMPARER))
            {
                return CreateToken(CalculationTokenKind.Operator, Consume(possibleKeyword.Length));
            }

            // Check function after logical operators because they have a higher priority than unbracket identifiers do
            //
            else if (FUNCTIONS.Contains(possibleKeyword, KEYWORD_COMPARER))
            {
                return CreateToken(CalculationTokenKind.Function, Consume(possibleKeyword.Length));
            }
            else if (KEYWORDS.Contains(possibleKeyword, KEYWORD_COMPARER))
            {
                return CreateToken(CalculationTokenKind.Keyword, Consume(possibleKeyword.Length));
            }
            else if (IsOpeningIdentifierChar((char)lookahead) || IsBeginningOfBracketedIdentifier((char)lookahead, 1))
            {
                // An unbracketed identifier must start with a letter or an underscore. A bracket
                // only counts if a closing bracket appears before the line ends; otherwise the [
                // becomes an Unknown token.
                return CreateToken(CalculationTokenKind.Identifier, ConsumeIdentifier());
            }

            return CreateToken(CalculationTokenKind.Unknown, Consume());
        }

        private CalculationToken CreateToken(CalculationTokenKind kind, char value)
        {
            return CreateToken(kind, value.ToString());
        }

        private CalculationToken CreateToken(CalculationTokenKind kind, string value)
        {
            // Tokens are created after their text is consumed, so the start offset is the current
            // position minus the text length; the empty EOF token sits at the current position.
            return new CalculationToken(kind, value, _pos - value.Length);
        }

        private char Consume()
        {
            var result = _formula[_pos];
            _pos++;
            return result;
        }

        /// <summary>
        /// Callers pass lengths already measured by a peek, which keeps the read inside the
        /// formula.
        /// </summary>
        private string Consume(int length)
        {
            var result = _formula.ToString(_pos, length);
            _pos += length;
            return result;
        }

        /// <summary>
        /// Reads digits with at most one decimal point and no sign or exponent, so 1.2.3 yields 1.2
        /// followed by a separate .3 number, and a minus sign is left to the operator check.
        /// </summary>
        private string ConsumeNumber()
        {
            bool seenDp = false;

            while (true)
            {
                var next = Lookahead(0);
                if (Char.IsDigit((char)next))
                {
                    _temp.Append(Consume());
                }
                else if (next == '.' && !seenDp)
                {
                    seenDp = true;
                    _temp.Append(Consume());
                }
                else
                {
                    break;
                }
            }

            var result = _temp.ToString(); _temp.Clear();
            return result;
        }

        private string ConsumeWhitespace()
        {
            while (Char.IsWhiteSpace((char)Lookahead(0)))
            {
                _temp.Append(Consume());
            }

            var result = _temp.ToString(); _temp.Clear();
            return result;
        }

        /// <summary>
        /// Starts at the // and stops before \n or \r\n, leaving the line break for a Whitespace
        /// token; a lone \r is taken into the comment.
        /// </summary>
        private string ConsumeComment()
        {
            while (true)
            {
                if (IsEndOfLine()) break;
                _temp.Append(Consume());
            }

            var result = _temp.ToString(); _temp.Clear();
            return result;
        }

        /// <summary>
        /// Takes the opening # and everything up to and including the next #; without a closing #
        /// the literal runs to the end of the formula.
        /// </summary>
        private string ConsumeDate()
        {
            bool start = true;

            while (true)
            {
                var next = Lookahead(0);
                if (next.IsEOF) break;

                _temp.Append(Consume());
                if (next == '#' && !start)
                {
                    // #abc#d#
                    //    ^--^
                    //
                    break;
                }

                // #abc#d#
                //   ^----^
                //
                start = false;
            }

            var result = _temp.ToString(); _temp.Clear();
            return result;
        }

        /// <summary>
        /// The first character, ' or ", becomes the delimiter. A doubled delimiter is kept as both
        /// characters and does not end the literal, e.g. 'it''s' comes out whole. An unclosed
        /// string runs to the end of the formula.
        /// </summary>
        private string ConsumeString()
        {
            bool start = true;
            var delimiter = '\0';

            while (true)
            {
                var next = Lookahead(0);
                if (next.IsEOF) break;

                _temp.Append(Consume());
                if (start)
                {
                    delimiter = (char)next;
                    start = false;
                }
                else if (next == delimiter)
                {
                    if (Lookahead(0) != delimiter)
                    {
                        // #abc#d#
                        //  ^----^
                        //
                        break;
                    }
                    else
                    {
                        // #abc##d#
                        //  ^-^^-^
                        //
                        _temp.Append(Consume());
                        continue;
                    }
                }
            }

            var result = _temp.ToString(); _temp.Clear();
            return result;
        }

        /// <summary>
        /// Unbracketed names run while letters, digits or underscores follow. Bracketed names keep
        /// ]] as part of the name and also take in a following .[...] part, so [a].[b] is one
        /// token; the name ends at a single ] that is not followed that way, or at a line end.
        /// </summary>
        private string ConsumeIdentifier()
        {
            bool isBracketed = Lookahead(0) == '[';
            bool done = false;

            do
            {
                var next = Lookahead(0);
                if (IsEndOfLine() || (!isBracketed && !IsUnbracketedIdentifierChar((char)next)))
                {
                    break;
                }
                else if (isBracketed && next == ']')
                {
                    var lookahead1 = Lookahead(1);
                    if (lookahead1 == ']')
                    {
                        // These two are potentially separate, but Calculations use them
                        // like they are a member of the identifier
                        _temp.Append(Consume());
                    }
                    else if (lookahead1 != '.' || !IsBeginningOfBracketedIdentifier((char)Lookahead(2), 3))
                    {
                        // done is set before the append below, so the closing ] is included in the
                        // token.
                        done = true;
                    }
                }

                _temp.Append(Consume());
            }
            while (!done);

            var result = _temp.ToString(); _temp.Clear();
            return result;
        }

        /// <summary>
        /// Returns the EOF marker for any index at or past the end, so callers can peek several
        /// characters ahead without bounds checks.
        /// </summary>
        private LookaheadChar Lookahead(int skip)
        {
            if (_pos + skip >= _formula.Length)
            {
                return LookaheadChar.EOF;
            }
            return (LookaheadChar)_formula[_pos + skip];
        }

        /// <summary>
        /// True at EOF, at \n, or at a \r that starts \r\n, checked skip characters ahead of the
        /// cursor.
        /// </summary>
        private bool IsEndOfLine(int skip = 0)
        {
            var lookahead0 = Lookahead(skip);
            if (lookahead0.IsEOF) return true;
            if (lookahead0 == '\n') return true;
            if (lookahead0 == '\r' && Lookahead(skip + 1) == '\n') return true;

            return false;
        }

        /// <summary>
        /// Upper-casing first lets lower-case letters pass the A to Z test.
        /// </summary>
        private bool IsAllowedKeywordChar(char ch)
        {
            ch = Char.ToUpperInvariant(ch);
            return ch == '_' || (ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9');
        }

        /// <summary>
        /// Skips the brace at offset 0 and any whitespace after it, then peeks at the word there;
        /// ignore returns that offset so the caller can discard the brace and the whitespace.
        /// </summary>
        private string PeekPossibleLodKeyword(out int ignore)
        {
            int i = 1;
            while (Char.IsWhiteSpace((char)Lookahead(i)))
            {
                i++;
            }

            ignore = i;
            return PeekPossibleKeyword(i);
        }

        /// <summary>
        /// Reads without moving _pos: counts keyword characters starting at offset and returns
        /// them, which may be an empty string.
        /// </summary>
        private string PeekPossibleKeyword(int offset = 0)
        {
            int len = 0;
            while (true)
            {
                var next = Lookahead(len + offset);
                if (!IsAllowedKeywordChar((char)next))
                {
                    break;
                }
                len++;
            }

            return _formula.ToString(_pos + offset, len);
        }

        private bool IsOpeningIdentifierChar(char ch)
        {
            return ch == '_' || Char.IsLetter(ch);
        }

        /// <summary>
        /// ch is the character at the cursor and skip is where the scan for the closing bracket
        /// starts. ]] pairs are stepped over as escapes and the first single ] gives true, while
        /// reaching a line end first gives false.
        /// </summary>
        private bool IsBeginningOfBracketedIdentifier(char ch, int skip)
        {
            if (ch != '[')
            {
                return false;
            }

            while (true)
            {
                var next = Lookahead(skip);
                if (next == ']')
                {
                    if (Lookahead(skip + 1) == ']')
                    {
                        skip++;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (IsEndOfLine(skip))
                {
                    break;
                }
                skip++;
            }

            return false;
        }

        private bool IsUnbracketedIdentifierChar(char ch)
        {
            return ch == '_' || Char.IsLetterOrDigit(ch);
        }
    }
}
