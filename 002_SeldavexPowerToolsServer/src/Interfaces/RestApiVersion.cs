/*
 * Models a Seldavex Server REST API version as a wrapped System.Version and maps it to and from
 * TableauProductVersion values. FromProductVersion is the single mapping table.
 * MinimumProductVersion and LatestProductVersion invert it by scanning every enum value, and
 * Minimum, Latest and SupportedVersions are built from it when the type is initialized. All
 * equality, ordering and hashing go through one shared comparer, so the operators, Equals,
 * GetHashCode and CompareTo agree. The default instance, Empty, has a null Version and stands for
 * a product version with no mapping.
 */
using System.Collections.Generic;
using System.Linq;
using System;

using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Interfaces;

/// <summary>
/// Represents a Seldavex Server REST API version and its mapping to Seldavex product versions.
/// </summary>
public struct RestApiVersion: IComparable<RestApiVersion>
{
    /// <summary>
    /// Every comparison member below delegates here, so changing this comparer changes equality,
    /// hashing and ordering together.
    /// </summary>
    private static readonly VersionComparer VERSION_COMPARER = VersionComparer.MajorMinor;

    /// <summary>
    /// Each constant is parsed once by Version.Parse. "3.10" gives Major 3, Minor 10, so it is a
    /// different value from "3.1" (Minor 1), not a decimal.
    /// </summary>
    public static readonly RestApiVersion V2_0 = new("2.0");
    public static readonly RestApiVersion V2_1 = new("2.1");
    public static readonly RestApiVersion V2_2 = new("2.2");
    public static readonly RestApiVersion V2_3 = new("2.3");
    public static readonly RestApiVersion V2_4 = new("2.4");
    public static readonly RestApiVersion V2_5 = new("2.5");
    public static readonly RestApiVersion V2_6 = new("2.6");
    public static readonly RestApiVersion V2_7 = new("2.7");
    public static readonly RestApiVersion V2_8 = new("2.8");
    public static readonly RestApiVersion V3_0 = new("3.0");
    public static readonly RestApiVersion V3_1 = new("3.1");
    public static readonly RestApiVersion V3_2 = new("3.2");
    public static readonly RestApiVersion V3_3 = new("3.3");
    public static readonly RestApiVersion V3_4 = new("3.4");
    public static readonly RestApiVersion V3_5 = new("3.5");
    public static readonly RestApiVersion V3_6 = new("3.6");
    public static readonly RestApiVersion V3_7 = new("3.7");
    public static readonly RestApiVersion V3_8 = new("3.8");
    public static readonly RestApiVersion V3_9 = new("3.9");
    public static readonly RestApiVersion V3_10 = new("3.10");
    public static readonly RestApiVersion V3_11 = new("3.11");
    public static readonly RestApiVersion V3_12 = new("3.12");
    public static readonly RestApiVersion V3_13 = new("3.13");
    public static readonly RestApiVersion V3_14 = new("3.14");
    public static readonly RestApiVersion V3_15 = new("3.15");
    public static readonly RestApiVersion V3_16 = new("3.16");
    public static readonly RestApiVersion V3_17 = new("3.17");
    public static readonly RestApiVersion V3_18 = new("3.18");
    public static readonly RestApiVersion V3_19 = new("3.19");
    public static readonly RestApiVersion V3_20 = new("3.20");
    public static readonly RestApiVersion V3_21 = new("3.21");
    
    /// <summary>
    /// Left at the struct default, so Version and Value are null and ToString returns null.
    /// FromProductVersion returns it for unmapped product versions, and the scans below treat it as
    /// no match.
    /// </summary>
    public static readonly RestApiVersion Empty;

    /// <summary>
    /// Listed in ascending order, and SupportedVersions keeps that order when it filters this list.
    /// </summary>
    public static IReadOnlyList<RestApiVersion> AllVersions { get; } = new []
    {
        V2_0, V2_1, V2_2, V2_3, V2_4, V2_5, V2_6, V2_7, V2_8,
        V3_0, V3_1, V3_2, V3_3, V3_4, V3_5, V3_6, V3_7, V3_8, V3_9, V3_10, V3_11, V3_12, V3_13, V3_14, V3_15, V3_16, V3_17, V3_18, V3_19, V3_20, V3_21
    }.AsReadOnlyList();

    /// <summary>
    /// Static initializers run in source order. This must stay below the version constants that
    /// FromProductVersion returns and above SupportedVersions, which reads it; in either wrong
    /// position it would end up as Empty.
    /// </summary>
    public static RestApiVersion Minimum { get; } = FromProductVersion(SeldavexProductVersionHelper.Minimum);

    public static RestApiVersion Latest { get; } = FromProductVersion(SeldavexProductVersionHelper.Latest);

    /// <summary>
    /// Keeps the entries of AllVersions between Minimum and Latest inclusive, compared through the
    /// shared comparer.
    /// </summary>
    public static IReadOnlyList<RestApiVersion> SupportedVersions { get; } =
        AllVersions.Where(x => x >= Minimum && x <= Latest).AsReadOnlyList();

    /// <summary>
    /// Ten is one of the product versions that FromProductVersion maps to V2_0, the lowest entry in
    /// AllVersions.
    /// </summary>
    public static TableauProductVersion MinimumProductVersionWithRestApi = TableauProductVersion.Ten;

    /// <summary>
    /// Null only for Empty or another default instance, because the constructor always parses a
    /// value or throws.
    /// </summary>
    public readonly Version? Version;

    /// <summary>
    /// Formats only major and minor, so FromVersionNumber("3.21.1") displays as "3.21". Null when
    /// Version is null.
    /// </summary>
    public string? Value => Version?.ToString(2);

    /// <summary>
    /// Version.Parse throws for null or malformed text, so FromVersionNumber passes those failures
    /// on to its caller.
    /// </summary>
    private RestApiVersion(string version)
    {
        Version = Version.Parse(version);
    }

    /// <summary>
    /// Passes the possibly null Version values straight to the comparer, so how Empty orders
    /// against other instances depends on that comparer.
    /// </summary>
    public int CompareTo(RestApiVersion other) => VERSION_COMPARER.Compare(Version, other.Version);

    public override int GetHashCode() => VERSION_COMPARER.GetHashCode(Version);

    public override bool Equals(object? obj) => obj is RestApiVersion other && VERSION_COMPARER.Equals(Version, other.Version);

    /// <summary>
    /// Returns Value, so an Empty instance prints as null.
    /// </summary>
    public override string ToString() => Value;

    /// <summary>
    /// Both equality operators go through Equals and therefore the shared comparer, not the default
    /// field-by-field struct comparison.
    /// </summary>
    public static bool operator ==(RestApiVersion x, RestApiVersion y) => x.Equals(y);
    public static bool operator !=(RestApiVersion x, RestApiVersion y) => !x.Equals(y);
    public static bool operator <(RestApiVersion x, RestApiVersion y) => x.CompareTo(y) < 0;
    public static bool operator <=(RestApiVersion x, RestApiVersion y) => x.CompareTo(y) <= 0;
    public static bool operator >(RestApiVersion x, RestApiVersion y) => x.CompareTo(y) > 0;
    public static bool operator >=(RestApiVersion x, RestApiVersion y) => x.CompareTo(y) >= 0;

    /// <summary>
    /// Returns the minimum Seldavex product version where this is a matching REST API version.
    /// </summary>
    /// <returns>The minimum product version for this REST API, or <see cref="TableauProductVersion.None"/>.</returns>
    public TableauProductVersion MinimumProductVersion()
    {
        // Enum.GetValues returns members in ascending order of their underlying values, so the
        // first match is the lowest-valued product version. For V2_0 that is whichever of Ten,
        // NineAlpha and NineBeta has the smallest value.
        foreach (var productVersion in Enum.GetValues(typeof(TableauProductVersion)).Cast<TableauProductVersion>())
        {
            var currentRestApiVersion = FromProductVersion(productVersion);
            // Skipping Empty keeps unmapped enum members from matching. The check uses
            // System.Version's own equality, not the shared comparer, so an instance built from
            // "3.21.1" matches nothing here.
            if (currentRestApiVersion != Empty && currentRestApiVersion.Version == Version)
                return productVersion;
        }

        // Reached for Empty and for any version that FromProductVersion never returns.
        return TableauProductVersion.None;
    }

    /// <summary>
    /// Returns the latest Seldavex product version where this is a matching REST API version.
    /// </summary>
    /// <returns>The latest product version for this REST API, or <see cref="TableauProductVersion.None"/>.</returns>
    public TableauProductVersion LatestProductVersion()
    {
        // The same scan run from the highest enum value down, so the first match is the latest
        // product version for this API version.
        foreach (var productVersion in Enum.GetValues(typeof(TableauProductVersion)).Cast<TableauProductVersion>().Reverse())
        {
            var currentRestApiVersion = FromProductVersion(productVersion);
            if (currentRestApiVersion != Empty && currentRestApiVersion.Version == Version)
                return productVersion;
        }

        return TableauProductVersion.None;
    }

    /// <summary>
    /// Returns the <see cref="RestApiVersion"/> for the provided REST API version number.
    /// </summary>
    /// <param name="restApiVersion">The REST API version number that needs its <see cref="RestApiVersion"/> value.</param>
    /// <returns>The <see cref="RestApiVersion"/> that matches the specified <paramref name="restApiVersion"/>.</returns>
    public static RestApiVersion FromVersionNumber(string restApiVersion) => new(restApiVersion);

    /// <summary>
    /// Returns the <see cref="RestApiVersion"/> for the provided Seldavex product version.
    /// </summary>
    /// <param name="productVersion">The product version to map to.</param>
    /// <returns>The <see cref="RestApiVersion"/> that matches the specified <paramref name="productVersion"/>.</returns>
    public static RestApiVersion FromProductVersion(TableauProductVersion productVersion)
    {
        // Several product versions can share one API version, as the first three cases do for
        // V2_0. Every value not listed, including None, falls to the default branch and yields
        // Empty.
        switch (productVersion)
        {
            case TableauProductVersion.Ten:
            case TableauProductVersion.NineAlpha:
            case TableauProductVersion.NineBeta:
                return V2_0;
            case TableauProductVersion.Two2018:
                return V2_1;
            case TableauProductVersion.Two2018Dot1:
                return V2_2;
            case TableauProductVersion.Two2018Dot2:
                return V2_3;
            case TableauProductVersion.Two2018Dot3:
                return V2_4;
            case TableauProductVersion.Two2018Dot4:
                return V2_5;
            case TableauProductVersion.Ten2018Dot1:
                return V2_6;
            case TableauProductVersion.Ten2018Dot3:
                return V2_7;
            case TableauProductVersion.Ten2018Dot4:
                return V2_8;
            case TableauProductVersion.TwentyNineteen:
                return V3_0;
            case TableauProductVersion.TwentyNineteenPointOne:
                return V3_1;
            case TableauProductVersion.TwentyNineteenPointTwo:
                return V3_2;
            case TableauProductVersion.TwentyNineteenPointThree:
                return V3_3;
            case TableauProductVersion.TwentyNineteenPointFour:
                return V3_4;
            case TableauProductVersion.TwentyNineteenPointFive:
                return V3_5;
            case TableauProductVersion.TwentyTwenty:
                return V3_6;
            case TableauProductVersion.TwentyTwentyPointOne:
                return V3_7;
            case TableauProductVersion.TwentyTwentyPointTwo:
                return V3_8;
            case TableauProductVersion.TwentyTwentyPointThree:
                return V3_9;
            case TableauProductVersion.TwentyTwentyPointFour:
                return V3_10;
            case TableauProductVersion.TwentyTwentyPointFive:
                return V3_11;
            case TableauProductVersion.TwentyTwentyOne:
                return V3_12;
            case TableauProductVersion.TwentyTwentyOnePointOne:
                return V3_13;
            case TableauProductVersion.TwentyTwentyOnePointTwo:
                return V3_14;
            case TableauProductVersion.TwentyTwentyOnePointThree:
                return V3_15;
            case TableauProductVersion.TwentyTwentyOnePointFour:
                return V3_16;
            case TableauProductVersion.TwentyTwentyTwo:
                return V3_17;
            case TableauProductVersion.TwentyTwentyTwoPointOne:
                return V3_18;
            case TableauProductVersion.TwentyTwentyTwoPointTwo:
                return V3_19;
            case TableauProductVersion.TwentyTwentyTwoPointThree:
                return V3_20;
            case TableauProductVersion.TwentyTwentyThree:
                return V3_21;
            default:
                return Empty;
        }
    }
}
