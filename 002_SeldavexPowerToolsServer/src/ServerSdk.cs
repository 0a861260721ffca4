namespace Seldavex.PowerTools.Server;

using System;
using System.Reflection;

/// <summary>
/// Provide access to some basic information about this version of the Server SDK for Seldavex.
/// </summary>
public static class ServerSdk
{
    /// <summary>
    /// Gets the product name: "Server SDK for Seldavex".
    /// </summary>
    public const string Product = "Server SDK for Seldavex";

    /// <summary>
    /// Gets the build version, which is a semantic version.
    /// </summary>
    public const string BuildVersion = "2023.3.0";

    /// <summary>
    /// Gets the informational version, which is a semantic version.
    /// </summary>
    public const string InfoVersion = "2023.3.0+8129aaf3d";

    /// <summary>
    /// Gets the build time as a Unix timestamp.
    /// </summary>
    public const ulong BuildTime = 1689957546716;

    /// <summary>
    /// Gets the Git commit time as a Unix timestamp.
    /// </summary>
    public const ulong GitCommitTime = 1689880412000;

    /// <summary>
    /// Gets the Git commit hash as a hex string.
    /// </summary>
    public const string GitCommitHash = "8129aaf3d";

    /// <summary>
    /// The lazy cache is not locked; concurrent first reads may each load the value, but every one
    /// gets the same result.
    /// </summary>
    private static Version? _fullVersion;

    /// <summary>
    /// Gets the comprehensive/friendly Version object of the Server SDK.
    /// </summary>
    /// <remarks>
    /// You won't be able to do much comparing against this, so please familiarize yourself with our
    /// Semantic Version definitions. You should compare and constrain against the other constants.
    /// </remarks>
    public static Version FullVersion
        => _fullVersion ??= Assembly.GetExecutingAssembly().GetName().Version!;
}
