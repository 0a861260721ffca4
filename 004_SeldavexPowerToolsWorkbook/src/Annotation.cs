/*
 * Wraps the XML elements for worksheet annotations and the collection that builds them from a
 * worksheet's tables. AnnotationCollection walks each worksheet table's annotation lists, groups
 * the elements with IndexByMangledName, and builds one Annotation per group. Each Annotation works
 * out its type, merges the group's formatted text into one editable block, and names its
 * formatting after the first element's id. FlushChanges on the collection reaches every
 * annotation, and each one writes the edited text back to all the XML elements in its group.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class Annotation : IStyleFormatProviderGroup, IBufferChanges
    {
        /// <summary>
        /// The group of XML elements behind this one annotation. It is checked to be non-empty, and
        /// it is both read from and written back to on flush.
        /// </summary>
        private readonly IEnumerable<AnnotationLocalType> _ffsXmlSet;

        internal Annotation(IEnumerable<AnnotationLocalType> ffsXmlSet, Worksheet worksheet)
        {
            Guard.AgainstNull(worksheet, nameof(worksheet));
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));
            _ffsXmlSet = ffsXmlSet;
            
            // Classify i.e. set type
            if (_ffsXmlSet.Any(a => a.Class.ContainsValue("point")))
            {
                // A class of "point" becomes Mark as soon as any visual coordinate of any point in
                // the group has class "mark". Otherwise it stays Point.
                Type = _ffsXmlSet.Any(a => a.Point.SelectMany(p => p.VisualCoordinate).Any(vc => vc.Class.ContainsValue("mark")))
                    ? AnnotationType.Mark
                    : AnnotationType.Point;
            }
            else
            {
                var result = false;
                // With no "point" class, the first element whose class parses as an AnnotationType
                // decides the type, and later elements are ignored.
                foreach (var ann in _ffsXmlSet)
                {
                    var value = ann.Class.DefaultParsableValue<AnnotationType>();
                    if (value == null) continue;
                    result = true;
                    Type = value.Value;
                    break;
                }
                
                if (!result)
                {
                    // This is reached only when no element in the group has a class that parses,
                    // so construction fails rather than leaving Type at its default.
                    throw new ArgumentException("Annotation class could not be determined.");
                }
            }

            // The formatted text of all elements in the group is joined into a single block,
            // whatever element it came from.
            Text = new FormattedTextBlock(_ffsXmlSet.SelectMany(a => a.FormattedText), new AnnotationTextStyleResolver(worksheet), worksheet);

            var worksheetId = _ffsXmlSet.First().Id.DefaultNonEmptyValue();

            // For example, a first-element id of 7 gives the formatting name "annotation_7".
            Formatting = new AnnotationInstanceFormatting($"annotation_{worksheetId}");
        }

        public AnnotationType Type { get; }

        public FormattedTextBlock Text { get; }
        
        public AnnotationInstanceFormatting Formatting { get; }
        
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            => new IStyleFormatProviderGroup[] { Formatting }.SelectMany(x => x.GetStyleFormatProviders());

        void IBufferChanges.FlushChanges()
        {
            foreach (var a in _ffsXmlSet)
            {
                // Every element in the group gets the same single saved text block, which replaces
                // whatever formatted text it had before.
                a.FormattedText = new[] { Text.Save() };
            }
        }
    }
    
    public sealed class AnnotationCollection : IEnumerable<Annotation>, IStyleFormatProviderGroup, IBufferChanges
    {
        private readonly IList<Annotation> _collection;

        internal AnnotationCollection(Worksheet worksheet)
        {
            Guard.AgainstNull(worksheet, nameof(worksheet));
            _collection = new List<Annotation>();

            // Gathers annotation elements from every table of every worksheet element. Each group
            // that IndexByMangledName yields becomes one Annotation, in the order of the groups.
            var anns = ((IFfsXmlWrapper<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>)worksheet).FfsXmlSet
                .SelectMany(ws => ws.Table)
                .SelectMany(t => t.Annotations)
                .SelectMany(anns => anns.Annotation)
                .IndexByMangledName();

            foreach (var annXml in anns)
            {
                _collection.Add(new Annotation(annXml, worksheet));
            }
        }

        public int Count => _collection.Count;

        public Annotation this[int index] => _collection[index];

        public IEnumerator<Annotation> GetEnumerator() => _collection.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _collection.GetEnumerator();

        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders() => _collection.Cast<IStyleFormatProviderGroup>().SelectMany(x => x.GetStyleFormatProviders());

        void IBufferChanges.FlushChanges()
        {
            foreach (var annotation in this)
            {
                ((IBufferChanges) annotation).FlushChanges();
            }
        }
    }
}
