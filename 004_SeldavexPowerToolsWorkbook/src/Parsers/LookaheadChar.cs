/*
 * Wraps a character that can also stand for end of input, so a parser peeking ahead can tell end
 * of input apart from a real '\0'; it converts implicitly to and from char.
 */
namespace Seldavex.PowerTools.Workbook.Parsers
{
    internal struct LookaheadChar
    {
        private readonly bool _isEOF;
        private readonly char _ch;

        /// <summary>
        /// EOF holds '\0' with its flag set, so it never equals new LookaheadChar('\0').
        /// </summary>
        public static readonly LookaheadChar EOF = new LookaheadChar(isEof: true);

        public LookaheadChar(char ch)
        {
            _ch = ch;
            _isEOF = false;
        }

        private LookaheadChar(bool isEof)
        {
            _ch = '\0';
            _isEOF = isEof;
        }

        public bool IsEOF => _isEOF;

        public char Value => _ch;

        public static implicit operator LookaheadChar(char ch) => new LookaheadChar(ch);

        /// <summary>
        /// Converting EOF gives '\0' and drops the end flag, so check IsEOF first.
        /// </summary>
        public static implicit operator char(LookaheadChar ch) => ch.Value;

        public override string ToString()
        {
            return IsEOF ? "EOF" : Value.ToString();
        }

        public bool Equals(LookaheadChar other) => this == other;

        public override bool Equals(object obj) => obj is LookaheadChar && this == (LookaheadChar)obj;

        public override int GetHashCode() => _isEOF.GetHashCode() ^ _ch.GetHashCode();

        /// <summary>
        /// Both the character and the end flag must match.
        /// </summary>
        public static bool operator ==(LookaheadChar x, LookaheadChar y) => x._ch == y._ch && x._isEOF == y._isEOF;

        public static bool operator !=(LookaheadChar x, LookaheadChar y) => !(x == y);
    }
}
