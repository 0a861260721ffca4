/*
 * Typed wrappers for three children of a worksheet table in the workbook XML: a percentages
 * element, a mark-labels list and an annotations list. They sit as nested classes inside
 * Workbook's worksheet and table types. Each class derives from the LinqToXsd XTypedElement and
 * implements IXMetaData. That lets the LinqToXsd runtime look up the XML name of each wrapper, map
 * child element names to CLR types, check children against a content model and clone instances.
 * Child elements and attributes are reached through list wrappers. Each list is created on first
 * read and cached in a private field. A static constructor fills the class-wide name-to-type
 * dictionary and builds the content model once. The instance constructor then registers each
 * child's position. Every list setter follows one rule: null clears and drops the cached list, the
 * first non-null value builds a new list, and later values replace the contents through SetList.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Xml;
  using System.Xml.Linq;
  using System.Xml.Schema;
  using System.Xml.Serialization;
  using global::Xml.Schema.Linq;


  public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
  {

    public partial class WorksheetsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {

      public partial class WorksheetLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
      {
        public partial class TableLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
        {

          public partial class PercentagesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
          {
            /// <summary>
            /// Exposes the "mode" attribute (empty namespace) of the percentages element as a
            /// string-typed attribute list bound to this element. Reads and writes go through the
            /// cached _modeAttributes instance.
            /// </summary>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Mode
            {
              get
              {
                // The list is built on the first read and then reused, so two reads return the
                // same instance. Changes made through one reference are visible through the other.
                if ((this._modeAttributes == null))
                {
                  // XmlTypeCode.String tells the list how to convert between the attribute text
                  // and the string item type.
                  this._modeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("mode", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._modeAttributes;
              }
              set
              {
                // Assigning null is the removal path: an existing list is cleared and the field
                // reset. If no list was ever created, nothing happens. A later read builds a new
                // empty list.
                if ((value == null))
                {
                  if ((this._modeAttributes != null))
                  {
                    // Clear runs while the list is still reachable, before the reference is
                    // dropped. This way its content is emptied rather than just forgotten.
                    this._modeAttributes.Clear();
                    this._modeAttributes = null;
                  }
                }
                else
                  if ((this._modeAttributes == null))
                  {
                    // A first non-null assignment builds the list from the given values through
                    // Initialize. If a list is already cached, its contents are replaced in place
                    // by XTypedServices.SetList, so the cached instance stays the same object.
                    this._modeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("mode", ""), global::System.Xml.Schema.XmlTypeCode.String);
                  }
                  else
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._modeAttributes, value);
              }
            }

            /// <summary>
            /// IXMetaData name used by the LinqToXsd runtime to match this wrapper to the
            /// "percentages" element with no namespace.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
              get
              {
                return XName.Get("percentages", "");
              }
            }

            /// <summary>
            /// Marks this wrapper as standing for an XML element, not an attribute or a named type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
              get
              {
                return SchemaOrigin.Element;
              }
            }


            /// <summary>
            /// Every wrapper in this file returns the same LinqToXsd type manager singleton.
            /// Lookups and conversions therefore go through one shared registry.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
              get
              {
                return LinqToXsdTypeManager.Instance;
              }
            }

            /// <summary>
            /// Delegates to LinqToXsd's CloneXTypedElement. The type argument makes the result a
            /// PercentagesLocalType, returned as the base XTypedElement.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
              return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<PercentagesLocalType>(this);
            }

            /// <summary>
            /// Returns the library's default content model, because this class declares no child
            /// elements of its own.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
              return ContentModelEntity.Default;
            }

          }


          /// <summary>
          /// Wrapper for the "mark-labels" element, whose children are "mark-label" elements
          /// exposed through the MarkLabel list.
          /// </summary>
          public class MarkLabelsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
          {
            /// <summary>
            /// Cache behind MarkLabel. It stays null until the first read or the first non-null
            /// assignment, and is reset to null when MarkLabel is set to null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.MarkLabelsLocalType.MarkLabelLocalType> _markLabelElements;

            /// <summary>
            /// Static, so every MarkLabelsLocalType instance shares one dictionary. It is filled
            /// once by the static constructor and is exposed through
            /// IXMetaData.LocalElementsDictionary.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<XName, global::System.Type> localElementDictionary = new global::System.Collections.Generic.Dictionary<XName, global::System.Type>();

            /// <summary>
            /// Static content model shared by all instances. It is set in the static constructor
            /// and returned by GetContentModel.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

			/// <summary>
			/// Converts an untyped XElement into this wrapper through the shared type manager. This
			/// lets code holding raw XML cast it straight to MarkLabelsLocalType.
			/// </summary>
			public static explicit operator MarkLabelsLocalType(XElement xe)
			{
				return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<MarkLabelsLocalType>(xe, LinqToXsdTypeManager.Instance);
			}

            /// <summary>
            /// Runs once per type before first use. The dictionary is filled first, then the
            /// content model is assigned, so both static fields are ready before any instance or
            /// interface call reads them.
            /// </summary>
            static MarkLabelsLocalType()
            {
              MarkLabelsLocalType.BuildElementDictionary();
              // The model lists a single unordered item, "mark-label", with its flag set to true.
              // The children of a single mark label use false, as shown further down.
              MarkLabelsLocalType.contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                                                                                                                  new UnorderedSequenceItemContentModelEntity(XName.Get("mark-label", ""), true)});
            }

            /// <summary>
            /// Each new instance registers the order index of its child names with the base
            /// element.
            /// </summary>
            public MarkLabelsLocalType()
            {
              // "mark-label" is the only child here, so it takes index 0.
              this.RegisterChildElementOrder(XName.Get("mark-label", ""), 0);
            }

            /// <summary>
            /// Typed list of the "mark-label" children. Items are MarkLabelLocalType wrappers bound
            /// to this element through the shared type manager.
            /// </summary>
            public global::System.Collections.Generic.IList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.MarkLabelsLocalType.MarkLabelLocalType> MarkLabel
            {
              get
              {
                // Built lazily, the same way as Mode above. Later reads return the cached list.
                if ((this._markLabelElements == null))
                {
                  this._markLabelElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.MarkLabelsLocalType.MarkLabelLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("mark-label", ""));
                }
                return this._markLabelElements;
              }
              set
              {
                // Setting null clears and drops the list. Setting a list of, for example, three
                // labels when nothing is cached goes through Initialize. The same call when a list
                // is cached goes through SetList, so the existing instance then holds those three
                // items.
                if ((value == null))
                {
                  if ((this._markLabelElements != null))
                  {
                    this._markLabelElements.Clear();
                    this._markLabelElements = null;
                  }
                }
                else
                  if ((this._markLabelElements == null))
                  {
                    this._markLabelElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.MarkLabelsLocalType.MarkLabelLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("mark-label", ""));
                  }
                  else
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._markLabelElements, value);
              }
            }

            /// <summary>
            /// Hands the runtime the static name-to-type map. With it, the runtime can turn a
            /// "mark-label" child into a MarkLabelLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
              get
              {
                return MarkLabelsLocalType.localElementDictionary;
              }
            }

            /// <summary>
            /// The element name is the plural "mark-labels". Each child is named "mark-label",
            /// which is the key used by the dictionary, the content model and the list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
              get
              {
                return XName.Get("mark-labels", "");
              }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
              get
              {
                return SchemaOrigin.Element;
              }
            }


            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
              get
              {
                return LinqToXsdTypeManager.Instance;
              }
            }

            /// <summary>
            /// Produces a MarkLabelsLocalType through LinqToXsd's CloneXTypedElement.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
              return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<MarkLabelsLocalType>(this);
            }

            /// <summary>
            /// Called only from the static constructor. Dictionary.Add throws on a duplicate key,
            /// so a second call on the same dictionary would fail.
            /// </summary>
            private static void BuildElementDictionary()
            {
              MarkLabelsLocalType.localElementDictionary.Add(XName.Get("mark-label", ""), typeof(Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.MarkLabelsLocalType.MarkLabelLocalType));
            }

            /// <summary>
            /// Returns the unordered-sequence model built in the static constructor.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
              return MarkLabelsLocalType.contentModel;
            }

            /// <summary>
            /// Wrapper for one "mark-label" element. It has two child element lists,
            /// "tuple-reference" and "label-position", and two attribute lists, "id" and
            /// "label-state".
            /// </summary>
            public class MarkLabelLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
              /// <summary>
              /// Cache behind TupleReference. It follows the same null, lazy-create and replace
              /// rules as the other list fields.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TupleReference> _tupleReferenceElements;

              /// <summary>
              /// Cache behind LabelPosition. The items are BoxCoordinate wrappers for
              /// "label-position" children.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BoxCoordinate> _labelPositionElements;

              /// <summary>
              /// Cache behind Id. It holds Int32 values converted with XmlTypeCode.Int.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<Int32> _idAttributes;

              /// <summary>
              /// Cache behind LabelState. It holds the "label-state" attribute as strings.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _labelStateAttributes;

              /// <summary>
              /// Static map shared by all mark labels. It has two entries, added by
              /// BuildElementDictionary.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private static global::System.Collections.Generic.Dictionary<XName, global::System.Type> localElementDictionary = new global::System.Collections.Generic.Dictionary<XName, global::System.Type>();

              /// <summary>
              /// Static two-item content model. It is built once in the static constructor.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

			  /// <summary>
			  /// Casts a raw XElement to MarkLabelLocalType through the shared type manager.
			  /// </summary>
			  public static explicit operator MarkLabelLocalType(XElement xe)
			  {
				  return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<MarkLabelLocalType>(xe, LinqToXsdTypeManager.Instance);
			  }

              /// <summary>
              /// The dictionary is filled before the model is built, matching the order used in the
              /// other static constructors of this file.
              /// </summary>
              static MarkLabelLocalType()
              {
                MarkLabelLocalType.BuildElementDictionary();
                // Both children appear in the unordered model with the flag false, unlike the true
                // used for "mark-label" and "annotation" items.
                MarkLabelLocalType.contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                                                                                                                        new UnorderedSequenceItemContentModelEntity(XName.Get("tuple-reference", ""), false),
                                                                                                                                        new UnorderedSequenceItemContentModelEntity(XName.Get("label-position", ""), false)});
              }

              /// <summary>
              /// Registers both child names with their order indexes when the instance is created.
              /// </summary>
              public MarkLabelLocalType()
              {
                // "tuple-reference" gets index 0 and "label-position" gets 1. The pairs must stay
                // unique and consistent with the content model.
                this.RegisterChildElementOrder(XName.Get("tuple-reference", ""), 0);
                this.RegisterChildElementOrder(XName.Get("label-position", ""), 1);
              }

              /// <summary>
              /// Typed list of the "tuple-reference" children. The property shares its name with
              /// the TupleReference item type it holds.
              /// </summary>
              public global::System.Collections.Generic.IList<TupleReference> TupleReference
              {
                get
                {
                  if ((this._tupleReferenceElements == null))
                  {
                    // Created on first read against the "tuple-reference" name, then cached.
                    this._tupleReferenceElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TupleReference>(this, LinqToXsdTypeManager.Instance, XName.Get("tuple-reference", ""));
                  }

                  return this._tupleReferenceElements;
                }
                set
                {
                  // Null clears and forgets the list. A non-null value either builds a new list
                  // through Initialize or replaces the cached list's contents through SetList.
                  if ((value == null))
                  {
                    if ((this._tupleReferenceElements != null))
                    {
                      this._tupleReferenceElements.Clear();
                      this._tupleReferenceElements = null;
                    }
                  }
                  else
                    if ((this._tupleReferenceElements == null))
                    {
                      this._tupleReferenceElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TupleReference>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("tuple-reference", ""));
                    }
                    else
                      global::Xml.Schema.Linq.XTypedServices.SetList(this._tupleReferenceElements, value);
                }
              }

              /// <summary>
              /// Typed list of the "label-position" children. Its item type is BoxCoordinate, the
              /// same type used for an annotation's text box.
              /// </summary>
              public global::System.Collections.Generic.IList<BoxCoordinate> LabelPosition
              {
                get
                {
                  if ((this._labelPositionElements == null))
                  {
                    // Created on first read against the "label-position" name, then cached.
                    this._labelPositionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BoxCoordinate>(this, LinqToXsdTypeManager.Instance, XName.Get("label-position", ""));
                  }

                  return this._labelPositionElements;
                }
                set
                {
                  // Same three-way setter as TupleReference: null removes, the first value
                  // initializes, and later values replace the contents in place.
                  if ((value == null))
                  {
                    if ((this._labelPositionElements != null))
                    {
                      this._labelPositionElements.Clear();
                      this._labelPositionElements = null;
                    }
                  }
                  else
                    if ((this._labelPositionElements == null))
                    {
                      this._labelPositionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BoxCoordinate>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("label-position", ""));
                    }
                    else
                      global::Xml.Schema.Linq.XTypedServices.SetList(this._labelPositionElements, value);
                }
              }

              /// <summary>
              /// The "id" attribute of a mark label, exposed as an Int32 attribute list rather than
              /// a single value.
              /// </summary>
              public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<Int32> Id
              {
                get
                {
                  if ((this._idAttributes == null))
                  {
                    // XmlTypeCode.Int drives the conversion between attribute text and Int32.
                    this._idAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<Int32>(this, XName.Get("id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                  }
                  return this._idAttributes;
                }
                set
                {
                  // Null clears and drops the list. The same attribute list setter appears for
                  // Mode and LabelState.
                  if ((value == null))
                  {
                    if ((this._idAttributes != null))
                    {
                      this._idAttributes.Clear();
                      this._idAttributes = null;
                    }
                  }
                  else
                    if ((this._idAttributes == null))
                    {
                      // Initialize receives the values, the attribute name and the Int type code
                      // together, so a list built on assignment converts values the same way as
                      // one built by the getter.
                      this._idAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<Int32>.Initialize(this, value, XName.Get("id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else
                      global::Xml.Schema.Linq.XTypedServices.SetList(this._idAttributes, value);
                }
              }
              
              /// <summary>
              /// The "label-state" attribute of a mark label, exposed as a string attribute list.
              /// </summary>
              public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> LabelState
              {
                get
                {
                  if ((this._labelStateAttributes == null))
                  {
                    // Created lazily with XmlTypeCode.String and cached on first read.
                    this._labelStateAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("label-state", ""), global::System.Xml.Schema.XmlTypeCode.String);
                  }
                  return this._labelStateAttributes;
                }
                set
                {
                  // Null clears and drops the list. The first value initializes it, and later
                  // values are copied into the cached list through SetList.
                  if ((value == null))
                  {
                    if ((this._labelStateAttributes != null))
                    {
                      this._labelStateAttributes.Clear();
                      this._labelStateAttributes = null;
                    }
                  }
                  else
                    if ((this._labelStateAttributes == null))
                    {
                      this._labelStateAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("label-state", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                      global::Xml.Schema.Linq.XTypedServices.SetList(this._labelStateAttributes, value);
                }
              }

              /// <summary>
              /// Exposes the two-entry static map, so the runtime wraps "tuple-reference" as
              /// TupleReference and "label-position" as BoxCoordinate.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              global::System.Collections.Generic.Dictionary<XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
              {
                get
                {
                  return MarkLabelLocalType.localElementDictionary;
                }
              }

              /// <summary>
              /// Singular "mark-label", the same name the parent class registers for its children.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
              {
                get
                {
                  return XName.Get("mark-label", "");
                }
              }

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
              {
                get
                {
                  return SchemaOrigin.Element;
                }
              }


              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
              {
                get
                {
                  return LinqToXsdTypeManager.Instance;
                }
              }

              /// <summary>
              /// Produces a MarkLabelLocalType through LinqToXsd's CloneXTypedElement.
              /// </summary>
              public override global::Xml.Schema.Linq.XTypedElement Clone()
              {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<MarkLabelLocalType>(this);
              }

              /// <summary>
              /// Called once, from the static constructor. Each name may be added only once,
              /// because Add throws on a duplicate key.
              /// </summary>
              private static void BuildElementDictionary()
              {
                // Keys use the empty namespace, matching the names used by the lists, the content
                // model and the child order registration.
                MarkLabelLocalType.localElementDictionary.Add(XName.Get("tuple-reference", ""), typeof(TupleReference));
                MarkLabelLocalType.localElementDictionary.Add(XName.Get("label-position", ""), typeof(BoxCoordinate));
              }

              /// <summary>
              /// Returns the two-item unordered model shared by all mark labels.
              /// </summary>
              global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
              {
                return MarkLabelLocalType.contentModel;
              }
            }
          }


          public partial class AnnotationsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
          {
            /// <summary>
            /// Cache behind Annotation. It is null until first use and reset when Annotation is set
            /// to null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType> _annotationElements;

            /// <summary>
            /// Static child-name map shared by all annotation lists. Its only entry maps
            /// "annotation" to AnnotationLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<XName, global::System.Type> localElementDictionary = new global::System.Collections.Generic.Dictionary<XName, global::System.Type>();

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

			/// <summary>
			/// Casts a raw XElement to AnnotationsLocalType through the shared type manager.
			/// </summary>
			public static explicit operator AnnotationsLocalType(XElement xe)
			{
				return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AnnotationsLocalType>(xe, LinqToXsdTypeManager.Instance);
			}

            /// <summary>
            /// Fills the dictionary, then builds the content model, once per type.
            /// </summary>
            static AnnotationsLocalType()
            {
              AnnotationsLocalType.BuildElementDictionary();
              // Single unordered item "annotation" with the flag true, the same shape as the
              // "mark-labels" model.
              AnnotationsLocalType.contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                                                                                                                        new UnorderedSequenceItemContentModelEntity(XName.Get("annotation", ""), true)});
            }

            /// <summary>
            /// Registers "annotation" at order index 0 for each new instance.
            /// </summary>
            public AnnotationsLocalType()
            {
              this.RegisterChildElementOrder(XName.Get("annotation", ""), 0);
            }

            /// <summary>
            /// Typed list of the "annotation" children, each wrapped as AnnotationLocalType.
            /// </summary>
            public global::System.Collections.Generic.IList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType> Annotation
            {
              get
              {
                if ((this._annotationElements == null))
                {
                  this._annotationElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("annotation", ""));
                }
                return this._annotationElements;
              }
              set
              {
                // Null clears and drops the list. A first non-null value initializes it, and a
                // later one replaces the contents through SetList.
                if ((value == null))
                {
                  if ((this._annotationElements != null))
                  {
                    this._annotationElements.Clear();
                    this._annotationElements = null;
                  }
                }
                else
                  if ((this._annotationElements == null))
                  {
                    // Initialize binds the new list to this element, the shared type manager and
                    // the "annotation" name in one call.
                    this._annotationElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("annotation", ""));
                  }
                  else
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._annotationElements, value);
              }
            }

            /// <summary>
            /// Gives the runtime the map that turns "annotation" children into AnnotationLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
              get
              {
                return AnnotationsLocalType.localElementDictionary;
              }
            }

            /// <summary>
            /// Plural "annotations" for the container. Its children are "annotation" elements.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
              get
              {
                return XName.Get("annotations", "");
              }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
              get
              {
                return SchemaOrigin.Element;
              }
            }


            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
              get
              {
                return LinqToXsdTypeManager.Instance;
              }
            }

            /// <summary>
            /// Produces an AnnotationsLocalType through LinqToXsd's CloneXTypedElement.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
              return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AnnotationsLocalType>(this);
            }

            /// <summary>
            /// Called only from the static constructor. A repeated Add of "annotation" would throw.
            /// </summary>
            private static void BuildElementDictionary()
            {
              AnnotationsLocalType.localElementDictionary.Add(XName.Get("annotation", ""), typeof(Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType));
            }

            /// <summary>
            /// Returns the single-item model built in the static constructor.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
              return AnnotationsLocalType.contentModel;
            }

            public partial class AnnotationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
              /// <summary>
              /// Element list cache holding FormattedText items.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;

              /// <summary>
              /// The point, top-left and bottom-right caches all hold AnnotationVisualCoordinate
              /// items. They differ only in the child element each one is bound to.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate> _pointElements;

              /// <summary>
              /// Element list cache holding the nested BodyLocalType wrapper.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType.BodyLocalType> _bodyElements;

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate> _topLeftElements;

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate> _bottomRightElements;

              /// <summary>
              /// Unlike the three coordinate caches above, the text cache holds BoxCoordinate
              /// items, the same type as a mark label's position.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BoxCoordinate> _textElements;

              /// <summary>
              /// The class, delta-type, mark-position, pullback, text-pinx and text-piny caches all
              /// hold attributes as strings.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _classAttributes;

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _deltaTypeAttributes;

              /// <summary>
              /// The id cache holds non-nullable Int32 values, while the pane specification id and
              /// both text width caches hold Nullable&lt;Int32&gt;.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<Int32> _idAttributes;

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _markPositionAttributes;

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<Int32>> _paneSpecificationIdAttributes;

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _pullbackAttributes;

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _textPinxAttributes;

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _textPinyAttributes;

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<Int32>> _textWidthAttributes;

              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<Int32>> _textWidthDeltaAttributes;

              /// <summary>
              /// Static child-name map shared by all annotations.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private static global::System.Collections.Generic.Dictionary<XName, global::System.Type> localElementDictionary = new global::System.Collections.Generic.Dictionary<XName, global::System.Type>();

              /// <summary>
              /// Static content model shared by all annotations.
              /// </summary>
              [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
              private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

			  /// <summary>
			  /// Casts a raw XElement to AnnotationLocalType through the shared type manager.
			  /// </summary>
			  public static explicit operator AnnotationLocalType(XElement xe)
			  {
				  return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AnnotationLocalType>(xe, LinqToXsdTypeManager.Instance);
			  }
            }
          }
        }
      }
    }
  }
}
