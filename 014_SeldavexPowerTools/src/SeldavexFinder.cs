/*
 * Finds product installs in the Windows registry and answers queries over them. FindInstalls reads
 * HKLM\SOFTWARE\Seldavex in the 64-bit and 32-bit views on the first call, caches the combined
 * list for the instance's lifetime, and every public query works from that cache, so installs
 * added later are not seen by the same instance. Each subkey whose name matches one of three
 * anchored patterns becomes a SeldavexInstall with a product, a version parsed from the key name
 * and an exe path under Directories\Application. Queries either score installs with
 * ScoredSeldavexInstall or order them by version.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using System.Text;
using System.Text.RegularExpressions;
using Seldavex.PowerTools.Versioning;
using Seldavex.PowerTools.Win32.Registry;

namespace Seldavex.PowerTools
{
    /// <summary>
    /// Marked Windows-only because every lookup goes through the Windows registry.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class SeldavexFinder : ISeldavexFinder
    {
        /// <summary>
        /// Parsing with en-US makes "10.5" read with '.' as the decimal separator whatever the
        /// current culture is.
        /// </summary>
        private static readonly CultureInfo _enUS = CultureInfo.GetCultureInfo("en-US");

        /// <summary>
        /// Anchored patterns, so "Seldavex Reader 10.5" never matches the Desktop pattern and each
        /// key maps to one product.
        /// </summary>
        private static readonly Regex SeldavexDesktopKeyPattern = new Regex(@"^Seldavex (\d+\.\d+)$",
            RegexOptions.Compiled);

        /// <summary>
        /// Group 1 captures the major.minor text that is later parsed as a decimal, e.g. "Seldavex
        /// Reader 2020.4" gives "2020.4".
        /// </summary>
        private static readonly Regex SeldavexReaderKeyPattern = new Regex(@"^Seldavex Reader (\d+\.\d+)$",
            RegexOptions.Compiled);

        private static readonly Regex SeldavexPublicKeyPattern = new Regex(@"^Seldavex Public (\d+\.\d+)$",
            RegexOptions.Compiled);

        private readonly IRegistry _registry;
        /// <summary>
        /// When true, entries whose computed exe file does not exist on disk are dropped during the
        /// scan; Default sets it to true.
        /// </summary>
        private readonly bool _ignoreInstallsWithMissingExe;
        /// <summary>
        /// Null until the first FindInstalls call, then kept for the life of the instance.
        /// </summary>
        private List<SeldavexInstall>? _installCache;

        /// <summary>
        /// Gets the default finder for Seldavex installations.
        /// </summary>
        public static readonly SeldavexFinder Default = new SeldavexFinder(RegistryWrapper.Default, ignoreInstallsWithMissingExe: true);

        /// <summary>
        /// Takes the registry abstraction to read from and whether to require the exe file to
        /// exist.
        /// </summary>
        internal SeldavexFinder(IRegistry registry, bool ignoreInstallsWithMissingExe)
        {
            _registry = Guard.AgainstNull(registry, nameof(registry));
            _ignoreInstallsWithMissingExe = ignoreInstallsWithMissingExe;
        }

        #region ISeldavexFinder
#nullable enable
        /// <summary>
        /// Gets the preferred Seldavex Viewer installation for a given product version.
        /// </summary>
        /// <returns>The installation info.</returns>
        public ISeldavexInstallation? GetPreferredViewerInstall(TableauProductVersion productVersion)
        {
            // Keeps scores of 0 or more, meaning exact matches and versions newer than
            // productVersion, and drops older ones scored -1. The query is lazy, so the foreach
            // and the FirstOrDefault below each re-score and re-sort the cached list.
            var scoredInstalls = FindInstalls()
                .Select(install => new ScoredSeldavexInstall(install, new[] { productVersion }))
                .Where(si => si.Score >= 0)
                .OrderByDescending(si => si.Score);

            var scoreInformation = new System.Text.StringBuilder();

            foreach (var install in scoredInstalls)
            {
                scoreInformation.Append("\t\t- ");
                scoreInformation.AppendLine(install.ToString());
            }

            Logger.Information(
                "Seldavex installs detected and scored\n{0}",
                scoreInformation.Length == 0 ? "\t\t- None found" : scoreInformation.ToString());

            // Takes the highest score; among exact matches Desktop outranks Reader, which outranks
            // Public.
            var selectedInstallation = scoredInstalls.FirstOrDefault();

            // Reached when no install is an exact match or newer than the requested version.
            if (selectedInstallation == null)
            {
                Logger.Warning($"Unable to locate seldavex desktop exe path for product version: {productVersion.GetProductVersionString()}.");
                return null;
            }

            Logger.Information("Seldavex install {0} (score: {1}) used for product version {2}", selectedInstallation.Install, selectedInstallation.Score, productVersion.GetProductVersionString());
            return selectedInstallation.Install;
        }

        /// <summary>
        /// Gets all the Seldavex installations.
        /// </summary>
        /// <returns>The installation info.</returns>
        public IEnumerable<ISeldavexInstallation> GetAllInstalls()
        {
            // Returns a copy, so a caller that casts and modifies the result does not change the
            // cache.
            return new List<ISeldavexInstallation>(FindInstalls());
        }

        public IEnumerable<ISeldavexInstallation> GetCompatibleInstalls(TableauProductVersion productVersion)
        {
            // Keeps only positive scores. Because this is an iterator, FindInstalls first runs
            // when the result is enumerated, not when the method is called.
            foreach (var install in FindInstalls()
                   .Select(install => new ScoredSeldavexInstall(install, new[] { productVersion }))
                   .Where(x => x.Score > 0)
                   .Select(x => x.Install))
            {
                yield return install;
            }
        }

        /// <summary>
        /// Gets the newest installed Seldavex Versions.
        /// </summary>
        /// <returns>The newest installed version or null if not found.</returns>
        public ISeldavexInstallation? GetNewestInstall()
        {
            // Returns null when the scan found nothing.
            return FindInstalls()
                .OrderByDescending(x => x.Version)
                .FirstOrDefault();
        }

        /// <summary>
        /// Gets the newest installed Seldavex Versions.
        /// </summary>
        /// <returns>The newest installed version or null if not found.</returns>
        public TableauProductVersion? GetNewestInstalledVersion()
        {
            return GetNewestInstall()?.Version;
        }

        private List<SeldavexInstall> FindInstalls()
        {
            if (_installCache == null)
            {
                // Both views are read because on 64-bit Windows 32-bit and 64-bit programs
                // register under separate views.
                var x64Installed = FindInstallsInRegistryView(RegistryView.Registry64);
                var x86Installed = FindInstallsInRegistryView(RegistryView.Registry32);
                // Union removes duplicates only as far as SeldavexInstall equality allows; the same
                // key seen in both views may show up twice.
                _installCache = x64Installed.Union(x86Installed).ToList();
            }

            return _installCache ?? new List<SeldavexInstall>();
        }

        private List<SeldavexInstall> FindInstallsInRegistryView(RegistryView registryView)
        {
            // Created before the try so the catch path can still return the installs gathered
            // before a failure.
            var installs = new List<SeldavexInstall>();
            try
            {
                var localMachine = _registry.OpenBaseKey(RegistryHive.LocalMachine, registryView);
                if (localMachine == null)
                {
                    return installs;
                }

                var seldavexSoftware = localMachine.OpenSubKey("SOFTWARE\\Seldavex");
                if (seldavexSoftware == null)
                {
                    return installs;
                }

                foreach (var versionKeyName in seldavexSoftware.GetSubKeyNames())
                {
                    if (versionKeyName == null)
                    {
                        continue;
                    }

                    // Starts as Desktop and changes only if the Reader or Public pattern matches.
                    // For example, "Seldavex Public 2021.1" fails the first two patterns and
                    // matches the third; a key that matches none is skipped.
                    SeldavexProduct product = SeldavexProduct.Desktop;

                    var m = SeldavexDesktopKeyPattern.Match(versionKeyName);

                    if (!m.Success)
                    {
                        m = SeldavexReaderKeyPattern.Match(versionKeyName);

                        if (m.Success)
                        {
                            product = SeldavexProduct.Reader;
                        }
                        else
                        {
                            m = SeldavexPublicKeyPattern.Match(versionKeyName);

                            if (m.Success)
                            {
                                product = SeldavexProduct.Public;
                            }
                        }
                    }

                    if (m.Success)
                    {
                        var versionKey = seldavexSoftware.OpenSubKey(versionKeyName);
                        if (versionKey == null)
                        {
                            // Each missing sub-key or value below logs and skips only this key;
                            // the loop goes on with the next one.
                            Logger.Information("Version sub-key is null");
                            continue;
                        }

                        var directoriesKey = versionKey.OpenSubKey("Directories");
                        if (directoriesKey == null)
                        {
                            Logger.Information("Directories sub-key is null");
                            continue;
                        }

                        var applicationPath = directoriesKey.GetValue("Application") as string;
                        if (applicationPath == null)
                        {
                            Logger.Information("Directories\\Application value is null");
                            continue;
                        }

                        string exePath;
                        // Picks the exe name by product and joins it to the Application directory,
                        // e.g. "C:\X" with Reader gives "C:\X\bin\tabreader.exe".
                        if (product == SeldavexProduct.Reader)
                        {
                            exePath = Path.Combine(applicationPath, "bin\\tabreader.exe");
                        }
                        else if (product == SeldavexProduct.Desktop)
                        {
                            exePath = Path.Combine(applicationPath, "bin\\seldavex.exe");
                        }
                        else if (product == SeldavexProduct.Public)
                        {
                            exePath = Path.Combine(applicationPath, "bin\\tabpublic.exe");
                        }
                        else
                        {
                            // Only hit by a SeldavexProduct value other than the three handled
                            // above.
                            throw new ApplicationException($"{nameof(SeldavexProduct)} value not supported. Value: {product}");
                        }

                        if (applicationPath != null)
                        {
                            // With the flag off, installs are kept even if the exe file is absent.
                            if (!_ignoreInstallsWithMissingExe || File.Exists(exePath))
                            {
                                // A version text that does not parse as a decimal drops the key
                                // without a log entry.
                                if (decimal.TryParse(m.Groups[1].Value,
                                    NumberStyles.Float, _enUS, out var productVersion))
                                {
                                    var version = SeldavexProductVersionHelper.FromDecimalVersion(productVersion);
                                    installs.Add(new SeldavexInstall(versionKeyName, version, exePath, product));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Any exception stops the scan of this view only; the other view is scanned by its
                // own call.
                Logger.Error(error, "Error searching registry for Seldavex Desktop installations.");
            }

            return installs;
        }
        #endregion
    }
}
#nullable disable
