/*
 * Bundles a product's identity, build version, build time and the license states that count as
 * licensed, and decides once, at construction, whether that data is complete enough to use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Licensing
{
    public struct PowerToolsProductInfo
    {

        public readonly PowerToolsProduct Product;
        public readonly string BuildVersion;
        public readonly DateTime BuildDateTimeUtc;

        public readonly bool IsValid;
        public readonly IReadOnlyList<LicenseState> ValidLicenseStates;

        public PowerToolsProductInfo(PowerToolsProduct product, string buildVersion, DateTime buildDateTimeUtc, params LicenseState[] validLicenseStates)
        {
            this.Product = product;
            this.BuildVersion = buildVersion;
            this.BuildDateTimeUtc = buildDateTimeUtc;

            // A null array gives an empty list. Duplicates are dropped and the states are sorted,
            // so passing the same state twice counts once.
            ValidLicenseStates = validLicenseStates?.Distinct().OrderBy(s => s).ToList() ?? new List<LicenseState>();

            // IsValid needs all four conditions: a known product, a non-blank version, a
            // non-default build time and at least one license state. A default-constructed struct
            // is therefore invalid.
            IsValid = this.Product != PowerToolsProduct.Unknown && !string.IsNullOrWhiteSpace(BuildVersion) && BuildDateTimeUtc != default(DateTime) && !ValidLicenseStates .IsNullOrEmpty();
        }
    }
}
