/*
 * Exposes the shape entries stored under the workbook XML's External elements as Shape objects.
 * GetAllXmlCollections returns every Shape list found under every External/Shapes pair. GroupByFfs
 * groups the entries by name, and CreateItemFromFfsGroup builds one Shape per group with the
 * owning workbook. InitializeXmlCollection creates any missing External element, Shapes element or
 * list, so there is always a place to store shapes.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using ShapeLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ExternalLocalType.ShapesLocalType.ShapeLocalType;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class ShapeFfsXmlWrapperCollection : WorkbookFfsXmlWrapperCollection<Shape, ShapeLocalType>
    {
        public ShapeFfsXmlWrapperCollection(TableauFile workbook)
            : base(workbook, true)
        {
        }

        protected override IEnumerable<IList<ShapeLocalType>> GetAllXmlCollections()
        {
            // With no External elements there are no collections at all, and this is signalled by
            // null rather than an empty sequence.
            var externals = WorkbookXml.External;
            if (externals == null)
            {
                return null;
            }

            var listOfShapes =
                externals.SelectMany(e => e.Shapes);

            if (listOfShapes == null)
            {
                return null;
            }

            return listOfShapes.Select(shapes => shapes.Shape);
        }

        protected override void InitializeXmlCollection()
        {
            var workbookXml = WorkbookXml;
            // Ensures at least one External, each with at least one Shapes element holding a
            // non-null list, so GetAllXmlCollections yields a list where new shapes can be stored.
            if (workbookXml.External.IsNullOrEmpty())
            {
                workbookXml.External = new[] { new Physical.Workbook.ExternalLocalType() };
            }

            foreach (var external in workbookXml.External)
            {
                if (external.Shapes.IsNullOrEmpty())
                {
                    external.Shapes = new[] { new Physical.Workbook.ExternalLocalType.ShapesLocalType() };
                }

                foreach (var shapes in external.Shapes)
                {
                    if (shapes.Shape == null)
                    {
                        shapes.Shape = new List<ShapeLocalType>();
                    }
                }
            }
        }

        protected override Shape CreateItemFromFfsGroup(IEnumerable<ShapeLocalType> ffsXmlGroup)
        {
            return new Shape(ffsXmlGroup, Workbook);
        }

        protected override IEnumerable<IEnumerable<ShapeLocalType>> GroupByFfs(IEnumerable<ShapeLocalType> xmlItems)
        {
            // Entries whose names give the same DefaultNonEmptyValue result become one Shape.
            return xmlItems.GroupBy(x => x.Name.DefaultNonEmptyValue());
        }
    }
}
