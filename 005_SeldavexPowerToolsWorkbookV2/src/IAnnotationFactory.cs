/*
 * Builds one annotation from a set of raw worksheet annotation elements, using the given renderer
 * for its text.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IAnnotationFactory
    {
        IAnnotation Create(IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType> annotationFfsXmlSet, IFormattedTextStringRenderer renderer);
    }
}
