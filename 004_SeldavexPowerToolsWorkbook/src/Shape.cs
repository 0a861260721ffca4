/*
 * Wraps one or more shape elements of a workbook as a named image whose content is stored as
 * base64 text. Name and image content come from the first element holding a non-empty value, and
 * the private Name setter writes to every element. CopyTo clones every element into a new Shape
 * bound to the destination, renames it and adds it to the destination's Shapes. A shape already
 * holding that name is replaced only when force is set. ImageMatches compares the stored text
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ExternalLocalType.ShapesLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ExternalLocalType.ShapesLocalType.ShapeLocalType;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class Shape : ImageBase, IFfsXmlWrapper<ShapeLocalType>, ICopyable<Shape>, IHasUniqueId
    {
        /// <summary>
        /// The constructor keeps the given sequence as is, while the interface setter stores an
        /// array copy.
        /// </summary>
        private IEnumerable<ShapeLocalType> _ffsXmlSet;

        public TableauFile Workbook { get; }

        internal Shape(IEnumerable<ShapeLocalType> ffsXmlSet, TableauFile workbook)
        {
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            _ffsXmlSet = ffsXmlSet;
            // Fixed at construction; ShapeCollection.Add rejects the shape unless this is the
            // collection's own workbook.
            Workbook = Guard.AgainstNull(workbook, nameof(workbook));
        }

        public string Name
        {
            get
            {
                foreach (var item in _ffsXmlSet)
                {
                    string name = item.Name.DefaultNonEmptyValue();
                    if (!string.IsNullOrEmpty(name))
                    {
                        return name;
                    }
                }

                return null;
            }

            // Private, so renaming happens only through CopyTo; blank names are rejected.
            private set
            {
                if (!value.ContainsVisibleCharacters())
                {
                    throw new ArgumentException("Name must contain visible characters.", nameof(value));
                }

                foreach (var item in _ffsXmlSet)
                {
                    item.Name.SetAllOrCreateSingle(value);
                }
            }
        }

        private string GetValue()
        {
            // Returns the first non-empty text content across the elements, or null when all are
            // empty.
            foreach (var item in _ffsXmlSet)
            {
                string value = item.Untyped.Value;
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }

            return null;
        }

        public override byte[] GetImageBytes()
        {
            string val = GetValue();
            if (val == null)
            {
                // A shape without content yields an empty array rather than null, while malformed
                // text makes FromBase64String throw FormatException.
                return Array.Empty<byte>();
            }

            return Convert.FromBase64String(val);
        }

        /// <summary>
        /// Keeps the source shape's current name.
        /// </summary>
        public Shape CopyTo(TableauFile destination, bool force = false) => CopyTo(destination, Name, force);

        public Shape CopyTo(TableauFile destination, string newName, bool force = false)
        {
            if (destination == null)
            {
                throw new ArgumentNullException(nameof(destination));
            }

            if (newName == null)
            {
                throw new ArgumentNullException(nameof(newName));
            }

            // The copy and its rename touch only the new object, so a name clash that throws below
            // leaves the destination's Shapes unchanged.
            var copiedShape = Copy(destination);
            copiedShape.Name = newName;

            // Lookup is by exact ordinal name. With force, the existing shape is removed before
            // the copy is added, so Add's uniqueness check passes.
            var current = destination.Shapes[copiedShape.Name];
            if (current != null)
            {
                if (force)
                {
                    destination.Shapes.Remove(current);
                }
                else
                {
                    throw new InvalidOperationException(
                        $"The destination workbook already contains a shape with the name \"{copiedShape.Name}\".");
                }
            }

            destination.Shapes.Add(copiedShape);

            return copiedShape;
        }

        private Shape Copy(TableauFile destination)
        {
            Guard.AgainstNull(destination, nameof(destination));

            // Binds the clones to the destination workbook; CopyTo assigns the name afterwards.
            return new Shape(
                _ffsXmlSet.Select(s => (ShapeLocalType)s.Clone()).ToArray(),
                destination);
        }

        internal bool ImageMatches(Shape otherShape)
        {
            string v2 = otherShape.GetValue();
            string v1 = GetValue();

            // Ordinal, case-sensitive comparison; two shapes with no content both give null and
            // therefore match.
            return string.Equals(v2, v1, StringComparison.Ordinal);
        }

        IEnumerable<ShapeLocalType> IFfsXmlWrapper<ShapeLocalType>.FfsXmlSet
        {
            get => _ffsXmlSet;
            set => _ffsXmlSet = value.ToArray();
        }

        /// <summary>
        /// The name serves as the unique id, and ShapeCollection.Add enforces it by refusing
        /// duplicate names.
        /// </summary>
        string IHasUniqueId.UniqueId => Name;
    }
}
