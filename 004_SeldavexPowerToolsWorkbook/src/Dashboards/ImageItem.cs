/*
 * Exposes the source path, link URL, scale-to-fit flag and centering flag of an image zone. Each
 * getter reads an attribute from the zone XML elements in ZoneFfsXmlSet and returns the first
 * usable value in element order. Each setter writes one value to every element, so all elements
 * agree after a set. Boolean attributes accept "true"/"1" and "false"/"0" on read but are always
 * written as "true" or "false". When no element has a usable value, the defaults are false for
 * scaling and true for centering.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// an image, text box or web page
    /// </summary>
    public class ImageItem : ZoneItem
    {
        internal ImageItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
        }

        internal override ZoneItemType ZoneType { get; } = ZoneItemType.Image;

        /// <summary>
        /// the source of the image, text box or web page
        /// </summary>
        public string SourcePath
        {
            get
            {
                foreach (var xml in ZoneFfsXmlSet)
                {
                    var value = xml.Param.DefaultNonEmptyValue();
                    // A null value sends the search on to the next element; if no element has a
                    // Param value, the property returns null.
                    if (value != null)
                    {
                        return value;
                    }
                }
                return null;
            }
            set
            {
                foreach (var xml in ZoneFfsXmlSet)
                {
                    // Every element gets the value, not only the one the getter would read from. A
                    // null value is passed straight to SetAllOrCreateSingle.
                    xml.Param.SetAllOrCreateSingle(value);
                }
            }
        }

        /// <summary>
        /// a url associated with the item
        /// </summary>
        public string LinkUrl
        {
            get
            {
                foreach (var xml in ZoneFfsXmlSet)
                {
                    // Same first-non-null search as SourcePath, applied to the Url attribute.
                    var value = xml.Url.DefaultNonEmptyValue();
                    if (value != null)
                    {
                        return value;
                    }
                }
                return null;
            }
            set
            {
                foreach (var xml in ZoneFfsXmlSet)
                {
                    xml.Url.SetAllOrCreateSingle(value);
                }
            }
        }

        /// <summary>
        /// true if the image should be stretch to fit the zone as a whole
        /// </summary>
        public bool IsScaledToFit
        {
            get
            {
                foreach (var xml in ZoneFfsXmlSet)
                {
                    // A string that is not one of the four recognised forms, such as "yes", gives
                    // null and is treated like a missing value, so the next element is checked.
                    var value = BoolFromString(xml.IsScaled.DefaultNonEmptyValue());
                    if (value != null)
                    {
                        return value.Value;
                    }
                }

                // Reached when no element has a recognised value; the item then reads as not
                // scaled.
                return false;
            }
            set
            {
                // Always writes the word form, so an element that held "1" reads back as "true"
                // after a set.
                var actual = value ? "true" : "false";
                foreach (var xml in ZoneFfsXmlSet)
                {
                    xml.IsScaled.SetAllOrCreateSingle(actual);
                }
            }
        }

        /// <summary>
        /// true if the image should be center in the zone rather than aligned top left
        /// </summary>
        public bool IsCentered
        {
            get
            {
                foreach (var xml in ZoneFfsXmlSet)
                {
                    var value = BoolFromString(xml.IsCentered.DefaultNonEmptyValue());
                    if (value != null)
                    {
                        return value.Value;
                    }
                }

                // Unlike IsScaledToFit, the fallback here is true, so a zone without the attribute
                // reads as centered.
                return true;
            }
            set
            {
                var actual = value ? "true" : "false";
                foreach (var xml in ZoneFfsXmlSet)
                {
                    xml.IsCentered.SetAllOrCreateSingle(actual);
                }
            }
        }

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            yield break;
        }

        private bool? BoolFromString(string s)
        {
            bool? value = null;
            // The comparison is exact and case-sensitive: "True" or " true" give null, as does a
            // null input.
            if (s == "true" || s == "1")
            {
                value = true;
            }
            else if (s == "false" || s == "0")
            {
                value = false;
            }

            return value;
        }
    }
}
