/*
 * Splits and rewrites bracket-qualified names such as "[db].[dbo].[Orders]". Parse returns the
 * components with the last one first. SetQualifier counts levels from the end, where level 0 is
 * the last component. Only the Default instance can exist, because the constructor is private.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

#nullable enable

namespace Seldavex.PowerTools.Workbook.Connections.Relations;

public sealed class QualifiedNamePattern
{
    /// <summary>
    /// Matches a bracketed component with at least one character that is not a closing bracket, so
    /// "[]" is never matched.
    /// </summary>
    private static readonly Regex REGEX = new(@"\[([^]]+)\]", RegexOptions.Compiled);
    public static readonly QualifiedNamePattern Default = new("[", "]");
    private readonly string _qualifierStart;
    private readonly string _qualifierEnd;

    private QualifiedNamePattern(string qualifierStart = "[", string qualifierEnd = "]")
    {
        _qualifierStart = qualifierStart;
        _qualifierEnd = qualifierEnd;
    }

    public string[] Parse(string qualifiedName)
    {
        // Matches are reversed, so "[dbo].[Orders]" gives ["Orders", "dbo"]. Index 0 is therefore
        // always the final component.
        return REGEX.Matches(qualifiedName).Cast<Match>().Reverse().Select(m => TrimQualifier(m.Value)).ToArray();
    }

    private string TrimQualifier(string q)
    {
        if (q is null) return null!;
        return q.TrimStart(_qualifierStart.ToCharArray())?.TrimEnd(_qualifierEnd.ToCharArray());
    }

    public string EscapeComponent(string qualifiedNameComponent)
    {
        // Trimming first avoids doubling brackets, so both "x" and "[x]" become "[x]".
        return _qualifierStart + TrimQualifier(qualifiedNameComponent) + _qualifierEnd;
    }

    public string SetQualifier(string qualifiedName, string newQualifier, int qualifierLevel = 1)
    {
        var matches = REGEX.Matches(qualifiedName);
        // A name with too few components is returned unchanged. Examples are level 0 on a name
        // with no brackets, or level 1 on "[Orders]".
        if (matches.Count <= qualifierLevel)
        {
            return qualifiedName;
        }
        // The level counts back from the last match. For "[db].[dbo].[Orders]" at level 1, the
        // index is 3-1-1=1, so "[dbo]" is replaced and "[db].[sales].[Orders]" results.
        var qualifierIndex = (matches.Count - 1 - qualifierLevel);
        var match = matches[qualifierIndex];
        var before = qualifiedName.Substring(0, match.Index);
        var name = qualifiedName.Substring(match.Index, match.Length);
        var after = qualifiedName.Substring(match.Index + match.Length);
        return before + EscapeComponent(newQualifier) + after;
    }
}
