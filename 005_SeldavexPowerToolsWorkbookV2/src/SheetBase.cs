/*
 * Base class for sheets backed by one or more typed XML elements of type T, plus optional window
 * elements. The constructor copies both sequences into arrays and builds a title bound to this
 * sheet. Name comes from the first non-empty feature-flagged name attribute. The tab color is read
 * from and written to the window elements through TabColorManager. Equality and hashing depend
 * only on the stored sheet elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Xml.Schema.Linq;

using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using static Seldavex.PowerTools.Workbook.Physical.Workbook;
using Seldavex.PowerTools.Workbook.V2;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal abstract class SheetBase<T> : ISheet where T : XTypedElement
    {
        private static readonly XName TAB_COLOR_ATTR = XName.Get("tab-color");
        private static readonly XName NAME_ATTR = XName.Get("name");

        private readonly IWorkbookCapabilities _capabilities;

        private readonly IEnumerable<T> _sheetFfsXmlSet;

        protected SheetBase(IWorkbookFile workbook,
            IEnumerable<WindowsLocalType.WindowLocalType> windowFfsXmlSet,
            IEnumerable<T> sheetFfsXmlSet)
        {
            ParentWorkbookFile = Guard.AgainstNull(workbook, nameof(workbook));
            _capabilities = workbook.Capabilities;
            // A null window set stays null instead of becoming empty, and TabColor passes it to
            // TabColorManager as it is.
            RawWindows = windowFfsXmlSet != null ? windowFfsXmlSet.ToArray() : null;
            
            // The sheet elements must be non-null and non-empty, since Name, equality and hashing
            // all read them.
            Guard.AgainstNullOrEmpty(sheetFfsXmlSet, nameof (sheetFfsXmlSet));
            _sheetFfsXmlSet = sheetFfsXmlSet.ToArray();
            
            Title = new SheetTitle<T>(sheetFfsXmlSet, new FormattedTextStringRenderer(workbook, this));
        }

        public IEnumerable<WindowsLocalType.WindowLocalType> RawWindows { get; protected set; }

        public string Name
        {
            get
            {
                foreach (var sheetFfsXml in _sheetFfsXmlSet)
                {
                    // Elements are searched in stored order. The first non-empty attribute value
                    // wins, and null is returned when none has one.
                    foreach (var nAttr in sheetFfsXml.GetFeatureFlaggedAttributes(NAME_ATTR))
                    {
                        if (!string.IsNullOrEmpty(nAttr.Value)) return nAttr.Value;
                    }
                }

                return null;
            }
        }

        public Color TabColor
        {
            get { return TabColorManager.GetTabColor(RawWindows); }
            set
            {
                // The capability check runs before any XML is touched.
                _capabilities.AssertSheetTabColors();
                
                // The callback stores any window elements the manager creates in RawWindows, so
                // later reads of TabColor see them.
                TabColorManager.SetTabColor(ParentWorkbookFile.Raw, 
                    @Name, 
                    @SheetType,
                    RawWindows,
                    value,
                    createdFfsXmlSet => RawWindows = createdFfsXmlSet);
            }
        }

        public abstract SheetType SheetType { get; }

        public abstract bool IsHidden { get; set; }

        public abstract bool CanHideOrShow { get; }

        public IWorkbookFile ParentWorkbookFile { get; }

        public IFormattedText Title { get; }

        public IThumbnail GetThumbnail()
        {
            // Every thumbnail whose name ContainsValue this sheet's Name under the case-sensitive
            // comparer goes into one Thumbnail. If there is no match, the method returns null.
            var thumbsForThisSheet = ParentWorkbookFile.Raw.Thumbnails
                .SelectMany(ts => ts.Thumbnail)
                .Where(t => t.Name.ContainsValue(Name, SeldavexConstants.CaseSensitiveStringComparer));
            if (thumbsForThisSheet.IsNullOrEmpty()) return null;
            return new Thumbnail(thumbsForThisSheet);
        }
        
        public override string ToString()
        {
            return Name;
        }

        public static bool operator ==(SheetBase<T> a, SheetBase<T> b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;
            // Two distinct instances are equal only when their element arrays hold equal elements
            // in the same order.
            return a._sheetFfsXmlSet.SequenceEqual(b._sheetFfsXmlSet);
        }

        public static bool operator !=(SheetBase<T> a, SheetBase<T> b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return (obj as SheetBase<T>) == this;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 195336625;
                // XOR ignores order, so instances equal under == always get the same hash.
                foreach (var n in _sheetFfsXmlSet) hashCode = hashCode ^ n.GetHashCode();
                return hashCode;
            }
        }
    }
}
