/*
 * Refines an SSValue in place using the default and fixed values of its attribute or element. The
 * public overloads validate arguments and feed one private routine. That routine first infers
 * Boolean encodings, then appends a non-empty fixed value as an enum member, then marks a string
 * value optional when it has no enum members or has an empty one. A two-member string or integer
 * enum becomes Boolean when its members, plus the default and fixed values, contain a known
 * true/false pair.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Schema;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// TDE and Seldavex tend to work with values more specifically than the XSD allows.
    /// This file's extension methods are meant to help refine the specificity of an SSValue
    /// when it is compatible with the related XSD element definition.
    /// </summary>
    internal static class SSValueInferrence
    {
        internal static void ApplyXsdExpectations (this SSValue value, XmlSchemaAttribute attr)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            if (attr == null) throw new ArgumentNullException(nameof(attr));
            ApplyXsdExpectations(value, attr.DefaultValue, attr.FixedValue);
        }

        internal static void ApplyXsdExpectations(this SSValue value, XmlSchemaElement element)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            if (element == null) throw new ArgumentNullException(nameof(element));
            ApplyXsdExpectations(value, element.DefaultValue, element.FixedValue);
            // OR-ing keeps an optional flag set earlier, so nillable can make the value optional
            // but never clears the flag.
            value.IsOptional |= element.IsNillable;
        }

        internal static void ApplyXsdExpectations(this SSValue value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            ApplyXsdExpectations(value, null, null);
        }

        private static void ApplyXsdExpectations(this SSValue value, string? defaultValue, string? fixedValue)
        {
            Boolean isOptionalIfStringEnumsAreNotExclusive = true;
            if (value == null) throw new ArgumentNullException(nameof(value));
            // An empty fixed value means the string can only ever be empty, so it becomes a
            // value-less type and skips the rest.
            if (value.DataType == SSDataType.String && fixedValue == string.Empty)
            {
                value.DataType = SSDataType.None;
                return;
            }

            // Boolean inference runs before the fixed value is appended. A value it turns into
            // Boolean then gets no enum entry from fixedValue, because
            // AddEnumValueIfNotNullOrEmpty skips Boolean types.
            InferBoolValues(value, defaultValue, fixedValue);
            AddEnumValueIfNotNullOrEmpty(value, fixedValue);
            bool oldHadAtLeastOneEnum = value.EnumValues.Any();
            bool oldHadEmptyEnum = value.EnumValues.Any(x=>x.Value == string.Empty);
            // These checks see the fixed value appended above. Since | binds tighter than &&, this
            // reads String && (no enums | an empty enum).
            if (value.DataType == SSDataType.String && !oldHadAtLeastOneEnum | oldHadEmptyEnum)
            {
                // The flag is always true, so this only sets IsOptional and never clears it.
                value.IsOptional |= isOptionalIfStringEnumsAreNotExclusive;
            }
        }

        /// <summary>
        /// Boolean and value-less types never gain enum members here.
        /// </summary>
        private static void AddEnumValueIfNotNullOrEmpty(SSValue value, string? enumValue)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            if (string.IsNullOrEmpty(enumValue)) return;
            if (value.DataType == SSDataType.None || value.DataType == SSDataType.Boolean) return;
            value.AppendEnumValue(enumValue);
        }

        /// <summary>
        /// Known true/false spellings, with Item1 as true and Item2 as false, tried in list order
        /// by ConvertStringEnumToBoolean.
        /// </summary>
        private static readonly List<Tuple<String, String>> boolPairs = new List<Tuple<string, string>>()
        {
            new Tuple<String, String>("y", "n"),
            new Tuple<String, String>("t", "f"),
            new Tuple<String, String>("yes", "no"),
            new Tuple<String, String>("true", "false"),
            new Tuple<String, String>("1", "0")
        };

        /// <summary>
        /// A value that is already Boolean only gets its spellings: "1"/"0" when the fixed or
        /// default value is exactly "1" or "0", otherwise "true"/"false".
        /// </summary>
        private static void InferBoolValues(SSValue value, string? defaultValue, string? fixedValue)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            if (value.DataType == SSDataType.Boolean)
            {
                if (IsNumericBoolValue(fixedValue) || IsNumericBoolValue(defaultValue))
                {
                    value.BoolTrueValue = "1";
                    value.BoolFalseValue = "0";
                }
                else
                {
                    value.BoolTrueValue = "true";
                    value.BoolFalseValue = "false";
                }

                return;
            }


            if (value.DataType == SSDataType.Int || value.DataType == SSDataType.Long)
            {
                ConvertIntegerEnumToBoolean(value, defaultValue, fixedValue);
            }
            else if (value.DataType == SSDataType.String)
            {
                 ConvertStringEnumToBoolean(value, defaultValue, fixedValue);
            }
            return;
        }

        /// <summary>
        /// Needs exactly two enum members. The set holds them plus any default and fixed value. If
        /// the set contains both spellings of a pair, the value becomes Boolean and the matching
        /// set entries give the true/false spellings. For example, enums "t","f" with default "t"
        /// yield true "t" and false "f".
        /// </summary>
        private static void ConvertStringEnumToBoolean(SSValue value, string? defaultValue, string? fixedValue)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            if (value.EnumValues.Count != 2) return;
            HashSet<string> values = new HashSet<string>(CulturalOpinions.CaseInsensitiveStringComparer);
            foreach (var pair in boolPairs)
            {
                // The set is rebuilt for each pair, and the loop does not stop after a match.
                values.Clear();
                values.UnionWith(value.EnumValues.Select(x=>x.Value));
                if (!String.IsNullOrEmpty(defaultValue))
                {
                    values.Add(defaultValue);
                }
                if (!String.IsNullOrEmpty(fixedValue))
                {
                    values.Add(fixedValue);
                }

                if (values.Contains(pair.Item1) && values.Contains(pair.Item2))
                {
                    value.DataType = SSDataType.Boolean;
                    // Set entries that match neither spelling, such as a differing default, are
                    // skipped.
                    foreach(string valueOfValues in values)
                    {
                        if (CulturalOpinions.CaseInsensitiveStringComparer.Equals(valueOfValues,pair.Item1))
                        {
                            value.BoolTrueValue = valueOfValues;
                        }
                        else if (CulturalOpinions.CaseInsensitiveStringComparer.Equals(valueOfValues,pair.Item2))
                        {
                            value.BoolFalseValue = valueOfValues;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs exactly two enum members, and every default, fixed and enum value must parse as an
        /// Int64, or nothing changes. Enums 0 and 2 with default 1 give {1, 0, 2}, which holds 0
        /// and 1 and converts; enums 1 and 2 alone do not.
        /// </summary>
        private static void ConvertIntegerEnumToBoolean(SSValue value, string? defaultValue, string? fixedValue)
        {
            if(value == null ) throw new ArgumentNullException(nameof(value));
            if (value.EnumValues.Count != 2) return;
            HashSet<long> valuesToCheck = new HashSet<long>();
            if (!String.IsNullOrEmpty(defaultValue))
            {
                if (Int64.TryParse(defaultValue, NumberStyles.Integer, CulturalOpinions.XmlCulture, out long parsedValue))
                {
                    valuesToCheck.Add(parsedValue);
                }
                else
                {
                    return;
                }
            }

            if (!String.IsNullOrEmpty(fixedValue))
            {
                if (Int64.TryParse(fixedValue, NumberStyles.Integer, CulturalOpinions.XmlCulture, out long parsedValue))
                {
                    valuesToCheck.Add(parsedValue);
                }
                else
                {
                    return;
                }
            }
            foreach (var currentValue in value.EnumValues.Select(x=>x.Value))
            {
                if (Int64.TryParse(currentValue, NumberStyles.Integer, CulturalOpinions.XmlCulture, out long parsedValue))
                {
                    valuesToCheck.Add(parsedValue);
                }
                else
                {
                    return;
                }
            }
            if (valuesToCheck.Contains(0) && valuesToCheck.Contains(1))
            {
                value.DataType = SSDataType.Boolean;
                value.BoolTrueValue ="1";
                value.BoolFalseValue="0";
                return;
            }
        }

        /// <summary>
        /// This is an exact match, so "01", " 1" and "true" do not count as numeric.
        /// </summary>
        private static Boolean IsNumericBoolValue(string? value)
        {
            return value == "1" || value == "0";
        }
        
    }

}
