/*
 * Formatted text that reads from and writes to the FormattedText of every raw record in one zone
 * group. Rendering and the read/write flow come from the base class through the three overrides
 * below. An optional delegate supplies the default text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardZoneFormattedText : FormattedText
    {
        private readonly Func<string> _implicitDefaultText;
        private readonly IEnumerable<Physical.DashboardZone> _zoneFfsXmlSet;

        public DashboardZoneFormattedText(IEnumerable<Physical.DashboardZone> zoneFfsXmlSet, IFormattedTextStringRenderer renderer, Func<string> implicitDefaultText = null)
            : base(renderer)
        {
            Guard.AgainstNullOrEmpty(zoneFfsXmlSet, nameof(zoneFfsXmlSet));
            _zoneFfsXmlSet = zoneFfsXmlSet;

            _implicitDefaultText = implicitDefaultText;
        }

        protected override Physical.FormattedText GetImplicitDefault()
        {
            // With no delegate, the base class default is used.
            if (_implicitDefaultText == null) return base.GetImplicitDefault();

            return new Physical.FormattedText
            {
                Run =
                {
                    new Physical.FormattedText.RunLocalType
                    {
                        // The delegate runs each time a default is built, and a null result
                        // becomes an empty run.
                        TypedValue = _implicitDefaultText() ?? string.Empty
                    }
                }
            };
        }

        protected override IEnumerable<Physical.FormattedText> GetExisting()
        {
            return
                _zoneFfsXmlSet.SelectMany(xz => xz.FormattedText);
        }

        protected override void SetExisting(Physical.FormattedText ft)
        {
            foreach (var xz in _zoneFfsXmlSet)
            {
                // Each record gets its own clone, so the records never share one instance, and any
                // earlier text on every record in the group is replaced.
                xz.FormattedText = new[] { (Physical.FormattedText)ft.Clone() };
            }
        }
    }
}
