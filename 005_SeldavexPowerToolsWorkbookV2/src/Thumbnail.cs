/*
 * Exposes a workbook thumbnail stored as base64 text inside an XML element. The width, the height
 * and the image bytes are all read from the first feature-flagged variant only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Seldavex.PowerTools.Workbook.Physical.Workbook;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ThumbnailsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class Thumbnail : ImageBase, IThumbnail
    {
        public Thumbnail(IEnumerable<ThumbnailLocalType> thumbnailFfsXmlSet)
        {
            // The non-empty check makes the later First() calls safe.
            Guard.AgainstNullOrEmpty(thumbnailFfsXmlSet, nameof(thumbnailFfsXmlSet));

            Raw = thumbnailFfsXmlSet;
        }

        public IEnumerable<ThumbnailLocalType> Raw { get; }

        public int Width
        {
            get
            {
                return Raw.First().Width.DefaultNonEmptyValue();
            }
        }

        public int Height
        {
            get
            {
                return Raw.First().Height.DefaultNonEmptyValue();
            }
        }

        public override byte[] GetImageBytes()
        {
            // The element's text is decoded as base64; text that is not valid base64 makes Convert
            // throw a FormatException.
            return Convert.FromBase64String(Raw.First().Untyped.Value);
        }
    }
}
