/*
 * Creates an Annotation from one set of raw annotation elements and a renderer;
 * AnnotationCollection calls it once for each set it yields.
 */
using System.Collections.Generic;

using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.InternalObjectModel;

internal class AnnotationFactory : IAnnotationFactory
{
    public IAnnotation Create(
        IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType
            .AnnotationLocalType> annotationFfsXmlSet, IFormattedTextStringRenderer renderer)
    {
        return new Annotation(annotationFfsXmlSet, renderer);
    }
}
