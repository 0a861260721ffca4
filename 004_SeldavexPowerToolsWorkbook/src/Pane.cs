using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;
using LocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Represents a pane in Tableau.
    /// </summary>
    public sealed class Pane : IBufferChanges
    {
        /// <summary>
        /// XML metadata for this pane.
        /// </summary>
        private readonly LocalType[] _ffsXmlSet;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Pane"/> class.
        /// </summary>
        /// <param name="ffsXmlSet">Metadata for this pane.</param>
        /// <param name="worksheet">Worksheet for this pane.</param>
        internal Pane(IEnumerable<LocalType> ffsXmlSet, Worksheet worksheet)
        {
            Guard.AgainstNull(worksheet, nameof(worksheet));
            // A pane needs at least one XML record; the mark and the style rules are both read
            // from this set.
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            // The set is copied into an array so it is enumerated only once and saving writes back
            // to the same records.
            _ffsXmlSet = ffsXmlSet.ToArray();
            // Mark must exist before the formatting providers are collected, because it supplies
            // some of them.
            this.Mark = new Mark(_ffsXmlSet, worksheet);
            this.Formatting = new PaneFormatting();

            var paneStyleRules = _ffsXmlSet.SelectMany(p => p.Style);
            // With no style rules, providers keep their defaults and Load is never called.
            if (!paneStyleRules.IsNullOrEmpty())
            {
                foreach (var formatProvider in this.GetFormatProviders())
                {
                    formatProvider.Load(paneStyleRules);
                }
            }
        }

        /// <summary>
        /// Gets the mark for this pane.
        /// </summary>
        /// <value>The mark.</value>
        public Mark Mark { get; }

        /// <summary>
        /// Gets the formatting for this pane.
        /// </summary>
        /// <value>The formatting.</value>
        public PaneFormatting Formatting { get; }

        /// <summary>
        /// Returns the read-write formatting providers that are a part of this instance.
        /// </summary>
        /// <returns>Collection of format providers in this instance.</returns>
        public IEnumerable<StyleFormatProvider> GetFormatProviders()
        {
            // Mark's providers come before the pane formatting's, and saving uses the same order.
            return new IStyleFormatProviderGroup[]
            {
                this.Mark,
                this.Formatting               
            }.SelectMany(x => x.GetStyleFormatProviders());
        }

        /// <summary>
        /// Writes any unsaved changes to the underlying metadata set.
        /// </summary>
        void IBufferChanges.FlushChanges()
        {
            // The mark is saved before the formatting; both write into the same pane records.
            this.Mark.Save();
            this.SaveFormatting();
        }

        /// <summary>
        /// Saves the pane's formatting to the underlying XML metadata.
        /// </summary>
        private void SaveFormatting()
        {   
            // The providers are gathered freshly at save time, so their current values are what
            // get written.
            var paneFormatters = this.GetFormatProviders().ToList();

            StyleSaving.SetStyles<LocalType, StylesheetStyle>(paneFormatters, _ffsXmlSet);
        }
    }
}
