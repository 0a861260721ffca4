/*
 * Decides which kind of zone item a group of dashboard zone XML elements becomes, then constructs
 * it. ItemSupported lets ZoneItemCollection.Load drop groups that nothing here can classify.
 * Create then picks a type in priority order: a "text" type first, then a worksheet zone, then the
 * first type-v2 or type value that parses to ZoneItemType, with Color as the fallback. A group
 * holds every XML element that shares one zone ID, so any element in it may decide the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    static class ZoneItemFactory
    {
        /// <summary>
        /// Returns true when at least one element is a worksheet zone or has a type-v2 or type
        /// value that parses to ZoneItemType. A null or empty set is rejected by the guard.
        /// </summary>
        internal static bool ItemSupported(IEnumerable<DashboardZone> ffsXmlSet)
        {
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            if (IsWorksheetZoneType(ffsXmlSet))
                return true;

            foreach (var xmlWrapper in ffsXmlSet)
            {
                if (HasTypeWithParsableValue(xmlWrapper))
                {
                    return true;
                }
            }

            return false;
        }

        static bool HasTypeWithParsableValue(DashboardZone zone)
        {
            // type-v2 is checked first, but a parsable value in either attribute is enough.
            return zone.TypeV2.DefaultParsableValue<ZoneItemType>().HasValue ||
                zone.Type.DefaultParsableValue<ZoneItemType>().HasValue;
        }

        static bool HasTypeValue(DashboardZone zone)
        {
            // Any non-empty value counts here, even one that does not parse to ZoneItemType. So an
            // unrecognised type still stops a named zone from being treated as a worksheet.
            return zone.TypeV2.NonEmptyAttributeValues().Any() ||
                zone.Type.NonEmptyAttributeValues().Any();
        }

        static bool IsWorksheetZoneType(IEnumerable<DashboardZone> ffsXmlSet)
        {
            foreach (var xmlWrapper in ffsXmlSet)
            {
                // In a dashboard, type-v2 will be present only if the zone is a container;
                // if the type is present and the zone has a name, the zone must be a worksheet.
                if (!HasTypeValue(xmlWrapper) && xmlWrapper.Name.NonEmptyAttributeValues().Any())
                {
                    // The zone contains a worksheet. The type is "worksheet", but we don't need to do more processing to check it.
                    // https://onlinehelp.tableau.com/current/pro/desktop/en-us/dashboards_org_add.htm

                    return true;
                }
            }

            return false;
        }

        static bool TypeContains(DashboardZone zone, string what)
        {
            // The comparison is case-sensitive, so a value of "Text" would not match "text".
            return zone.TypeV2.ContainsValue(what, SeldavexConstants.CaseSensitiveStringComparer) ||
                zone.Type.ContainsValue(what, SeldavexConstants.CaseSensitiveStringComparer);
        }

        /// <summary>
        /// Within one element, a parsable type-v2 wins over type. The result is null when neither
        /// parses.
        /// </summary>
        static ZoneItemType? GetZoneType(DashboardZone zone) =>
            zone.TypeV2.DefaultParsableValue<ZoneItemType>() ??
            zone.Type.DefaultParsableValue<ZoneItemType>();

        internal static ZoneItem Create(
            ZoneItemNamingContainer namingContainer,
            ZoneItem parent,
            IEnumerable<DashboardZone> ffsXmlSet
            )
        {
            Guard.AgainstNull(namingContainer, nameof(namingContainer));
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            // Color is the result when the group is neither text nor a worksheet and no element
            // yields a parsable type.
            var zoneType = ZoneItemType.Color;

            if (ffsXmlSet.Any(x => TypeContains(x, "text")))
            {
                // A text zone is a story description when any element carries a non-null flipboard
                // zone ID. Without one, it is a plain text block.
                if (ffsXmlSet.Any(x => x.FlipboardZoneId.NonEmptyAttributeValues().Any(i => i != null)))
                {
                    zoneType = ZoneItemType.StoryDescription;
                }
                else
                {
                    zoneType = ZoneItemType.TextBlock;
                }
            }
            else
            {
                if (IsWorksheetZoneType(ffsXmlSet))
                {
                    // The zone contains a worksheet.
                    zoneType = ZoneItemType.Worksheet;
                }
                else
                {
                    // Elements are tried in order and the first parsable type wins. If two
                    // elements have different types, the first element's type decides.
                    foreach (var xmlWrapper in ffsXmlSet)
                    {
                        var type = GetZoneType(xmlWrapper);
                        if (type.HasValue)
                        {
                            zoneType = type.Value;
                            break;
                        }
                    }
                }
            }

            // Each item class receives the whole group, not only the element that decided the
            // type.
            switch (zoneType)
            {
                case ZoneItemType.AddIn: return new AddInItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.ButtonObject: return new ButtonObjectItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.Color: return new ColorItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.CurrentPage: return new CurrentPageItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.Empty: return new EmptyItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.Filter: return new FilterItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.Flipboard: return new FlipboardItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.FlipboardNav: return new FlipboardNavItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.Highlighter: return new HighlighterItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.Image: return new ImageItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.LayoutBasic: return new LayoutContainer(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.LayoutFlow: return new LayoutFlowContainer(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.LayoutGroup: return new LayoutGroupContainer(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.ParameterControl: return new ParameterControl(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.Shape: return new ShapeItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.Size: return new SizeItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.StoryDescription: return new StoryDescriptionItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.TextBlock: return new TextBlockItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.Title: return new TitleItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.WebPage: return new WebPageItem(namingContainer, parent, ffsXmlSet);
                case ZoneItemType.Worksheet: return new WorksheetItem(namingContainer, parent, ffsXmlSet);
            }

            // Reached when the chosen ZoneItemType has no case in the switch above.
            throw new InvalidOperationException("Item type not supported. Type = " + zoneType.ToString());
        }
    }
}
