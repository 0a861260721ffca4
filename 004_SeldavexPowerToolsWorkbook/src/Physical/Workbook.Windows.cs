/*
 * Maps workbook XML elements onto typed objects, so callers read and change attributes and child
 * elements through properties instead of raw XElement calls. Each typed class wraps one element.
 * Its properties hand out lists bound to that element, created the first time they are read. A
 * property setter does one of three things: clears and drops the list, builds a new list from the
 * given values, or replaces the items of the existing list. Each class also holds static metadata:
 * its element name, and for the window classes a dictionary from child element names to typed
 * classes and a content model. This metadata is exposed through IXMetaData together with the
 * shared LinqToXsdTypeManager instance. WindowsLocalType holds window children and display
 * attributes, and WindowLocalType fixes which child elements a window may hold and in which
 * position.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    /// There are no comments for anonymous complexType.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{GetXNode()}")]
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, System.IDisposable, Seldavex.PowerTools.Workbook.Physical.IStyleLocalTypeContainer<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>, Seldavex.PowerTools.Workbook.ISeldavexFileRootElement {
        /// <summary>
        /// There are no comments for anonymous complexType.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Xml.Schema.Linq.CodeGenerator", "15.10.0.0")]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{GetXNode()}")]
        public partial class WorksheetsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Xml.Schema.Linq.CodeGenerator", "15.10.0.0")]
            [global::System.Diagnostics.DebuggerDisplayAttribute("{GetXNode()}")]
            public partial class WorksheetLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Xml.Schema.Linq.CodeGenerator", "15.10.0.0")]
                [global::System.Diagnostics.DebuggerDisplayAttribute("{GetXNode()}")]
                public partial class TableLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, Seldavex.PowerTools.Workbook.Physical.IStyleLocalTypeContainer<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle> {
                    /// <summary>
                    /// There are no comments for anonymous complexType.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Xml.Schema.Linq.CodeGenerator", "15.10.0.0")]
                    [global::System.Diagnostics.DebuggerDisplayAttribute("{GetXNode()}")]
                    public partial class ForecastSpecificationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        /// <summary>
                        /// Exposes the range-periods attribute of this element as a typed list of
                        /// strings. The getter creates the list on first use, so it never returns
                        /// null, even right after the property was set to null; a later read simply
                        /// starts a fresh, empty list.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> RangePeriods {
                            get {
                                // The list is created with this element as its owner, the
                                // unqualified name range-periods and the schema type code String.
                                // The result is cached in the field, so every later read returns
                                // the same list object until the setter replaces or drops it.
                                if ((this._rangePeriodsAttributes == null)) {
                                    this._rangePeriodsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("range-periods", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                return this._rangePeriodsAttributes;
                            }
                            // The setter has three outcomes. A null value clears and forgets the
                            // list. A value given while no list exists builds a new list. A value
                            // given while a list exists replaces that list's items in place.
                            set {
                                // Clearing before nulling the field matters: a caller still
                                // holding the old list sees it empty rather than showing stale
                                // items. If the getter was never read, the field is still null and
                                // assigning null does nothing.
                                if ((value == null)) {
                                    if ((this._rangePeriodsAttributes != null)) {
                                        this._rangePeriodsAttributes.Clear();
                                        this._rangePeriodsAttributes = null;
                                    }
                                }
                                else {
                                    // No list exists yet, so Initialize builds one already filled
                                    // with the given values and bound to this element under the
                                    // same name and type code the getter uses.
                                    if ((this._rangePeriodsAttributes == null)) {
                                        this._rangePeriodsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("range-periods", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        // SetList swaps the items of the existing list for the
                                        // given ones. The field keeps the same list object, so a
                                        // reference obtained earlier from the getter shows the new
                                        // items too.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._rangePeriodsAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Exposes range-size as a list of int? values with the schema type code
                        /// Int. Reading, clearing and replacing follow the same three cases as
                        /// RangePeriods; only the element type and the attribute name differ.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> RangeSize {
                            get {
                                if ((this._rangeSizeAttributes == null)) {
                                    // The type code Int pairs with the int? element type. Keep the
                                    // two consistent if the attribute's type changes, since the
                                    // getter, Initialize and SetList each state the type
                                    // separately.
                                    this._rangeSizeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("range-size", ""))), global::System.Xml.Schema.XmlTypeCode.Int);
                                }
                                return this._rangeSizeAttributes;
                            }
                            set {
                                // Null drops the list after clearing it, exactly as in
                                // RangePeriods. A following read of RangeSize builds a new empty
                                // list bound to range-size.
                                if ((value == null)) {
                                    if ((this._rangeSizeAttributes != null)) {
                                        this._rangeSizeAttributes.Clear();
                                        this._rangeSizeAttributes = null;
                                    }
                                }
                                else {
                                    if ((this._rangeSizeAttributes == null)) {
                                        this._rangeSizeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("range-size", ""))), global::System.Xml.Schema.XmlTypeCode.Int);
                                    }
                                    else {
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int?>>(this._rangeSizeAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Exposes range-type as a list of strings with the type code String. It
                        /// follows the same lazy creation and the same three-way setter as the
                        /// properties above.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> RangeType {
                            get {
                                if ((this._rangeTypeAttributes == null)) {
                                    this._rangeTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("range-type", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                return this._rangeTypeAttributes;
                            }
                            set {
                                // Null clears any existing list and forgets it; with no list yet,
                                // nothing changes.
                                if ((value == null)) {
                                    if ((this._rangeTypeAttributes != null)) {
                                        this._rangeTypeAttributes.Clear();
                                        this._rangeTypeAttributes = null;
                                    }
                                }
                                else {
                                    if ((this._rangeTypeAttributes == null)) {
                                        this._rangeTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("range-type", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._rangeTypeAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Exposes season-type as a list of strings with the type code String,
                        /// using the same lazy getter and three-way setter as the other attribute
                        /// properties of this type.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> SeasonType {
                            get {
                                if ((this._seasonTypeAttributes == null)) {
                                    this._seasonTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("season-type", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                return this._seasonTypeAttributes;
                            }
                            set {
                                // Clear runs before the field is set to null, so earlier holders
                                // of the list see it emptied.
                                if ((value == null)) {
                                    if ((this._seasonTypeAttributes != null)) {
                                        this._seasonTypeAttributes.Clear();
                                        this._seasonTypeAttributes = null;
                                    }
                                }
                                else {
                                    if ((this._seasonTypeAttributes == null)) {
                                        this._seasonTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("season-type", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._seasonTypeAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Exposes show-prediction-bands as a list of non-nullable bool with the
                        /// type code Boolean. The window flags further down use bool? instead, so
                        /// the element types here are not uniform.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> ShowPredictionBands {
                            get {
                                if ((this._showPredictionBandsAttributes == null)) {
                                    this._showPredictionBandsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("show-prediction-bands", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return this._showPredictionBandsAttributes;
                            }
                            set {
                                // Null empties and drops the list. A non-null value either builds
                                // a new list or overwrites the items of the current one.
                                if ((value == null)) {
                                    if ((this._showPredictionBandsAttributes != null)) {
                                        this._showPredictionBandsAttributes.Clear();
                                        this._showPredictionBandsAttributes = null;
                                    }
                                }
                                else {
                                    if ((this._showPredictionBandsAttributes == null)) {
                                        this._showPredictionBandsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("show-prediction-bands", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else {
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<bool>>(this._showPredictionBandsAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Exposes trend-type as a list of strings with the type code String,
                        /// following the same pattern as the other attributes of this type.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> TrendType {
                            get {
                                if ((this._trendTypeAttributes == null)) {
                                    this._trendTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("trend-type", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                return this._trendTypeAttributes;
                            }
                            set {
                                // A null assignment clears and forgets the list; the next read
                                // creates a new empty one.
                                if ((value == null)) {
                                    if ((this._trendTypeAttributes != null)) {
                                        this._trendTypeAttributes.Clear();
                                        this._trendTypeAttributes = null;
                                    }
                                }
                                else {
                                    if ((this._trendTypeAttributes == null)) {
                                        this._trendTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("trend-type", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._trendTypeAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Names the element this type binds to, forecast-specification, with an
                        /// empty namespace. The XML element must therefore carry the bare,
                        /// unqualified name.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                            get {
                                return ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("forecast-specification", "")));
                            }
                        }
                        
                        /// <summary>
                        /// Reports that this type stems from an element declaration, as opposed to
                        /// a named schema type.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                            get {
                                return global::Xml.Schema.Linq.SchemaOrigin.Element;
                            }
                        }
                        
                        /// <summary>
                        /// Every typed class here returns the same LinqToXsdTypeManager.Instance,
                        /// so they all share one mapping between element names and typed classes.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                            get {
                                return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        /// Deep copies go through CloneXTypedElement with the full nested type as
                        /// the generic argument, so the copy is again a
                        /// ForecastSpecificationLocalType and not just the base XTypedElement.
                        /// </summary>
                        public override global::Xml.Schema.Linq.XTypedElement Clone() {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.ForecastSpecificationLocalType>(this);
                        }
                        
                        /// <summary>
                        /// This type returns the library's default entity rather than a static
                        /// model built in a static constructor, as the two window classes below do.
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for anonymous complexType.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Xml.Schema.Linq.CodeGenerator", "15.10.0.0")]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{GetXNode()}")]
        public partial class WindowsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            /// <summary>
            /// Backing list for the window children. The Window property creates it lazily and the
            /// setter may clear or replace it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType> _windowElements;
            
            /// <summary>
            /// Backing list for the film-mode attribute, typed as bool? and created on first read
            /// of FilmMode.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _filmModeAttributes;
            
            /// <summary>
            /// Backing list for the pres-mode attribute, typed as bool? and created on first read
            /// of PresMode.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _presModeAttributes;
            
            /// <summary>
            /// Backing list for saved-dpi-scale-factor, typed as decimal? and paired with the
            /// schema type code Decimal in SavedDpiScaleFactor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal?> _savedDpiScaleFactorAttributes;
            
            /// <summary>
            /// Backing list for show-side-pane, typed as bool? and created on first read of
            /// ShowSidePane.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showSidePaneAttributes;
            
            /// <summary>
            /// Backing list for source-height, typed as int? and paired with the schema type code
            /// Int in SourceHeight.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> _sourceHeightAttributes;
            
            /// <summary>
            /// Static, so one dictionary is shared by all WindowsLocalType instances. It is filled
            /// once in the static constructor and maps the child name window to WindowLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Static content model shared by all instances, built once in the static constructor
            /// and returned by GetContentModel.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts the XElement to XTypedElement
            /// </summary>
            public static explicit operator Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType(global::System.Xml.Linq.XElement xe) {
                // Lets callers write (WindowsLocalType)someXElement. The conversion goes through
                // ToXTypedElement with the shared type manager instead of a constructor, which is
                // the library's route for wrapping an existing element.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// The order of steps matters. The dictionary must exist before BuildElementDictionary
            /// calls Add on it, or that call would hit a null field and the type could not be
            /// initialized.
            /// </summary>
            static WindowsLocalType() {
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // Describes the allowed children as an unordered sequence with exactly one item,
                // window. Its flag is true, while every item in WindowLocalType passes false.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("window", ""))), true)});
            }
            
            /// <summary>
            /// Each new instance registers window at position 0. This is the only child name this
            /// type registers, matching the single item in the content model.
            /// </summary>
            public WindowsLocalType() {
                this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("window", ""))), 0);
            }
            
            /// <summary>
            /// Exposes the window children as a list of WindowLocalType. Like the attribute lists,
            /// it is built on first read and cached, so the getter never returns null.
            /// </summary>
            public global::System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType> Window {
                get {
                    if ((this._windowElements == null)) {
                        // Unlike the attribute lists, an element list also receives the shared
                        // type manager together with the child name window and this element as
                        // owner.
                        this._windowElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("window", ""))));
                    }
                    return this._windowElements;
                }
                set {
                    // Null clears the existing window list before dropping it, so any caller still
                    // holding it sees no windows; with no list yet, nothing happens.
                    if ((value == null)) {
                        if ((this._windowElements != null)) {
                            this._windowElements.Clear();
                            this._windowElements = null;
                        }
                    }
                    else {
                        if ((this._windowElements == null)) {
                            // No list yet, so Initialize builds one filled with the given windows,
                            // bound to this element and the type manager.
                            this._windowElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("window", ""))));
                        }
                        else {
                            // The list already exists, so SetList replaces its items and the field
                            // keeps pointing at the same list object.
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType>(this._windowElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes film-mode as a list of bool? with the type code Boolean. Reading creates it
            /// lazily, and assigning null, a first value or a later value follows the same three
            /// cases as Window.
            /// </summary>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> FilmMode {
                get {
                    if ((this._filmModeAttributes == null)) {
                        this._filmModeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("film-mode", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return this._filmModeAttributes;
                }
                set {
                    // Empties the list before forgetting it, so references already handed out see
                    // no items.
                    if ((value == null)) {
                        if ((this._filmModeAttributes != null)) {
                            this._filmModeAttributes.Clear();
                            this._filmModeAttributes = null;
                        }
                    }
                    else {
                        if ((this._filmModeAttributes == null)) {
                            this._filmModeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("film-mode", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._filmModeAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes pres-mode as a list of bool? with the type code Boolean, using the same lazy
            /// getter and three-way setter.
            /// </summary>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> PresMode {
                get {
                    if ((this._presModeAttributes == null)) {
                        this._presModeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("pres-mode", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return this._presModeAttributes;
                }
                set {
                    // A null value clears and drops the list, and the next read starts a new empty
                    // one.
                    if ((value == null)) {
                        if ((this._presModeAttributes != null)) {
                            this._presModeAttributes.Clear();
                            this._presModeAttributes = null;
                        }
                    }
                    else {
                        if ((this._presModeAttributes == null)) {
                            this._presModeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("pres-mode", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._presModeAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes saved-dpi-scale-factor as a list of decimal? with the type code Decimal. It
            /// is the only decimal attribute in this file.
            /// </summary>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal?> SavedDpiScaleFactor {
                get {
                    if ((this._savedDpiScaleFactorAttributes == null)) {
                        this._savedDpiScaleFactorAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal?>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("saved-dpi-scale-factor", ""))), global::System.Xml.Schema.XmlTypeCode.Decimal);
                    }
                    return this._savedDpiScaleFactorAttributes;
                }
                set {
                    // Null empties and drops the list. Otherwise the setter either builds a list
                    // from the given values or overwrites the current items.
                    if ((value == null)) {
                        if ((this._savedDpiScaleFactorAttributes != null)) {
                            this._savedDpiScaleFactorAttributes.Clear();
                            this._savedDpiScaleFactorAttributes = null;
                        }
                    }
                    else {
                        if ((this._savedDpiScaleFactorAttributes == null)) {
                            this._savedDpiScaleFactorAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal?>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("saved-dpi-scale-factor", ""))), global::System.Xml.Schema.XmlTypeCode.Decimal);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<decimal?>>(this._savedDpiScaleFactorAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes show-side-pane as a list of bool? with the type code Boolean, following the
            /// same pattern as the other window flags.
            /// </summary>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowSidePane {
                get {
                    if ((this._showSidePaneAttributes == null)) {
                        this._showSidePaneAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("show-side-pane", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return this._showSidePaneAttributes;
                }
                set {
                    // Clearing first keeps earlier holders of the list from showing old values
                    // after the property is set to null.
                    if ((value == null)) {
                        if ((this._showSidePaneAttributes != null)) {
                            this._showSidePaneAttributes.Clear();
                            this._showSidePaneAttributes = null;
                        }
                    }
                    else {
                        if ((this._showSidePaneAttributes == null)) {
                            this._showSidePaneAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("show-side-pane", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._showSidePaneAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes source-height as a list of int? with the type code Int, handled like the
            /// other attribute properties.
            /// </summary>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> SourceHeight {
                get {
                    if ((this._sourceHeightAttributes == null)) {
                        this._sourceHeightAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("source-height", ""))), global::System.Xml.Schema.XmlTypeCode.Int);
                    }
                    return this._sourceHeightAttributes;
                }
                set {
                    // A null value clears and forgets the list; a later read rebuilds an empty one
                    // bound to source-height.
                    if ((value == null)) {
                        if ((this._sourceHeightAttributes != null)) {
                            this._sourceHeightAttributes.Clear();
                            this._sourceHeightAttributes = null;
                        }
                    }
                    else {
                        if ((this._sourceHeightAttributes == null)) {
                            this._sourceHeightAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("source-height", ""))), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int?>>(this._sourceHeightAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns the static dictionary itself, not a copy. Any change made through this
            /// reference affects every WindowsLocalType instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Binds this type to the unqualified element name windows, with an empty namespace.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("windows", "")));
                }
            }
            
            /// <summary>
            /// Marks the type as coming from an element declaration, like the forecast
            /// specification type above.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                }
            }
            
            /// <summary>
            /// Returns the same shared type manager as every other class here.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Copies through CloneXTypedElement with WindowsLocalType as the type argument, so the
            /// clone keeps this exact type.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType>(this);
            }
            
            /// <summary>
            /// Adds the single entry window mapped to WindowLocalType. Dictionary.Add throws on a
            /// duplicate key, so this must run only once; calling it only from the static
            /// constructor ensures that.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("window", ""))), typeof(Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType));
            }
            
            /// <summary>
            /// Returns the content model built once in the static constructor, so every instance
            /// reports the same object.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// There are no comments for anonymous complexType.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Xml.Schema.Linq.CodeGenerator", "15.10.0.0")]
            [global::System.Diagnostics.DebuggerDisplayAttribute("{GetXNode()}")]
            public partial class WindowLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                /// <summary>
                /// Backing list for cards children, typed as the nested CardsLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType.CardsLocalType> _cardsElements;
                
                /// <summary>
                /// Backing list for viewpoint children. Unlike its neighbours, these use
                /// VisualDocViewpoint rather than a type nested in WindowLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.VisualDocViewpoint> _viewpointElements;
                
                /// <summary>
                /// Backing list for viewpoints children, typed as the nested ViewpointsLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType.ViewpointsLocalType> _viewpointsElements;
                
                /// <summary>
                /// Backing list for active children, typed as the nested ActiveLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType.ActiveLocalType> _activeElements;
                
                /// <summary>
                /// Backing list for device-preview children, typed as the nested
                /// DevicePreviewLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType.DevicePreviewLocalType> _devicePreviewElements;
                
                /// <summary>
                /// Backing list for grid children, typed as the nested GridLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType.GridLocalType> _gridElements;
                
                /// <summary>
                /// Backing list for simple-id children, typed as SimpleIdentifierGSimpleId.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.SimpleIdentifierGSimpleId> _simpleIdElements;
                
                /// <summary>
                /// Backing list for the class attribute, typed as string.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _classAttributes;
                
                /// <summary>
                /// Backing list for the hidden attribute, typed as bool?.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _hiddenAttributes;
                
                /// <summary>
                /// Backing list for the maximized attribute, typed as bool?.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _maximizedAttributes;
                
                /// <summary>
                /// Backing list for the name attribute, typed as string.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// Backing list for the tab-color attribute, typed as string.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _tabColorAttributes;
                
                /// <summary>
                /// Static fields belong to the class that declares them, so this dictionary is
                /// separate from WindowsLocalType's. It is shared by all WindowLocalType instances.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                
                /// <summary>
                /// This class's own static content model, independent of the one in
                /// WindowsLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Casts the XElement to XTypedElement
                /// </summary>
                public static explicit operator Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType(global::System.Xml.Linq.XElement xe) {
                    // Lets callers write (WindowLocalType)someXElement. The conversion goes
                    // through ToXTypedElement with the shared type manager, the same way as for
                    // WindowsLocalType.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// As in WindowsLocalType, the dictionary is created before BuildElementDictionary
                /// runs, so its Add calls have a target; reversing the two steps would fail during
                /// type initialization.
                /// </summary>
                static WindowLocalType() {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    // Lists seven child names in an unordered sequence, each with the flag false:
                    // cards, viewpoint, viewpoints, active, device-preview, grid and simple-id.
                    contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("cards", ""))), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("viewpoint", ""))), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("viewpoints", ""))), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("active", ""))), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("device-preview", ""))), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("grid", ""))), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("simple-id", ""))), false)});
                }
                
                /// <summary>
                /// Registers the seven child names with positions 0 through 6, in the same order as
                /// the items of the static content model.
                /// </summary>
                public WindowLocalType() {
                    // Worked example: cards gets position 0 and simple-id gets position 6. If a
                    // child is added to the list, or its position changes, both this list and the
                    // content model need the same edit to stay aligned.
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("cards", ""))), 0);
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("viewpoint", ""))), 1);
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("viewpoints", ""))), 2);
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("active", ""))), 3);
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("device-preview", ""))), 4);
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("grid", ""))), 5);
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("simple-id", ""))), 6);
                }
            }
        }
    }
}
