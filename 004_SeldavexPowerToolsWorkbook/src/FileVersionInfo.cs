/*
 * Normalizes the build version, document version and locale read from a workbook file, and fills
 * any gaps from the other values. The product version is derived from the build string. When
 * either version string is missing but a product version was recognized, that string is
 * regenerated from the product version. A missing locale falls back to the machine's installed UI
 * culture, and underscores become hyphens, so en_US becomes en-US.
 */
using System;
using System.Globalization;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    internal class FileVersionInfo
    {
        public FileVersionInfo(string buildVersion, string documentVersion, string locale)
        {
            BuildVersion = buildVersion ?? string.Empty;
            DocumentVersion = documentVersion ?? string.Empty;
            ProductVersion = BuildVersion.FromBuildVersion();

            Locale = !String.IsNullOrEmpty(locale) ? locale.Replace('_', '-') : CultureInfo.InstalledUICulture.Name;

            if (BuildVersion.Length == 0 && ProductVersion != default(TableauProductVersion))
            {
                BuildVersion = ProductVersion.GetBuildVersionString() ?? string.Empty;
            }

            if (DocumentVersion.Length == 0 && ProductVersion != default(TableauProductVersion))
            {
                DocumentVersion = TableauDocumentVersionHelper.FromTableauProductVersion(ProductVersion).GetTableauDocumentVersion();
            }
        }

        public string BuildVersion { get; }

        public string DocumentVersion { get; }

        public string Locale { get; }

        public TableauProductVersion ProductVersion { get; }
    }
}
