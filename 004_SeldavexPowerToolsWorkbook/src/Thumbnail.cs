using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Globalization;
using System.Linq;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ThumbnailsLocalType;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Represents a thumbnail.
    /// </summary>
    public sealed class Thumbnail
        : ThumbnailBase, IFfsXmlWrapper<ThumbnailLocalType>, ICopyable<Thumbnail>
    {
        /// <summary>
        /// Holds one or more XML elements for the same thumbnail; reads use the first, writes
        /// update all.
        /// </summary>
        private IEnumerable<ThumbnailLocalType> _ffsXmlSet;

        /// <summary>
        /// The workbook to which this thumbnail belongs.
        /// </summary>
        public TableauFile Workbook { get; private set; }

        internal Thumbnail(IEnumerable<ThumbnailLocalType> ffsXmlSet, TableauFile workbook)
        {
            this.FfsXmlSet = ffsXmlSet;
            // Null workbook throws here, after the XML set has already been checked and stored.
            this.Workbook = Guard.AgainstNull(workbook, "workbook");
        }

        #region IFfsXmlWrapper<ThumbnailLocalType> implementation

        private IEnumerable<ThumbnailLocalType> FfsXmlSet
        {
            get { return this._ffsXmlSet; }
            set
            {
                // An empty set is rejected because every getter calls First().
                Guard.AgainstNullOrEmpty(value, "value");
                // Materialized so a lazy query, like the Select in Copy, runs once and later edits
                // hit the same objects.
                this._ffsXmlSet = value.ToArray();
            }
        }

        #endregion

        #region ThumbnailBase implementation

        /// <summary>
        /// The name of the thumbnail.
        /// </summary>
        public override string Name
        {
            // Only the first element is read; the others are assumed to match because the setter
            // writes all of them.
            get { return this.FfsXmlSet.First().Name.DefaultNonEmptyValue(); }
            protected set
            {
                // Whitespace-only or invisible names are refused before any element is changed, so
                // a bad name leaves all elements untouched.
                if (!value.ContainsVisibleCharacters())
                {
                    throw new ArgumentException("Name must contain visible characters.", "value");
                }
                foreach (var tlt in FfsXmlSet)
                {
                    tlt.Name.SetAllOrCreateSingle(value);
                }
            }
        }

        /// <summary>
        /// The original width of the thumbnail.
        /// </summary>
        public override int Width
        {
            // Parsed with the XML culture so digits read the same regardless of the machine's
            // locale; a non-numeric value throws.
            get { return Convert.ToInt32(this.FfsXmlSet.First().Width.DefaultNonEmptyValue(), TableauCulture.XmlCulture); }
        }

        /// <summary>
        /// The original height of the thumbnail.
        /// </summary>
        public override int Height
        {
            get { return Convert.ToInt32(this.FfsXmlSet.First().Height.DefaultNonEmptyValue(), TableauCulture.XmlCulture); }
        }

        public override byte[] GetImageBytes()
        {
            // The element text is Base64; malformed content throws FormatException.
            return Convert.FromBase64String(this.FfsXmlSet.First().Untyped.Value);
        }

        #endregion

        /// <summary>
        /// Copies the thumbnail to a "destination" workbook.
        /// </summary>
        /// <param name="destination">The target workbook.</param>
        /// <param name="force">Force the thumbnail into the destination workbook, deleting any conflicting thumbnail names.</param>
        /// <returns>A copy of the thumbnail in the "destination" workbook.</returns>
        public Thumbnail CopyTo(TableauFile destination, bool force = false)
        {
            return this.CopyTo(destination, this.Name, force);
        }

        /// <summary>
        /// Copies the thumbnail to a "destination" workbook with a new name.
        /// </summary>
        /// <param name="destination">The target workbook.</param>
        /// <param name="newName">The new name of the thumbnail.</param>
        /// <param name="force">Force the thumbnail into the destination workbook, deleting any conflicting thumbnail names.</param>
        /// <returns>A copy of the thumbnail in the "destination" workbook.</returns>
        public Thumbnail CopyTo(TableauFile destination, string newName, bool force = false)
        {
            if (destination == null) throw new ArgumentNullException("destination");
            if (newName == null) throw new ArgumentNullException("newName");

            // The copy is renamed before the lookup so the conflict check uses the final name.
            var thumbnail = this.Copy(destination);
            thumbnail.Name = newName;
            var sameNamedThumbnails = destination.Thumbnails[thumbnail.Name];
            if (sameNamedThumbnails != null)
            {
                if (force)
                {
                    // With force, the existing thumbnail of that name is removed first so Add
                    // below does not reject the duplicate.
                    destination.Thumbnails.Remove(sameNamedThumbnails);
                }
                else
                {
                    throw new InvalidOperationException("The destination workbook already contains a thumbnail with the name \"" + thumbnail.Name + "\".");
                }
            }
            // On the non-force path the throw above happens before Add, leaving the destination
            // unchanged.
            destination.Thumbnails.Add(thumbnail);
            return thumbnail;
        }


        private Thumbnail Copy(TableauFile destination)
        {
            if (destination == null) throw new ArgumentNullException("destination");

            // Each element is cloned so edits to the copy, such as the rename, never change the
            // source workbook.
            return new Thumbnail(this.FfsXmlSet.Select(xt => (ThumbnailLocalType) xt.Clone()), destination);
        }

        #region IFfsXmlWrapper<ThumbnailLocalType> Members

        IEnumerable<ThumbnailLocalType> IFfsXmlWrapper<ThumbnailLocalType>.FfsXmlSet
        {
            get { return FfsXmlSet; }
            set { FfsXmlSet = value; }
        }

        #endregion
    }
}
