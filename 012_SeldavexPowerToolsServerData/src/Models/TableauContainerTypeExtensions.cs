/*
 * Turns container types into the text written to chargeback extracts, and maps location types onto
 * container types.
 */
using Seldavex.PowerTools.Server.Interfaces;
using System;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public static class TableauContainerTypeExtensions
    {
        /// <summary>
        /// A null type becomes the enum's default value before the lookup, so its text depends on
        /// which member that default is.
        /// </summary>
        public static string ToChargebackExtractValue(this TableauContainerType? type) => type.GetValueOrDefault().ToChargebackExtractValue();

        public static string ToChargebackExtractValue(this TableauContainerType type)
        {
            switch (type)
            {
                case TableauContainerType.Project:
                    return "Project";
                case TableauContainerType.PersonalSpace:
                    return "Personal Space";
                // Any value other than Project or PersonalSpace yields "Unknown".
                default:
                    return "Unknown";
            }
        }

        public static TableauContainerType ToContainerType(this LocationType t)
        {
            switch (t)
            {
                case LocationType.Project:
                    return TableauContainerType.Project;
                case LocationType.PersonalSpace:
                    return TableauContainerType.PersonalSpace;

            }
            // Any other location type falls out of the switch to this exception, so
            // PopulateFromApiAndOwner fails for it too.
            throw new ArgumentException($"Unsupported location container type: {t}");
        }
    }
}
