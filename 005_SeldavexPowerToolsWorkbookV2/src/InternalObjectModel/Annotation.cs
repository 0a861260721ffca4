/*
 * Builds one annotation from a group of raw annotation elements, sharing their formatted text. Its
 * style rule format id is "annotation_" plus the first id that is nonzero after
 * DefaultNonEmptyValue.
 */
using System.Collections.Generic;

using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.InternalObjectModel;

internal class Annotation : IAnnotation
{
    public Annotation(IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType
        .AnnotationLocalType> rawAnnotationFfsXmlSet, IFormattedTextStringRenderer renderer)
    {
        Text = new AnnotationFormattedText(rawAnnotationFfsXmlSet, renderer);

        var id = 0;
        foreach (var ann in rawAnnotationFfsXmlSet)
        {
            var annId = ann.Id.DefaultNonEmptyValue();
            if (annId == 0)
                continue;

            id = annId;
            break;
        }

        // With ids 0, 7 and 9 this yields "annotation_7"; with no nonzero id it yields
        // "annotation_0".
        StyleRuleFormatId = $"annotation_{id}";
    }

    public string StyleRuleFormatId { get; }

    public IFormattedText Text { get; }
}
