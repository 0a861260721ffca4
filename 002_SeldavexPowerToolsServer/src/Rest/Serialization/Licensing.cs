/*
 * Defines the request and reply bodies for activating, registering and checking the licensing of a
 * power tool product. Activation and licensing replies both carry a licenseInfo element read into
 * LicenseInfoType. That type keeps the raw licenseState text for XmlSerializer and converts it to
 * the LicenseState enum only when it is read. Registration and activation requests send the same
 * id, product and productVersion attributes, and activation adds a numeric buildDate.
 */
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Rest.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public class Licensing
    {
        [XmlType("tsRequest")]
        public class PowerToolActivationRequest
        {
            public class PowerToolActivationType
            {
                [XmlAttribute("id")]
                public string Id { get; set; }

                [XmlAttribute("product")]
                public string Product { get; set; }

                [XmlAttribute("productVersion")]
                public string ProductVersion { get; set; }

                /// <summary>
                /// Sent as an unsigned 64-bit number, which XmlSerializer writes in plain decimal
                /// form.
                /// </summary>
                [XmlAttribute("buildDate")]
                public ulong BuildDate { get; set; }
            }

            [XmlElement("powerToolActivation")]
            public PowerToolActivationType PowerToolActivation { get; set; }
        }

        /// <summary>
        /// Implements ILicenseInfo; only LicenseStateRaw takes part in serialization.
        /// </summary>
        public class LicenseInfoType : Rest.Interfaces.ILicenseInfo
        {
            /// <summary>
            /// For the purpose of Xml deserialization within this class
            /// </summary>
            [XmlAttribute("licenseState")]
            public string LicenseStateRaw { get; set; }

            /// <summary>
            /// For use in client code, returns the Enum version of the raw Xml string
            /// </summary>
            [XmlIgnore]
            public PowerTools.Server.Rest.Interfaces.LicenseState LicenseState
            {
                get
                {
                    // Matching is case-insensitive, so "LicensedOther" lowers to "licensedother"
                    // and maps to LicensedOther. LicenseStateRaw must be non-null when this is
                    // read.
                    switch (LicenseStateRaw.ToLowerInvariant())
                    {
                        case "unlicensed":
                            return PowerTools.Server.Rest.Interfaces.LicenseState.Unlicensed;
                        case "trial":
                            return PowerTools.Server.Rest.Interfaces.LicenseState.Trial;
                        case "licensedother":
                            return PowerTools.Server.Rest.Interfaces.LicenseState.LicensedOther;
                        case "licensedservermonitoring":
                            return PowerTools.Server.Rest.Interfaces.LicenseState.LicensedServerMonitoring;
                        case "licensedpowertoolsdeployment":
                            return PowerTools.Server.Rest.Interfaces.LicenseState.LicensedPowerToolsDeployment;
                        // Any unrecognised state text falls back to Unlicensed, the same result as
                        // "unlicensed".
                        default:
                            return PowerTools.Server.Rest.Interfaces.LicenseState.Unlicensed;
                    }
                }
            }
        }

        [XmlType("tsResponse")]
        public class PowerToolActivationResponse
        {
            [XmlElement("licenseInfo")]
            public LicenseInfoType LicenseInfo { get; set; }
        }

        [XmlType("tsRequest")]
        public class PowerToolLicensingRequest
        {
            /// <summary>
            /// The licensing check body names only the product.
            /// </summary>
            public class PowerToolLicensingType
            {
                [XmlAttribute("product")]
                public string Product { get; set; }
            }

            [XmlElement("powerToolLicensing")]
            public PowerToolLicensingType PowerToolLicensing { get; set; }
        }

        [XmlType("tsResponse")]
        public class PowerToolLicensingResponse
        {
            [XmlElement("licenseInfo")]
            public LicenseInfoType LicenseInfo { get; set; }
        }

        [XmlType("tsRequest")]
        public class PowerToolRegistrationRequest
        {
            public class PowerToolRegistrationType
            {
                [XmlAttribute("id")]
                public string Id { get; set; }

                [XmlAttribute("product")]
                public string Product { get; set; }

                [XmlAttribute("productVersion")]
                public string ProductVersion { get; set; }
            }

            [XmlElement("powerToolRegistration")]
            public PowerToolRegistrationType PowerToolRegistration { get; set; }
        }
    }
}
