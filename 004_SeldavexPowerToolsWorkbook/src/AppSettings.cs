/*
 * Reads switches from the application's config appSettings, always prefixing each key with
 * "PTWorkbookSDK:". Boolean properties chain several keys with ??, so the first key that is
 * present and parses as a boolean decides the result, and the last key falls back to false. A
 * missing or unparsable value counts as absent and never throws.
 */
using System.Configuration;

namespace Seldavex.PowerTools.Workbook
{
    internal static class AppSettings
    {
        private const string Prefix = "PTWorkbookSDK:";

        // Deliberately omits publicly designated setting "AllowLegacyFileVersions", which can't support a prefix
        public static bool AllowUnknownProductVersions
        {
            get
            {
                return GetNullableBool("AllowUnknownProductVersions") ??
                       GetNullableBool("AllowUnknownProductVersions") ??
                       GetBool("AllowLegacyFileVersions");
            }
        }

        public static bool SkipValidation => GetBool("SkipValidation");

        /// <summary>
        /// Keys are tried in the written order, so a valid value under the first key wins even if a
        /// later key disagrees.
        /// </summary>
        public static bool AllowMergeDifferentVersions =>
            (GetNullableBool("AllowMergeDifferentVersion") ??
            GetNullableBool("AllowMergeDifferentDocumentVersions") ??
             GetBool("AllowMergeDifferentFileVersions"));

        public static bool DisableLazyLoading => GetBool("DisableLazyLoading");

        public static string ZipFilenameEncodingOverride => GetNullableString("ZipFilenameEncodingOverride");
        
        /// <summary>
        /// Returns null when the prefixed key is absent.
        /// </summary>
        private static string GetNullableString(string key) => ConfigurationManager.AppSettings[Prefix + key];

        private static bool? GetNullableBool(string key, bool? _default = null)
        {
            var val = ConfigurationManager.AppSettings[Prefix + key];
            // bool.TryParse accepts only "true" or "false", ignoring case. Any other text, such as
            // "1" or "yes", yields _default (null), so the next key in a ?? chain is consulted.
            return val != null && bool.TryParse(val, out var res) ? res : _default;
        }

        private static bool GetBool(string key, bool _default = false)
        {
            var val = ConfigurationManager.AppSettings[Prefix + key];
            // Same parsing as GetNullableBool, but an absent or invalid value becomes _default,
            // false unless given.
            return val != null && bool.TryParse(val, out var res) ? res : _default;
        }
    }
}
