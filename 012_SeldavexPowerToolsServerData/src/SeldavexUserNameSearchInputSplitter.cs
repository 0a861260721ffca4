/*
 * Splits a user-name search string into domain and username at a backslash. It returns an
 * immutable SplitResult whose flags say which parts are present and whether either field may
 * match.
 */
using Seldavex.PowerTools.Server.Data;

namespace Seldavex.PowerTools.Server.Data;

public static class SeldavexUserNameSearchInputSplitter
{
    public sealed class SplitResult
    {
        public static readonly SplitResult Empty = new(string.Empty, string.Empty, false);

        public SplitResult(string domain, string username, bool useDisjunction)
        {
            Domain = domain;
            Username = username;
            HasDomain = !string.IsNullOrEmpty(domain);
            HasUsername = !string.IsNullOrEmpty(username);
            IsEmpty = !HasDomain && !HasUsername;
            UseDisjunction = useDisjunction;
        }

        public bool UseDisjunction { get; }

        public string Domain { get; }

        public string Username { get; }

        public bool HasDomain { get; }

        public bool HasUsername { get; }

        public bool IsEmpty { get; }
    }

    public static SplitResult Split(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return SplitResult.Empty;
        }

        // The limit of 2 splits only at the first backslash, so "CORP\ann\x" gives domain "CORP"
        // and username "ann\x".
        var splitInput = input.Split(new[] {'\\'}, 2);
        string domain;
        string username;
        bool useDisjunction = false;

        if (splitInput.Length == 2)
        {
            domain = splitInput[0].Trim();
            username = splitInput[1].Trim();
        }
        else
        {
            // Without a backslash, the whole trimmed text fills both fields and UseDisjunction is
            // set, so "ann" is searched in either field. Whitespace-only input gives a result that
            // is empty but still has UseDisjunction true.
            domain = username = splitInput[0].Trim();
            useDisjunction = true;
        }

        return new SplitResult(domain, username, useDisjunction);
    }
}
