/*
 * Summary card whose Show properties switch individual statistics on and off. Each one maps to one
 * attribute on every XML element in the card's set. A getter returns true if any element holds
 * true for its attribute. A setter writes the same value to every element and creates the
 * attribute where it is missing. The rule is the same across all ten properties, so mixed elements
 * read as shown and a single set makes them uniform again. Only the attribute name differs between
 * the properties.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class SummaryCard : Card
    {
        internal override CardType CardType { get; } = CardType.Summary;

        internal SummaryCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
        }

        public bool ShowSum
        {
            get
            {
                // Take two elements where one has Sum true and the other has it false or absent.
                // ShowSum reads true because Any needs a single match.
                return FfsXmlSet.Any(c => c.Sum.ContainsValue(true));
            }

            set
            {
                foreach (var ffsXml in FfsXmlSet)
                {
                    // Setting false on that pair writes false to both elements. The next read is
                    // then false, and the earlier mixed state is gone.
                    ffsXml.Sum.SetAllOrCreateSingle(value);
                }
            }
        }
        public bool ShowAverage
        {
            get
            {
                return FfsXmlSet.Any(c => c.Avg.ContainsValue(true));
            }

            set
            {
                foreach (var ffsXml in FfsXmlSet)
                {
                    ffsXml.Avg.SetAllOrCreateSingle(value);
                }
            }
        }
        public bool ShowMinimum
        {
            get
            {
                return FfsXmlSet.Any(c => c.Min.ContainsValue(true));
            }

            set
            {
                foreach (var ffsXml in FfsXmlSet)
                {
                    ffsXml.Min.SetAllOrCreateSingle(value);
                }
            }
        }
        public bool ShowMaximum
        {
            get
            {
                return FfsXmlSet.Any(c => c.Max.ContainsValue(true));
            }

            set
            {
                foreach (var ffsXml in FfsXmlSet)
                {
                    ffsXml.Max.SetAllOrCreateSingle(value);
                }
            }
        }
        public bool ShowMedian
        {
            get
            {
                return FfsXmlSet.Any(c => c.Median.ContainsValue(true));
            }

            set
            {
                foreach (var ffsXml in FfsXmlSet)
                {
                    ffsXml.Median.SetAllOrCreateSingle(value);
                }
            }
        }
        public bool ShowStandardDeviation
        {
            get
            {
                // ShowStandardDeviation reads and writes the Stdev attribute with the same
                // any-true rule.
                return FfsXmlSet.Any(c => c.Stdev.ContainsValue(true));
            }

            set
            {
                foreach (var ffsXml in FfsXmlSet)
                {
                    ffsXml.Stdev.SetAllOrCreateSingle(value);
                }
            }
        }
        public bool ShowFirstQuartile
        {
            get
            {
                // ShowFirstQuartile uses the Quart1 attribute, and ShowThirdQuartile below uses
                // Quart3.
                return FfsXmlSet.Any(c => c.Quart1.ContainsValue(true));
            }

            set
            {
                foreach (var ffsXml in FfsXmlSet)
                {
                    ffsXml.Quart1.SetAllOrCreateSingle(value);
                }
            }
        }
        public bool ShowThirdQuartile
        {
            get
            {
                return FfsXmlSet.Any(c => c.Quart3.ContainsValue(true));
            }

            set
            {
                foreach (var ffsXml in FfsXmlSet)
                {
                    ffsXml.Quart3.SetAllOrCreateSingle(value);
                }
            }
        }
        public bool ShowSkewness
        {
            get
            {
                return FfsXmlSet.Any(c => c.Skewness.ContainsValue(true));
            }

            set
            {
                foreach (var ffsXml in FfsXmlSet)
                {
                    ffsXml.Skewness.SetAllOrCreateSingle(value);
                }
            }
        }
        public bool ShowExcessKurtosis
        {
            get
            {
                // ShowExcessKurtosis reads and writes the Kurtosis attribute with the same
                // any-true read and write-all rule.
                return FfsXmlSet.Any(c => c.Kurtosis.ContainsValue(true));
            }

            set
            {
                foreach (var ffsXml in FfsXmlSet)
                {
                    ffsXml.Kurtosis.SetAllOrCreateSingle(value);
                }
            }
        }
    }
}
