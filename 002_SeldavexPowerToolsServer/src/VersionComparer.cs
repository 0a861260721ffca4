namespace Seldavex.PowerTools.Server;

using System;
using System.Collections.Generic;

internal class VersionComparer : IEqualityComparer<Version>, IComparer<Version>
{
    /// <summary>
    /// Treats 2.1.5 and 2.1.9 as equal.
    /// </summary>
    internal static VersionComparer MajorMinor { get; } = new VersionComparer(false);

    internal static VersionComparer MajorMinorPatch { get; } = new VersionComparer(true);

    private readonly bool _includeBuild;

    private VersionComparer(bool includeBuild)
    {
        _includeBuild = includeBuild;
    }

    /// <summary>
    /// Null sorts before any version, and two nulls are equal.
    /// </summary>
    public int Compare(Version x, Version y)
    {
        if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
        {
            return 0;
        }
        if (ReferenceEquals(x, null))
        {
            return -1;
        }
        if (ReferenceEquals(y, null))
        {
            return 1;
        }

        if (x.Major != y.Major)
        {
            return x.Major.CompareTo(y.Major);
        }

        if (x.Minor != y.Minor)
        {
            return x.Minor.CompareTo(y.Minor);
        }

        // Build compares as -1 when it is not set, so 2.1 sorts before 2.1.0.
        return _includeBuild ? x.Build.CompareTo(y.Build) : 0;
    }

    public bool Equals(Version x, Version y)
    {
        if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
        {
            return true;
        }
        if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
        {
            return false;
        }
            
        return x.Major == y.Major && x.Minor == y.Minor && (!_includeBuild || x.Build == y.Build);
    }

    /// <summary>
    /// Hashes the same fields that Equals compares, so versions that are equal under one comparer
    /// always hash alike.
    /// </summary>
    public int GetHashCode(Version obj)
    {
        if (ReferenceEquals(obj, null))
        {
            return 0;
        }

        // Overflow wraps instead of throwing.
        unchecked
        {
            int hash = 27;
            hash = (13 * hash) + obj.Major.GetHashCode();
            hash = (13 * hash) + obj.Minor.GetHashCode();

            if (_includeBuild)
            {
                hash = (13 * hash) + obj.Build.GetHashCode();
            }

            return hash;
        }
    }
}
