/*
 * Maps a metadata-record XML element onto typed C# members: each list property reads and writes
 * the child elements with one local name and no namespace, and Class does the same for the class
 * attribute. Every accessor follows one pattern. The getter builds its list on first use and
 * caches it in a field. The setter clears and drops that list on null, builds it from the given
 * values when none exists yet, and otherwise replaces its contents through XTypedServices.SetList.
 * The IXMetaData members give the LinqToXsd type manager the schema name, origin and
 * element-to-type map, and Clone copies the element through the same services.
 */
using System.Diagnostics;
using global::Xml.Schema.Linq;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Seldavex.PowerTools.Workbook.Physical {
    public partial class DataConnection : XTypedElement, IXMetaData {
        
        public partial class MetadataRecordsLocalType : XTypedElement, IXMetaData {
            
            public partial class MetadataRecordLocalType : XTypedElement, IXMetaData {
                
                /// <summary>
                /// Typed view of the "default" children. The list is cached in _defaultElements, so
                /// every read returns the same instance until the setter drops it by assigning
                /// null.
                /// </summary>
                public global::System.Collections.Generic.IList<DefaultLocalType> Default {
                    get {
                        // Lazy creation: the field stays null until the first read or the first
                        // non-null assignment, so a record that never touches this property never
                        // builds the list.
                        if ((this._defaultElements == null)) {
                            // The empty second argument to XName.Get gives the name no namespace,
                            // so the list is tied to unqualified default elements.
                            // LinqToXsdTypeManager.Instance is the same object that
                            // IXMetaData.TypeManager returns below.
                            this._defaultElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.DefaultLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("default", ""));
                        }
                        // The caller receives the cached list itself, not a copy, so later changes
                        // made through the setter are visible through this reference unless the
                        // field is reset to null.
                        return this._defaultElements;
                    }
                    // The setter has three outcomes, traced here. On a fresh record, assigning a
                    // list of two items takes the Initialize branch. A second assignment of one
                    // item takes the SetList branch and keeps the same list object. Assigning null
                    // then clears and drops that list, so the next read builds a different
                    // instance.
                    set {
                        // Null means "remove": when no list exists yet, nothing happens, and there
                        // is no exception and no allocation.
                        if ((value == null)) {
                            if ((this._defaultElements != null)) {
                                // Clear runs before the field is reset, so a caller still holding
                                // the old list sees it emptied rather than left with stale
                                // entries.
                                this._defaultElements.Clear();
                                this._defaultElements = null;
                            }
                        }
                        else {
                            // No list yet: Initialize builds it from value in one step, using the
                            // same owner, type manager and name that the getter would use.
                            if ((this._defaultElements == null)) {
                                this._defaultElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.DefaultLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("default", ""));
                            }
                            else {
                                // A list already exists, so SetList replaces its contents with
                                // value and keeps the instance, and references handed out earlier
                                // by the getter stay attached.
                                XTypedServices.SetList(this._defaultElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "family" children, with the same lazy and three-way setter
                /// rules as Default. Call order picks the branch: reading Family before the first
                /// assignment creates the list, so that assignment then goes through SetList rather
                /// than Initialize.
                /// </summary>
                public global::System.Collections.Generic.IList<FamilyLocalType> Family {
                    get {
                        if ((this._familyElements == null)) {
                            // Built against this record as owner, so the list belongs to this
                            // element and not to any other MetadataRecordLocalType.
                            this._familyElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.FamilyLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("family", ""));
                        }
                        return this._familyElements;
                    }
                    set {
                        // Assigning null to Family on a record whose list was never read leaves
                        // _familyElements null and does nothing else.
                        if ((value == null)) {
                            if ((this._familyElements != null)) {
                                this._familyElements.Clear();
                                this._familyElements = null;
                            }
                        }
                        else {
                            if ((this._familyElements == null)) {
                                // The name passed here must match the one in the getter, or a list
                                // built by assignment would address different children than one
                                // built by reading.
                                this._familyElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.FamilyLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("family", ""));
                            }
                            else {
                                XTypedServices.SetList(this._familyElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "layered" children, following the shared lazy-list pattern.
                /// </summary>
                public global::System.Collections.Generic.IList<LayeredLocalType> Layered {
                    get {
                        if ((this._layeredElements == null)) {
                            this._layeredElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.LayeredLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("layered", ""));
                        }
                        return this._layeredElements;
                    }
                    set {
                        // After a null assignment, the next read of Layered runs the constructor
                        // again instead of reusing the cleared list, because the field was reset.
                        if ((value == null)) {
                            if ((this._layeredElements != null)) {
                                this._layeredElements.Clear();
                                this._layeredElements = null;
                            }
                        }
                        else {
                            if ((this._layeredElements == null)) {
                                this._layeredElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.LayeredLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("layered", ""));
                            }
                            else {
                                // Replaces contents in place; the list object that Layered
                                // returned before this assignment is the one that now holds the
                                // new items.
                                XTypedServices.SetList(this._layeredElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the children named "local-name". The XML name is hyphenated while
                /// the property is not, and the name is spelled separately in the getter and in the
                /// Initialize call, so both strings must stay identical.
                /// </summary>
                public global::System.Collections.Generic.IList<LocalNameLocalType> LocalName {
                    get {
                        if ((this._localNameElements == null)) {
                            // Created with XName.Get("local-name", ""), with no namespace, like
                            // every other child name in this record.
                            this._localNameElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.LocalNameLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("local-name", ""));
                        }
                        return this._localNameElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._localNameElements != null)) {
                                this._localNameElements.Clear();
                                this._localNameElements = null;
                            }
                        }
                        else {
                            if ((this._localNameElements == null)) {
                                // This spelling must agree with the getter's; if the two differed,
                                // assigning a list and then reading it back would give two lists
                                // over different elements.
                                this._localNameElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.LocalNameLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("local-name", ""));
                            }
                            else {
                                XTypedServices.SetList(this._localNameElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "local-type" children, using the same hyphenated-name rule as
                /// LocalName and the same lazy construction.
                /// </summary>
                public global::System.Collections.Generic.IList<LocalTypeLocalType> LocalType {
                    get {
                        if ((this._localTypeElements == null)) {
                            this._localTypeElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.LocalTypeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("local-type", ""));
                        }
                        return this._localTypeElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._localTypeElements != null)) {
                                // The list is emptied before the reference is dropped, matching
                                // every other null branch in this record.
                                this._localTypeElements.Clear();
                                this._localTypeElements = null;
                            }
                        }
                        else {
                            if ((this._localTypeElements == null)) {
                                this._localTypeElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.LocalTypeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("local-type", ""));
                            }
                            else {
                                XTypedServices.SetList(this._localTypeElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "object-id" children. Reading it on a record that has none
                /// still returns a list object, never null, because the getter builds one whenever
                /// the field is null.
                /// </summary>
                public global::System.Collections.Generic.IList<ObjectIdLocalType> ObjectId {
                    get {
                        if ((this._objectIdElements == null)) {
                            this._objectIdElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.ObjectIdLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("object-id", ""));
                        }
                        return this._objectIdElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._objectIdElements != null)) {
                                this._objectIdElements.Clear();
                                this._objectIdElements = null;
                            }
                        }
                        else {
                            if ((this._objectIdElements == null)) {
                                // First non-null assignment: the list is built directly from
                                // value, and the getter's constructor is never called on this
                                // path.
                                this._objectIdElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.ObjectIdLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("object-id", ""));
                            }
                            else {
                                XTypedServices.SetList(this._objectIdElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "ordinal" children, with the same lazy-list and three-way
                /// setter behaviour as the properties above.
                /// </summary>
                public global::System.Collections.Generic.IList<OrdinalLocalType> Ordinal {
                    get {
                        if ((this._ordinalElements == null)) {
                            this._ordinalElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.OrdinalLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("ordinal", ""));
                        }
                        return this._ordinalElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._ordinalElements != null)) {
                                // Only clears when a list exists, so a null assignment on an
                                // untouched record allocates nothing.
                                this._ordinalElements.Clear();
                                this._ordinalElements = null;
                            }
                        }
                        else {
                            if ((this._ordinalElements == null)) {
                                this._ordinalElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.OrdinalLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("ordinal", ""));
                            }
                            else {
                                XTypedServices.SetList(this._ordinalElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "padded-semantics" children, with the hyphenated XML name
                /// written out in both the getter and the Initialize call.
                /// </summary>
                public global::System.Collections.Generic.IList<PaddedSemanticsLocalType> PaddedSemantics {
                    get {
                        if ((this._paddedSemanticsElements == null)) {
                            this._paddedSemanticsElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.PaddedSemanticsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("padded-semantics", ""));
                        }
                        return this._paddedSemanticsElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._paddedSemanticsElements != null)) {
                                this._paddedSemanticsElements.Clear();
                                this._paddedSemanticsElements = null;
                            }
                        }
                        else {
                            if ((this._paddedSemanticsElements == null)) {
                                // Uses "padded-semantics" exactly as the getter does, so the
                                // assigned and the read-back lists address the same children.
                                this._paddedSemanticsElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.PaddedSemanticsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("padded-semantics", ""));
                            }
                            else {
                                XTypedServices.SetList(this._paddedSemanticsElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "parent-name" children, following the same cache-in-field
                /// pattern.
                /// </summary>
                public global::System.Collections.Generic.IList<ParentNameLocalType> ParentName {
                    get {
                        if ((this._parentNameElements == null)) {
                            this._parentNameElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.ParentNameLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("parent-name", ""));
                        }
                        return this._parentNameElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._parentNameElements != null)) {
                                this._parentNameElements.Clear();
                                this._parentNameElements = null;
                            }
                        }
                        else {
                            if ((this._parentNameElements == null)) {
                                this._parentNameElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.ParentNameLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("parent-name", ""));
                            }
                            else {
                                // Reassigning ParentName keeps _parentNameElements pointing at the
                                // same list; only its contents change.
                                XTypedServices.SetList(this._parentNameElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "precision" children. The element type is PrecisionLocalType,
                /// so each item is a typed wrapper and not a plain value.
                /// </summary>
                public global::System.Collections.Generic.IList<PrecisionLocalType> Precision {
                    get {
                        if ((this._precisionElements == null)) {
                            this._precisionElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.PrecisionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("precision", ""));
                        }
                        return this._precisionElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._precisionElements != null)) {
                                // Clear and reset: after this line a read of Precision constructs
                                // a new list rather than returning the emptied one.
                                this._precisionElements.Clear();
                                this._precisionElements = null;
                            }
                        }
                        else {
                            if ((this._precisionElements == null)) {
                                this._precisionElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.PrecisionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("precision", ""));
                            }
                            else {
                                XTypedServices.SetList(this._precisionElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "remote-alias" children, with the same lazy construction and
                /// three-way setter.
                /// </summary>
                public global::System.Collections.Generic.IList<RemoteAliasLocalType> RemoteAlias {
                    get {
                        if ((this._remoteAliasElements == null)) {
                            this._remoteAliasElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.RemoteAliasLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("remote-alias", ""));
                        }
                        return this._remoteAliasElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._remoteAliasElements != null)) {
                                this._remoteAliasElements.Clear();
                                this._remoteAliasElements = null;
                            }
                        }
                        else {
                            if ((this._remoteAliasElements == null)) {
                                // The owner, type manager and name given here are the same three
                                // the getter passes, so both creation paths build equivalent
                                // lists.
                                this._remoteAliasElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.RemoteAliasLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("remote-alias", ""));
                            }
                            else {
                                XTypedServices.SetList(this._remoteAliasElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "remote-name" children. Like LocalName, the property drops the
                /// hyphen while the XML name keeps it.
                /// </summary>
                public global::System.Collections.Generic.IList<RemoteNameLocalType> RemoteName {
                    get {
                        if ((this._remoteNameElements == null)) {
                            this._remoteNameElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.RemoteNameLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("remote-name", ""));
                        }
                        return this._remoteNameElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._remoteNameElements != null)) {
                                // Null branch: the existing list is emptied first and then
                                // forgotten.
                                this._remoteNameElements.Clear();
                                this._remoteNameElements = null;
                            }
                        }
                        else {
                            if ((this._remoteNameElements == null)) {
                                this._remoteNameElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.RemoteNameLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("remote-name", ""));
                            }
                            else {
                                XTypedServices.SetList(this._remoteNameElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "remote-type" children, following the shared lazy-list
                /// pattern.
                /// </summary>
                public global::System.Collections.Generic.IList<RemoteTypeLocalType> RemoteType {
                    get {
                        if ((this._remoteTypeElements == null)) {
                            this._remoteTypeElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.RemoteTypeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("remote-type", ""));
                        }
                        return this._remoteTypeElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._remoteTypeElements != null)) {
                                this._remoteTypeElements.Clear();
                                this._remoteTypeElements = null;
                            }
                        }
                        else {
                            if ((this._remoteTypeElements == null)) {
                                // Initialize is reached only when _remoteTypeElements is still
                                // null, meaning RemoteType was never read and never assigned a
                                // non-null list since the last null assignment.
                                this._remoteTypeElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.RemoteTypeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("remote-type", ""));
                            }
                            else {
                                XTypedServices.SetList(this._remoteTypeElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "scale" children, with the same accessor rules as Precision.
                /// </summary>
                public global::System.Collections.Generic.IList<ScaleLocalType> Scale {
                    get {
                        if ((this._scaleElements == null)) {
                            this._scaleElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.ScaleLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("scale", ""));
                        }
                        return this._scaleElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._scaleElements != null)) {
                                this._scaleElements.Clear();
                                this._scaleElements = null;
                            }
                        }
                        else {
                            if ((this._scaleElements == null)) {
                                this._scaleElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.ScaleLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("scale", ""));
                            }
                            else {
                                // Existing list: its contents are swapped for value and its
                                // identity is kept.
                                XTypedServices.SetList(this._scaleElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "statistics" children, following the same pattern as the other
                /// element lists.
                /// </summary>
                public global::System.Collections.Generic.IList<StatisticsLocalType> Statistics {
                    get {
                        if ((this._statisticsElements == null)) {
                            this._statisticsElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.StatisticsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("statistics", ""));
                        }
                        return this._statisticsElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._statisticsElements != null)) {
                                // Emptied before being dropped, so earlier holders of the list see
                                // no stale items.
                                this._statisticsElements.Clear();
                                this._statisticsElements = null;
                            }
                        }
                        else {
                            if ((this._statisticsElements == null)) {
                                this._statisticsElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.StatisticsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("statistics", ""));
                            }
                            else {
                                XTypedServices.SetList(this._statisticsElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "width" children. Worked case: read Width to get list A, then
                /// assign null, and A is cleared and the field reset. Read Width again to get a new
                /// list B, since A is no longer cached. Then assign a non-null list, and SetList
                /// fills B, because a list now exists.
                /// </summary>
                public global::System.Collections.Generic.IList<WidthLocalType> Width {
                    get {
                        if ((this._widthElements == null)) {
                            this._widthElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.WidthLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("width", ""));
                        }
                        return this._widthElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._widthElements != null)) {
                                this._widthElements.Clear();
                                this._widthElements = null;
                            }
                        }
                        else {
                            if ((this._widthElements == null)) {
                                this._widthElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.WidthLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("width", ""));
                            }
                            else {
                                // Reached only when a list already exists, for example after any
                                // earlier read of Width.
                                XTypedServices.SetList(this._widthElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "class" attributes rather than child elements. The property
                /// type is the concrete FeatureFlag.XFeatureFlagTypedAttributeList&lt;string&gt;
                /// instead of IList, so assignments must supply that type.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<string> Class {
                    get {
                        if ((this._classAttributes == null)) {
                            // XmlTypeCode.String makes the list treat each attribute value as an
                            // xs:string. Unlike the element lists, the constructor takes no type
                            // manager.
                            this._classAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("class", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._classAttributes;
                    }
                    set {
                        // Same null rule as the element lists: an existing list is cleared and
                        // then dropped, and with no list, nothing happens.
                        if ((value == null)) {
                            if ((this._classAttributes != null)) {
                                this._classAttributes.Clear();
                                this._classAttributes = null;
                            }
                        }
                        else {
                            if ((this._classAttributes == null)) {
                                // Initialize here takes the owner, the values, the name and the
                                // type code, mirroring the arguments the getter passes to the
                                // constructor.
                                this._classAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("class", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                // SetList is called with the item type
                                // XFeatureFlagTypedAttribute<string> spelled out explicitly,
                                // whereas the element lists let the compiler infer it.
                                XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._classAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Explicit interface implementation, so the map is reachable only through an
                /// IXMetaData reference. DebuggerBrowsable Never also hides it from debugger views.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<XName, global::System.Type> IXMetaData.LocalElementsDictionary {
                    get {
                        // Returns the localElementDictionary field itself, a Dictionary mapping
                        // XName to Type, so changes made through this reference affect that
                        // field's map.
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Hidden from debugger views and reachable only through IXMetaData, like the other
                /// metadata members.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    get {
                        // The element's own name is "metadata-record" with no namespace, matching
                        // the unqualified names this record uses for its children and its class
                        // attribute.
                        return XName.Get("metadata-record", "");
                    }
                }
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        // Reports SchemaOrigin.Fragment as this type's origin to the LinqToXsd
                        // services.
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        // The same LinqToXsdTypeManager.Instance that every list in this record is
                        // built with, so metadata lookups and list construction use one manager.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Returns the copy typed as XTypedElement, so callers that need
                /// MetadataRecordLocalType members must cast the result.
                /// </summary>
                public override XTypedElement Clone() {
                    // The generic argument makes CloneXTypedElement produce a
                    // MetadataRecordLocalType from this element.
                    return XTypedServices.CloneXTypedElement<MetadataRecordLocalType>(this);
                }
            }
        }
    }
}
