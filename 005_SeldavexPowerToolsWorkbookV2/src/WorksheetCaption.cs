/*
 * Reads and writes a worksheet's caption text, which is held in the layout options of its raw
 * worksheet records.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
#pragma warning disable 1591
    internal class WorksheetCaption : FormattedText
    {
        private readonly IEnumerable<WorksheetLocalType> _rawSheets;

        public WorksheetCaption(IEnumerable<WorksheetLocalType> rawSheets, IFormattedTextStringRenderer renderer) : base(renderer)
        {
            _rawSheets = rawSheets;
        }

        protected override IEnumerable<Physical.FormattedText> GetExisting()
        {
            // Flattens the formatted text of every caption in every layout option of every raw
            // sheet, in record order; empty when none exist.
            return _rawSheets.SelectMany(xw => xw.LayoutOptions).SelectMany(xl => xl.Caption).SelectMany(xc => xc.FormattedText);

        }

        /// <summary>
        /// Writes the same text into every caption of every raw sheet, first creating a layout
        /// option or caption when that list is null or empty. A null ft clears the text but keeps
        /// any created elements; otherwise each caption gets its own Clone result, so no two
        /// captions share one object.
        /// </summary>
        protected override void SetExisting(Physical.FormattedText ft)
        {
            foreach (var ws in _rawSheets)
            {
                if (ws.LayoutOptions.IsNullOrEmpty())
                {
                    ws.LayoutOptions = new[] { new Physical.VizLayoutOptions() };
                }

                foreach (var lo in ws.LayoutOptions)
                {
                    if (lo.Caption.IsNullOrEmpty())
                    {
                        lo.Caption = new[] { new Physical.VizLayoutOptions.CaptionLocalType() };
                    }

                    foreach (var c in lo.Caption)
                    {
                        c.FormattedText.Clear();

                        if (ft != null)
                        {
                            c.FormattedText = new[] { (Physical.FormattedText)ft.Clone() };
                        }
                    }
                }
            }
        }
    }
#pragma warning restore 1591
}
