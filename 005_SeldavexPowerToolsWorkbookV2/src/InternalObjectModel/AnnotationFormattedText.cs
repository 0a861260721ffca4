/*
 * Formatted text backed by a fixed array of raw annotation elements. Reading concatenates every
 * element's formatted text in order. Writing replaces each element's formatted text with a
 * separate clone of the new value, so no two elements share one object.
 */
using System.Collections.Generic;
using System.Linq;

using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.InternalObjectModel;

internal class AnnotationFormattedText : FormattedText
{
    private readonly IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType
        .AnnotationLocalType> _rawAnnotationFfsXmlSet;

    public AnnotationFormattedText(IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType
        .AnnotationsLocalType.AnnotationLocalType> rawAnnotationFfsXmlSet, IFormattedTextStringRenderer renderer) :
        base(renderer)
    {
        // ToArray fixes which elements are included, so later changes to the source sequence
        // neither add nor remove any.
        _rawAnnotationFfsXmlSet = rawAnnotationFfsXmlSet.ToArray();
    }

    protected override IEnumerable<Physical.FormattedText> GetExisting()
    {
        return _rawAnnotationFfsXmlSet.SelectMany(a => a.FormattedText);
    }

    protected override void SetExisting(Physical.FormattedText ft)
    {
        foreach (var ann in _rawAnnotationFfsXmlSet)
            ann.FormattedText = new[] { (Physical.FormattedText)ft.Clone() };
    }
}
