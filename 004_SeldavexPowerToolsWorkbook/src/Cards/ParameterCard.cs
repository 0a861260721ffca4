/*
 * Card bound to one workbook parameter. The constructor reads the parameter reference from the
 * first XML element's Param value and builds a title style option keyed on the parameter-control
 * element plus that reference. It then looks up the Parameter by column name. ShowTitle keeps the
 * title option and every XML element's CustomTitle flag in step. ChangeParameter replaces
 * ParameterId and Parameter only.
 */
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class ParameterCard : Card
    {
        private readonly StyleFormattedTextOption _title;
        internal override CardType CardType { get; } = CardType.Parameter;

        internal ParameterCard(Worksheet worksheet, IEnumerable<Physical.Card> ffsXmlGroup)
            : base(worksheet, ffsXmlGroup)
        {
            // Only the first element of the group supplies the parameter reference.
            ParameterId = new ColumnReferenceString(FfsXmlSet.First().Param.DefaultNonEmptyValue(), false);
            _title = new StyleFormattedTextOption(StyleRuleElement.ParameterCtrl, this.ParameterId, StyleRuleFormatAttr.Title, 
                new WorksheetParameterTitleStyleResolver(worksheet), worksheet);
            // This is null when the workbook has no parameter with that column name. The card is
            // still built in that case.
            this.Parameter = worksheet.Workbook.Parameters.FindByName(this.ParameterId.ColumnName);
        }

        // The title is a style option that the worksheet's formatting loads (and saves), so reading
        // it makes sure that formatting has been read.
        public FormattedTextBlock Title { get { _ = Worksheet.Formatting; return _title.Value!; } }

        public ColumnReferenceString ParameterId { get; private set; }

        public Parameter? Parameter { get; private set; }

        public bool ShowTitle
        {
            get
            {
                return !(Title.HasValue && Title.IsEmpty);
            }

            set
            {
                if (!value)
                {
                    // Every element in the set gets CustomTitle set to true, and the attribute is
                    // created where it is missing. The title is then made explicitly empty.
                    foreach (Physical.Card card in this.FfsXmlSet)
                    {
                        card.CustomTitle.SetAllOrCreateSingle(value: true);
                    }

                    Title.HasValue = true;
                    Title.Clear();
                }
                else
                {
                    // Only an explicitly empty title is undone. CustomTitle is then removed from
                    // each element and the title returns to unset, while a non-empty custom title
                    // is left as it is.
                    if (Title.HasValue && Title.IsEmpty)
                    {
                        foreach (Physical.Card card in this.FfsXmlSet)
                        {
                            card.CustomTitle.Clear();
                        }

                        Title.HasValue = false;
                    }
                }
            }
        }

        public override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            yield return _title;
        }

        public override string ToString()
        {
            return ParameterId.ToString();
        }

        internal void ChangeParameter(string newParameterName)
        {
            // Both null and "" are rejected before any lookup takes place.
            if (string.IsNullOrEmpty(newParameterName))
            {
                throw new ArgumentException("must not be null or empty", nameof(newParameterName));
            }

            var parameterToUse = this.Worksheet.Workbook.Parameters.FindByName(newParameterName);

            if (parameterToUse is null)
            {
                // An unknown name throws and leaves the current binding untouched.
                throw new ArgumentException("parameter not found: " + newParameterName, nameof(newParameterName));
            }

            // The id is taken from the parameter found, not built from newParameterName.
            this.ParameterId = parameterToUse.Id;
            this.Parameter = parameterToUse;
        }
    }
}
