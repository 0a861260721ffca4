/*
 * Presents the annotations of a set of raw worksheets as IAnnotation objects. Each GetEnumerator
 * call builds the query anew: it flattens worksheets into tables and tables into annotation
 * blocks. IndexByMangledName then turns the blocks into sets of raw annotation elements. Each set
 * is wrapped through the factory with the shared renderer, so every enumeration creates new
 * annotation objects over the same raw data.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

using AnnotationsLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType;

namespace Seldavex.PowerTools.Workbook.V2.InternalObjectModel;

internal class AnnotationCollection : IAnnotationCollection
{
    /// <summary>
    /// The caller's sequence is stored as given and walked again on every enumeration.
    /// </summary>
    private readonly IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType> _rawWorksheets;
    private readonly IFormattedTextStringRenderer _renderer;
    private readonly IAnnotationFactory _annotationFactory;

    public AnnotationCollection(IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType> rawWorksheets,
        IFormattedTextStringRenderer renderer)
    {
        _rawWorksheets = rawWorksheets;
        _renderer = renderer;

        _annotationFactory = new AnnotationFactory();
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public IEnumerator<IAnnotation> GetEnumerator()
    {
        return _rawWorksheets
            .SelectMany(ws => ws.Table)
            .SelectMany(t => t.Annotations)
            .IndexByMangledName(anns => anns.Annotation)
            .Select(a => _annotationFactory.Create(a, _renderer))
            .GetEnumerator();
    }
}
