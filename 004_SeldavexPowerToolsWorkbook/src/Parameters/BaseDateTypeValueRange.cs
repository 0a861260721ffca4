/*
 * Holds a date-typed parameter range whose step size is clamped to 1..100 and whose step period,
 * of enum type TPartEnum, is read from one of two period attributes of the range element. Load
 * remembers which of the two attributes it read, and Save writes the period back to that same
 * attribute. Subclasses supply the default period and the text format of the bounds.
 */
using System;
namespace Seldavex.PowerTools.Workbook.Parameters
{
    public abstract class BaseDateTypeValueRange<TPartEnum> : ValueRange<DateTime, int>
        where TPartEnum : struct, IConvertible
    {
        /// <summary>
        /// Set by Load: true when the element had no PeriodTypeV2, so Save writes the period to
        /// PeriodType and clears PeriodTypeV2; false by default, so a range that was never loaded
        /// writes PeriodTypeV2.
        /// </summary>
        private bool _usedV1StepPeriod;

        private TPartEnum? _stepPeriod;

        public TPartEnum? StepPeriod
        {
            get
            {
                // With no step size there is no stepping, so the period reads as null even if one
                // was stored; otherwise an unset period falls back to the subclass default.
                if (!StepSize.HasValue) return null;
                return _stepPeriod != null
                    ? _stepPeriod
                    : DefaultStepPeriod;
            }
            set
            {
                _stepPeriod = value;
            }
        }

        protected abstract TPartEnum DefaultStepPeriod
        {
            get;
        }

        protected abstract string ValueFormatString
        {
            get;
        }

        /// <summary>
        /// Clamps into 1..100, e.g. 0 becomes 1 and 250 becomes 100; null passes through unchanged
        /// as no step.
        /// </summary>
        protected override int? SetStepSize(int? newStepSize)
        {
            if (newStepSize.HasValue)
            {
                if (newStepSize < 1)
                {
                    return 1;
                }
                else if (newStepSize > 100)
                {
                    return 100;
                }
            }
            return newStepSize;
        }

        protected override string ValueString(DateTime value)
        {
            return value.ToString(ValueFormatString);
        }

        internal override void Load(Physical.Column.RangeLocalType xml)
        {
            base.Load(xml);
            if (xml.PeriodTypeV2.IsNullOrEmpty())
            {
                StepPeriod = xml.PeriodType.DefaultParsableValue<TPartEnum>();
                _usedV1StepPeriod = true;
            }
            else
            {
                StepPeriod = xml.PeriodTypeV2.DefaultParsableValue<TPartEnum>();
                _usedV1StepPeriod = false;
            }
        }

        internal override Physical.Column.RangeLocalType Save()
        {
            var xml = base.Save();
            if (StepSize.HasValue)
            {
                if (_usedV1StepPeriod)
                {
                    xml.PeriodType.SetSingleValue((StepPeriod ?? DefaultStepPeriod).GetSeldavexValue());
                    xml.PeriodTypeV2.Clear();
                }
                else
                {
                    xml.PeriodTypeV2.SetSingleValue((StepPeriod ?? DefaultStepPeriod).GetSeldavexValue());
                    xml.PeriodType.Clear();
                }
            }
            return xml;
        }
    }
}
