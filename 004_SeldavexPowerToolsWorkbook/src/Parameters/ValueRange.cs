/*
 * Holds an optional minimum, maximum and step size for a parameter, loaded from and saved to an
 * XML range element. Load converts each non-empty part using the XML culture and wraps conversion
 * failures in ParameterValueFormatException. Save writes back only the parts that are set.
 * StepSize always goes through the virtual SetStepSize hook, including during Load, so derived
 * classes can change or refuse a step.
 */
namespace Seldavex.PowerTools.Workbook.Parameters
{
    using Globalization;
    using System;

    public abstract class ValueRange<TValue, TStep> where TValue : struct where TStep : struct
    {
        #region Data members

        /// <summary>
        /// Holds whatever SetStepSize returned, not necessarily the value that was assigned.
        /// </summary>
        private TStep? _stepSize;
        #endregion

        #region Properties

        #region Accessors/Mutators

        public virtual TValue? Min { get; set; }
        public virtual TValue? Max { get; set; }
        public TStep? StepSize
        {
            get
            {
                return _stepSize;
            }
            set
            {
                // Returning null from the hook clears the step size.
                _stepSize = SetStepSize(value);
            }
        }
        /// <summary>
        /// Veto point for the setting of the step size.
        /// </summary>
        protected virtual TStep? SetStepSize(TStep? newStepSize)
        {
            return newStepSize;
        }
        #endregion

        /// <summary>
        /// False only when min, max and step are all null.
        /// </summary>
        internal bool HasValues => Min != null || Max != null || StepSize != null;

        #endregion

        #region Methods
        
        #region Internal methods
        
        internal virtual void Load(Physical.Column.RangeLocalType nonFfsRange)
        {
            // Throws on a null range. A part whose DefaultNonEmptyValue is null is skipped and the
            // matching property keeps its current value.
            Guard.AgainstNull(nonFfsRange, nameof(nonFfsRange));
            var nonEmptyMin = nonFfsRange.Min.DefaultNonEmptyValue();

            if (nonEmptyMin != null)
            {
                try
                {
                    // Example: with TValue as int, "10" becomes 10, while "abc" makes ChangeType
                    // throw, and that error is rethrown wrapped with the offending text.
                    Min = (TValue)Convert.ChangeType(nonEmptyMin, typeof(TValue), TableauCulture.XmlCulture);
                }
                catch (Exception ex)
                {
                    throw ParameterValueFormatException.Build("Failed to range min value.", typeof(TValue),                                                               nonEmptyMin, ex);
                }
            }
            var nonEmptyMax = nonFfsRange.Max.DefaultNonEmptyValue();

            if (nonEmptyMax != null)
            {
                try
                {
                    Max = (TValue)Convert.ChangeType(nonEmptyMax, typeof(TValue), TableauCulture.XmlCulture);
                }
                catch (Exception ex)
                {
                    throw ParameterValueFormatException.Build("Failed to range max value.", typeof(TValue),
                                                              nonEmptyMax, ex);
                }
            }
            var nonEmptyGranularity = nonFfsRange.Granularity.DefaultNonEmptyValue();

            if (nonEmptyGranularity != null)
            {
                try
                {
                    // Assigning StepSize rather than the field routes the loaded value through
                    // SetStepSize.
                    StepSize = (TStep)Convert.ChangeType(nonEmptyGranularity, typeof(TStep),
                                                         TableauCulture.XmlCulture);
                }
                catch (Exception ex)
                {
                    throw ParameterValueFormatException.Build("Failed to range granularity value.", typeof(TStep),
                                                              nonEmptyGranularity, ex);
                }
            }
        }

        /// <summary>
        /// Common ValueString method for all Ranges.
        /// </summary>
        /// <param name="value">Value to convert to string.</param>
        /// <returns>Value converted to a string in XmlCulture.</returns>
        protected virtual string ValueString(TValue value)
        {
            // Converts the value to text with the XML culture; derived ranges can override this
            // for types that need another format.
            return (string) Convert.ChangeType(value, typeof(string), TableauCulture.XmlCulture);
        }
        
        internal virtual Physical.Column.RangeLocalType Save()
        {
            // Each call builds a new range element, and null parts are left unset in it.
            var range = new Physical.Column.RangeLocalType();

            if (Min != null)
                range.Min.SetSingleValue(ValueString((TValue)Min));
            if (Max != null)
                range.Max.SetSingleValue(ValueString((TValue)Max));
            if (StepSize != null)
                range.Granularity.SetSingleValue(string.Format(TableauCulture.XmlCulture, "{0}", StepSize.Value));
            return range;
        }

        #endregion

        #endregion
    }
}
