using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    public static class EnumHelper
    {
        /// <summary>
        /// Gets readable version of <see cref="Enum"/> value
        /// </summary>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        internal static string GetDisplayName(this Enum enumValue)
        {
            // Returns an empty string for null instead of throwing.
            return enumValue == null ? string.Empty : DisplayText(enumValue.GetType(), enumValue);
        }

        internal static string DisplayText(Type enumType, object enumValue)
        {
            if (enumValue == null)
                return string.Empty;

            // Undefined values, such as combined flags, throw instead of converting to a number
            // string.
            if (!Enum.IsDefined(enumType, enumValue))
            {
                throw new ArgumentException("Specified enum value is not defined.");
            }

            return TypeDescriptor.GetConverter(enumType).ConvertToString(enumValue);
        }

        /// <summary>
        /// Gets Description attribute to an <see cref="Enum"/> selected in the enumeration.
        /// </summary>
        /// <param name="enumValue">The enum</param>
        /// <returns>Returns the Display attribute description content if available, if not, than the Description attribute content
        /// or String.Empty if none is available</returns>
        internal static string GetDescription(this Enum enumValue)
        {
            if (enumValue == null)
            {
                return string.Empty;
            }

            var displayAttribute = enumValue.GetAttribute<DisplayAttribute>();
            if (displayAttribute != null && displayAttribute.Description != null)
            {
                return displayAttribute.Description;
            }

            var descriptionAttribute = enumValue.GetAttribute<DescriptionAttribute>();
            if (descriptionAttribute != null && descriptionAttribute.Description != null)
            {
                return descriptionAttribute.Description;
            }

            return string.Empty;
        }
    }
}
