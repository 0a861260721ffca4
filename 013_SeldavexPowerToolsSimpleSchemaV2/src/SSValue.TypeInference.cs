/*
 * Infers a scalar type for XML text and merges the types seen across occurrences of the same node.
 * The string constructor classifies one sample as None, Boolean, Int, Long, Decimal or String.
 * Refine then widens the stored type against another sample, marks it optional when exactly one
 * side is None, and merges enum values. The DataType setter resets IsOptional, enum values and
 * boolean spellings to match the new type, so code that sets DataType must set those members
 * afterwards, as Refine and Clone do.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public partial class SSValue
    {
        private SSDataType _dataType;
        private string _boolTrueValue = String.Empty;
        private string _boolFalseValue = String.Empty;

        public SSValue()
            : this(SSDataType.None)
        { }

        public SSValue(SSDataType dataType)
        {
            DataType = dataType;
        }

        /// <summary>
        /// Checks run from most to least specific: empty, boolean, then numeric, with String as the
        /// fallback whenever a parse fails.
        /// </summary>
        public SSValue(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                DataType = SSDataType.None;
                return;
            }

            if (BooleanParser.IsBool(value, out var trueValue, out var falseValue))
            {
                DataType = SSDataType.Boolean;
                BoolTrueValue = trueValue;
                BoolFalseValue = falseValue;
                return;
            }

            if (value.IsNumber(out var isDecimal))
            {
                if (isDecimal)
                {
                    if (decimal.TryParse(value, NumberStyles.Float, CulturalOpinions.XmlCulture, out _))
                    {
                        DataType = SSDataType.Decimal;
                        return;
                    }
                }
                else
                {
                    if (long.TryParse(value, NumberStyles.Integer, CulturalOpinions.XmlCulture, out var longValue))
                    {
                        // A whole number is parsed as long and then narrowed: 42 fits int and
                        // gives Int, 3000000000 exceeds int.MaxValue (2147483647) and gives Long,
                        // and a 25-digit number fails long.TryParse and ends as String.
                        if (longValue >= int.MinValue && longValue <= int.MaxValue)
                            DataType = SSDataType.Int;
                        else
                            DataType = SSDataType.Long;
                        return;
                    }
                }
            }
            DataType = SSDataType.String;
        }

        /// <summary>
        /// Changing the type drops state that only some types use: None forces IsOptional to false,
        /// None and Boolean clear enum values, and every non-Boolean type empties the true/false
        /// spellings.
        /// </summary>
        public SSDataType DataType
        {
            get { return _dataType; }
            set
            {
                _dataType = value;
                if (value == SSDataType.None) IsOptional = false;
                if (value == SSDataType.None || value == SSDataType.Boolean)
                    EnumValues.Clear();
                if (value != SSDataType.Boolean)
                {
                    BoolTrueValue = null;
                    BoolFalseValue = null;
                }
            }
        }

        public bool IsOptional { get; set; }
        /// <summary>
        /// The spellings taken from a boolean sample; they are never null, and empty means none.
        /// </summary>
        public string BoolTrueValue
        {
            get { return _boolTrueValue; }
            set { _boolTrueValue = value ?? String.Empty; }
        }
        public string BoolFalseValue
        {
            get { return _boolFalseValue; }
            set { _boolFalseValue = value ?? String.Empty; }
        }

        /// <summary>
        /// Matches enum values by exact, case-sensitive value. A match gains the other alias only
        /// when its own alias is empty, and an unmatched value is added as other.Clone() rather
        /// than the instance itself.
        /// </summary>
        private void RefineEnumValues(IEnumerable<SSEnumValue> otherValues)
        {
            if (otherValues == null) return;
            foreach (var other in otherValues)
            {
                var existing = EnumValues.FirstOrDefault(x => CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Value, other.Value));
                if (existing != null)
                {
                    if (String.IsNullOrEmpty(existing.Alias))
                        existing.Alias = other.Alias;
                }
                else
                    EnumValues.Add(other.Clone());
            }
        }

        /// <summary>
        /// Adding a value that is already present never overwrites its alias, only fills an empty
        /// one, so repeated calls leave a single entry.
        /// </summary>
        public void AppendEnumValue(string value, string alias = null)
        {
            var existing = EnumValues.FirstOrDefault(x => CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Value, value));
            if (existing != null)
            {
                if (String.IsNullOrEmpty(existing.Alias))
                    existing.Alias = alias;
            }
            else
                EnumValues.Add(new SSEnumValue(value, alias));
        }

        /// <summary>
        /// Optionality is set when other is optional or exactly one side is None: Int refined with
        /// None becomes Int?, while None with None stays as it is. For the type, None adopts the
        /// other type, String beats anything, Int with Long gives Long, and Int or Long with
        /// Decimal gives Decimal. Boolean with a number keeps the number only when both boolean
        /// spellings parse as decimals, otherwise it becomes String.
        /// </summary>
        public void Refine(SSValue other, RefinementOptions options = default)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));

            if (other.IsOptional || OnlyOneIs(SSDataType.None, this, other))
                IsOptional = true;

            if (DataType != other.DataType)
            {
                // Handle some special cases and merge logic
                if (AnyIs(SSDataType.None, this, other))
                {
                    // When this side is already typed and other is None, the type is kept; only
                    // the optional flag above records the missing value.
                    if (DataType == SSDataType.None)
                    {
                        DataType = other.DataType;

                        if (other.DataType == SSDataType.Boolean)
                        {
                            BoolTrueValue = other.BoolTrueValue;
                            BoolFalseValue = other.BoolFalseValue;
                        }
                    }
                }
                else if (AnyIs(SSDataType.String, this, other))
                    DataType = SSDataType.String;
                else if (IsCombo(SSDataType.Int, SSDataType.Long, this, other))
                    DataType = SSDataType.Long;
                else if (IsCombo(SSDataType.Decimal, SSDataType.Int, this, other) || IsCombo(SSDataType.Decimal, SSDataType.Long, this, other))
                    DataType = SSDataType.Decimal;
                else if (IsCombo(SSDataType.Boolean, SSDataType.Decimal, this, other)
                    || IsCombo(SSDataType.Boolean, SSDataType.Int, this, other)
                    || IsCombo(SSDataType.Boolean, SSDataType.Long, this, other))
                {
                    // Picks whichever side is Boolean; if that is other, this side already holds
                    // the numeric type and needs no change.
                    var boolValue = DataType == SSDataType.Boolean ? this : other;
                    if (boolValue.IsNumericBoolean())
                    {
                        if (DataType == SSDataType.Boolean)
                            DataType = other.DataType;
                    }
                    else
                    {
                        DataType = SSDataType.String;
                    }
                }
            }

            // Enum values are merged even when the type has just widened to String.
            RefineEnumValues(other.EnumValues);

            // Spellings are compared with ordinal ==, so "True"/"False" against "true"/"false"
            // counts as a mismatch and gives String.
            if (DataType == SSDataType.Boolean && other.DataType == SSDataType.Boolean)
            {
                if (BoolTrueValue != other.BoolTrueValue || BoolFalseValue != other.BoolFalseValue)
                    DataType = SSDataType.String;
            }

            if (DataType != SSDataType.Boolean)
            {
                // This should never occur unless there's a bug.
                BoolTrueValue = null;
                BoolFalseValue = null;
            }
        }

        /// <summary>
        /// Only a Boolean whose true and false spellings both parse as decimals under XmlCulture
        /// qualifies.
        /// </summary>
        private bool IsNumericBoolean()
        {
            if (DataType != SSDataType.Boolean) return false;
            if (
                decimal.TryParse(BoolTrueValue, NumberStyles.Float, CulturalOpinions.XmlCulture, out _)
                && decimal.TryParse(BoolFalseValue, NumberStyles.Float, CulturalOpinions.XmlCulture, out _))
                return true;
            return false;
        }

        private static bool AnyIs(SSDataType dataType, SSValue valueA, SSValue valueB)
        {
            return valueA.DataType == dataType || valueB.DataType == dataType;
        }

        private static bool OnlyOneIs(SSDataType dataType, SSValue valueA, SSValue valueB)
        {
            return (valueA.DataType == dataType || valueB.DataType == dataType)
                && !(valueA.DataType == dataType && valueB.DataType == dataType);
        }

        private static bool IsCombo(SSDataType dataTypeA, SSDataType dataTypeB, SSValue valueA, SSValue valueB)
        {
            return (valueA.DataType == dataTypeA || valueB.DataType == dataTypeA)
                && (valueA.DataType == dataTypeB || valueB.DataType == dataTypeB);
        }

        /// <summary>
        /// DataType is copied before IsOptional because setting None resets IsOptional; a None
        /// value that Refine marked optional would otherwise lose the flag.
        /// </summary>
        public SSValue Clone()
        {
            var clone = new SSValue();
            clone.DataType = this.DataType;
            clone.BoolTrueValue = this.BoolTrueValue;
            clone.BoolFalseValue = this.BoolFalseValue;
            clone.IsOptional = this.IsOptional;
            foreach (var enumValue in EnumValues)
                clone.EnumValues.Add(enumValue.Clone());
            return clone;
        }

        public override string ToString()
        {
            // For example, an optional Decimal prints as "Decimal?".
            string suffix = IsOptional ? "?" : String.Empty;
            return this.DataType + suffix;
        }
    }
}
