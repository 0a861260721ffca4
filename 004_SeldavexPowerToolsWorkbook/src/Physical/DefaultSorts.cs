/*
 * Wraps a default-sorts XML element whose children are four kinds of sort entry: computed, manual,
 * natural and alphabetic. Each kind is exposed as a typed list bound to this element under its
 * unqualified child name. Getters create a list on first read. Setters clear and drop the list on
 * null, build it with Initialize when it is absent, or replace its contents through SetList. The
 * static constructor fills a shared name-to-type map and an unordered content model, and each
 * instance registers the fixed child order computed-sort, manual-sort, natural-sort,
 * alphabetic-sort.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Linq;

    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

    using global::Xml.Schema.Linq;

    /// <summary>
    /// Contains sorting configuration for a field in a worksheet.
    /// </summary>
    public class DefaultSorts : XTypedElement, ISortOptionsElement, IXMetaData
    {
        /// <summary>
        /// Converts the typed element to .NET value.
        /// </summary>
        /// <param name="xe">The <see cref="XElement"/> to convert.</param>
        /// <returns>The <see cref="DefaultSorts"/> value of the typed element.</returns>
        public static explicit operator DefaultSorts(XElement xe)
        {
            // Wraps an existing XElement through the shared LinqToXsdTypeManager instance, the
            // same one IXMetaData.TypeManager reports.
            return XTypedServices.ToXTypedElement<DefaultSorts>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Backs ComputedSort. It stays null until first read or a non-null assignment, and goes
        /// back to null when ComputedSort is assigned null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ComputedSort> _computedSortElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ManualSort> _manualSortElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<NaturalSort> _naturalSortElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<AlphabeticSort> _alphabeticSortElements;

        ///<summary>
        /// The <see cref="ComputedSort"/>.
        ///</summary>
        public IList<ComputedSort> ComputedSort
        {
            get
            {
                // The first read creates a list bound to the computed-sort children, so the getter
                // never returns null.
                if (_computedSortElements == null)
                {
                    _computedSortElements = new XFeatureFlagTypedElementList<ComputedSort>(this, LinqToXsdTypeManager.Instance, XName.Get("computed-sort", ""));
                }
                return _computedSortElements;
            }

            set
            {
                // Assigning null clears the existing list before dropping it, and a later read
                // starts a new list.
                if (value == null)
                {
                    if (_computedSortElements != null)
                    {
                        _computedSortElements.Clear();
                        _computedSortElements = null;
                    }
                }

                else
                {
                    // Initialize builds the list from value when none exists. SetList moves
                    // value's items into the list already held, so earlier references to it see
                    // the new contents.
                    if (_computedSortElements == null)
                    {
                        _computedSortElements = XFeatureFlagTypedElementList<ComputedSort>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("computed-sort", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(_computedSortElements, value);
                    }
                }
            }
        }

        ///<summary>
        /// The <see cref="ManualSort"/>.
        ///</summary>
        public IList<ManualSort> ManualSort
        {
            get
            {
                // Follows the same lazy creation as ComputedSort, keyed on unqualified manual-sort
                // children.
                if (_manualSortElements == null)
                {
                    _manualSortElements = new XFeatureFlagTypedElementList<ManualSort>(this, LinqToXsdTypeManager.Instance, XName.Get("manual-sort", ""));
                }
                return _manualSortElements;
            }

            set
            {
                // Null handling matches ComputedSort: clear, then forget the list.
                if (value == null)
                {
                    if (_manualSortElements != null)
                    {
                        _manualSortElements.Clear();
                        _manualSortElements = null;
                    }
                }

                else
                {
                    // Takes the same Initialize-or-SetList branch as ComputedSort, so a list
                    // already handed out is reused.
                    if (_manualSortElements == null)
                    {
                        _manualSortElements = XFeatureFlagTypedElementList<ManualSort>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("manual-sort", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(_manualSortElements, value);
                    }
                }
            }
        }

        ///<summary>
        /// The <see cref="NaturalSort"/>.
        ///</summary>
        public IList<NaturalSort> NaturalSort
        {
            get
            {
                // Lazily binds a list to unqualified natural-sort children on first read.
                if (_naturalSortElements == null)
                {
                    _naturalSortElements = new XFeatureFlagTypedElementList<NaturalSort>(this, LinqToXsdTypeManager.Instance, XName.Get("natural-sort", ""));
                }
                return _naturalSortElements;
            }

            set
            {
                // A null assignment empties and discards the natural-sort list.
                if (value == null)
                {
                    if (_naturalSortElements != null)
                    {
                        _naturalSortElements.Clear();
                        _naturalSortElements = null;
                    }
                }

                else
                {
                    // Builds the list from value on first assignment and refills it afterwards.
                    if (_naturalSortElements == null)
                    {
                        _naturalSortElements = XFeatureFlagTypedElementList<NaturalSort>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("natural-sort", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(_naturalSortElements, value);
                    }
                }
            }
        }

        ///<summary>
        /// The <see cref="AlphabeticSort"/>.
        ///</summary>
        public IList<AlphabeticSort> AlphabeticSort
        {
            get
            {
                // Lazily binds a list to unqualified alphabetic-sort children on first read.
                if (_alphabeticSortElements == null)
                {
                    _alphabeticSortElements = new XFeatureFlagTypedElementList<AlphabeticSort>(this, LinqToXsdTypeManager.Instance, XName.Get("alphabetic-sort", ""));
                }
                return _alphabeticSortElements;
            }

            set
            {
                // A null assignment empties and discards the alphabetic-sort list.
                if (value == null)
                {
                    if (_alphabeticSortElements != null)
                    {
                        _alphabeticSortElements.Clear();
                        _alphabeticSortElements = null;
                    }
                }

                else
                {
                    // Builds the list from value on first assignment and refills the same list
                    // afterwards.
                    if (_alphabeticSortElements == null)
                    {
                        _alphabeticSortElements = XFeatureFlagTypedElementList<AlphabeticSort>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("alphabetic-sort", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(_alphabeticSortElements, value);
                    }
                }
            }
        }


        /// <summary>
        /// Ties this type to the unqualified default-sorts element name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName => XName.Get("default-sorts", "");

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin => SchemaOrigin.Fragment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager => LinqToXsdTypeManager.Instance;

        /// <summary>
        /// Shared by every instance and filled once in the static constructor before any instance
        /// exists.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        static DefaultSorts()
        {
            // The dictionary has to be created before BuildElementDictionary adds to it.
            localElementDictionary = new Dictionary<XName, Type>();
            BuildElementDictionary();
            // Lists the four sort children as items of an unordered sequence model, shared by
            // every instance through GetContentModel.
            contentModel = new UnorderedSequenceContentModelEntity(
                new UnorderedSequenceItemContentModelEntity(XName.Get("computed-sort", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("manual-sort", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("natural-sort", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("alphabetic-sort", ""), true)
            );
        }

        public DefaultSorts() {
            // Indexes 0 to 3 give this instance the child order computed-sort, manual-sort,
            // natural-sort, alphabetic-sort, matching the order of the content model items.
            RegisterChildElementOrder(XName.Get("computed-sort", ""), 0);
            RegisterChildElementOrder(XName.Get("manual-sort", ""), 1);
            RegisterChildElementOrder(XName.Get("natural-sort", ""), 2);
            RegisterChildElementOrder(XName.Get("alphabetic-sort", ""), 3);
        }

        private static void BuildElementDictionary()
        {
            // Maps each unqualified child name to its wrapper class. A repeated key would make Add
            // throw during static construction.
            localElementDictionary.Add(XName.Get("computed-sort", ""), typeof(ComputedSort));
            localElementDictionary.Add(XName.Get("manual-sort", ""), typeof(ManualSort));
            localElementDictionary.Add(XName.Get("natural-sort", ""), typeof(NaturalSort));
            localElementDictionary.Add(XName.Get("alphabetic-sort", ""), typeof(AlphabeticSort));
        }

        ContentModelEntity IXMetaData.GetContentModel()
        {
            // Returns the single static model object, so every DefaultSorts shares it.
            return contentModel;
        }

        /// <summary>
        /// Duplicates the current object.
        /// </summary>
        /// <returns>A copy of the object.</returns>
        public override XTypedElement Clone()
        {
            // The generic argument makes the copy a DefaultSorts, so the result can be cast back
            // to this class.
            return XTypedServices.CloneXTypedElement<DefaultSorts>(this);
        }
    }
}
