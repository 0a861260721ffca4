/*
 * Maps the XML elements perspectives, perspective and perspective-dimension, nested in that order,
 * and a separate shelf-sorts element onto typed LINQ to XSD wrapper classes. Each class builds,
 * once in its static constructor, a static map from child element name to wrapper type and a
 * static content model. It hands both to the LinqToXsdTypeManager through explicit IXMetaData
 * members so that child XElements can be turned into typed objects. Child elements and attributes
 * are reached through list fields that start null, are created on first read, and are cleared,
 * created or refilled by the property setters. Warning 1591 is disabled because public members
 * here have no XML doc comments.
 */
#pragma warning disable 1591
namespace Seldavex.PowerTools.Workbook.Physical
{


	/// <summary>
	/// There are no comments for Perspectives in the schema.
	/// </summary>
	public class Perspectives: global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
	{
		/// <summary>
		/// Cached list over this element's perspective children; it stays null until the
		/// Perspective getter first runs, and setting Perspective to null returns it to null.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Perspectives.PerspectiveLocalType> _perspectiveElements;
		
		/// <summary>
		/// Shared by every instance and filled once by the static constructor; it tells the type
		/// manager which wrapper type to build for each child element name.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
		
		/// <summary>
		/// Shared content model describing the allowed children; GetContentModel returns it to the
		/// library instead of building a new one per call.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
		
		/// <summary>
		/// The dictionary must be assigned before BuildElementDictionary runs, because that method
		/// calls Add on the static field; the other order would throw a NullReferenceException
		/// during type initialization.
		/// </summary>
		static Perspectives()
		{
			localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
			BuildElementDictionary();
			contentModel = new UnorderedSequenceContentModelEntity(
												new UnorderedSequenceItemContentModelEntity[]{
												new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("perspective", ""), true)});
		}
		
		/// <summary>
		/// Records perspective at child order position 0 for this instance; it is the only
		/// registered child name, so it is the only entry in the ordering.
		/// </summary>
		public Perspectives()
		{
			this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("perspective", ""), 0);
		}
		
		/// <summary>
		/// There are no comments for Perspective in the schema.
		/// </summary>
		public System.Collections.Generic.IList<Perspectives.PerspectiveLocalType> Perspective
		{
			// Builds the list on first access, bound to this element and the child name
			// perspective, and then keeps returning the same cached instance.
			get
			{
				if ((this._perspectiveElements == null))
				{
					this._perspectiveElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Perspectives.PerspectiveLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("perspective", ""));
				}
				return this._perspectiveElements;
			}
			// Null empties and drops the cache. Otherwise the first assignment builds a list
			// through Initialize from the given items, and later assignments refill the existing
			// list through SetList, so the field keeps the same object.
			set
			{
				if ((value == null))
				{
					if ((this._perspectiveElements != null))
					{
						// Clear runs before the field is nulled so that the list's contents are
						// emptied; nulling alone would only forget the cached wrapper.
						this._perspectiveElements.Clear();
						this._perspectiveElements = null;
					}
				}
				else
				{
					if ((this._perspectiveElements == null))
					{
						// Initialize takes the new items together with the owner, type manager and
						// child name, so the list it returns is bound exactly as the getter's list
						// would be.
						this._perspectiveElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Perspectives.PerspectiveLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("perspective", ""));
					}
					else
					{
						// The existing list object is reused here, so a caller holding a reference
						// from an earlier get sees the new contents.
						global::Xml.Schema.Linq.XTypedServices.SetList<Perspectives.PerspectiveLocalType>(this._perspectiveElements, value);
					}
				}
			}
		}
		
		/// <summary>
		/// Implemented explicitly, so it is reachable only through an IXMetaData reference and not
		/// through the public surface of Perspectives.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
		{
			get
			{
				return localElementDictionary;
			}
		}
		
		/// <summary>
		/// Element name perspectives in no namespace; the empty string passed to XName.Get means
		/// the name carries no namespace.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
		{
			get
			{
				return System.Xml.Linq.XName.Get("perspectives", "");
			}
		}
		
		/// <summary>
		/// Reports the type as coming from a schema fragment rather than a full schema.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
		{
			get
			{
				return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
			}
		}
		
		/// <summary>
		/// Every class here returns the same LinqToXsdTypeManager.Instance, so they all resolve
		/// types through one shared manager.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
		{
			get
			{
				return LinqToXsdTypeManager.Instance;
			}
		}
		
		/// <summary>
		/// Deep copy is delegated to XTypedServices, typed as Perspectives so that the clone keeps
		/// this wrapper type.
		/// </summary>
		public override global::Xml.Schema.Linq.XTypedElement Clone()
		{
			return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Perspectives>(this);
		}
		
		/// <summary>
		/// Dictionary.Add throws ArgumentException on a duplicate key. This therefore relies on the
		/// static constructor calling it only once, and each child name must appear here only once.
		/// </summary>
		private static void BuildElementDictionary()
		{
			localElementDictionary.Add(System.Xml.Linq.XName.Get("perspective", ""), typeof(Perspectives.PerspectiveLocalType));
		}
		
		/// <summary>
		/// Explicit cast from an XElement into this wrapper through XTypedServices and the shared
		/// type manager, e.g. (Perspectives)someXElement.
		/// </summary>
		public static explicit operator Perspectives(System.Xml.Linq.XElement xe)
		{
			return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Perspectives>(xe, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Hands back the static content model built in the static constructor, shared by all
		/// instances.
		/// </summary>
		global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
		{
			return contentModel;
		}
		
		/// <summary>
		/// Wrapper for one perspective element: its perspective-dimension children plus name and
		/// perspective-type attributes, each exposed through the same lazy list pattern as the
		/// outer class.
		/// </summary>
		public class PerspectiveLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
		{
			/// <summary>
			/// Cached list over perspective-dimension children; null until first read or after the
			/// setter receives null.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Perspectives.PerspectiveLocalType.PerspectiveDimensionLocalType> _perspectiveDimensionElements;
			
			/// <summary>
			/// Cached attribute list for name, typed as string; created on first read of Name.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
			
			/// <summary>
			/// Cached attribute list for perspective-type, kept apart from the name cache so that
			/// each attribute has its own lifecycle.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _perspectiveTypeAttributes;
			
			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
			
			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
			
			/// <summary>
			/// Same order rule as the outer class: the dictionary is created first so that
			/// BuildElementDictionary can add to it, then the one-item content model for
			/// perspective-dimension is built.
			/// </summary>
			static PerspectiveLocalType()
			{
				localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
				BuildElementDictionary();
				contentModel = new UnorderedSequenceContentModelEntity(
													new UnorderedSequenceItemContentModelEntity[]{
													new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("perspective-dimension", ""), true)});
			}
			
			/// <summary>
			/// Registers perspective-dimension at order position 0, the only child name this
			/// element tracks.
			/// </summary>
			public PerspectiveLocalType()
			{
				this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("perspective-dimension", ""), 0);
			}
			
			/// <summary>
			/// There are no comments for PerspectiveDimension in the schema.
			/// </summary>
			public System.Collections.Generic.IList<Perspectives.PerspectiveLocalType.PerspectiveDimensionLocalType> PerspectiveDimension
			{
				// Lazily builds the list bound to this perspective and the child name
				// perspective-dimension, then returns the cached instance on later reads.
				get
				{
					if ((this._perspectiveDimensionElements == null))
					{
						this._perspectiveDimensionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Perspectives.PerspectiveLocalType.PerspectiveDimensionLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("perspective-dimension", ""));
					}
					return this._perspectiveDimensionElements;
				}
				// Same three-way setter as Perspective: null clears and drops the list, the first
				// non-null value goes through Initialize, and later values refill the existing
				// list through SetList.
				set
				{
					if ((value == null))
					{
						if ((this._perspectiveDimensionElements != null))
						{
							// Contents are cleared before the cache is released, so the next
							// getter call builds a new list object.
							this._perspectiveDimensionElements.Clear();
							this._perspectiveDimensionElements = null;
						}
					}
					else
					{
						if ((this._perspectiveDimensionElements == null))
						{
							this._perspectiveDimensionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Perspectives.PerspectiveLocalType.PerspectiveDimensionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("perspective-dimension", ""));
						}
						else
						{
							global::Xml.Schema.Linq.XTypedServices.SetList<Perspectives.PerspectiveLocalType.PerspectiveDimensionLocalType>(this._perspectiveDimensionElements, value);
						}
					}
				}
			}
			
			/// <summary>
			/// There are no comments for Name in the schema.
			/// </summary>
			public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
			{
				// Attribute list for name created with XmlTypeCode.String, so values pass through
				// the string schema type; note this returns the concrete list type, not IList.
				get
				{
					if ((this._nameAttributes == null))
					{
						this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
					}
					return this._nameAttributes;
				}
				// Null clears and forgets the attribute list; a non-null value either initializes
				// the cache from it or replaces the current entries.
				set
				{
					if ((value == null))
					{
						if ((this._nameAttributes != null))
						{
							this._nameAttributes.Clear();
							this._nameAttributes = null;
						}
					}
					else
					{
						if ((this._nameAttributes == null))
						{
							this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
						}
						else
						{
							// SetList is instantiated with the single-attribute item type, because
							// the attribute list holds attribute objects rather than plain
							// strings.
							global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
						}
					}
				}
			}
			
			/// <summary>
			/// There are no comments for PerspectiveType in the schema.
			/// </summary>
			public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> PerspectiveType
			{
				// Same lazy pattern as Name, under the attribute name perspective-type with string
				// typing.
				get
				{
					if ((this._perspectiveTypeAttributes == null))
					{
						this._perspectiveTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("perspective-type", ""), System.Xml.Schema.XmlTypeCode.String);
					}
					return this._perspectiveTypeAttributes;
				}
				// Same null, first-value and later-value branches as the Name setter, applied to
				// the perspective-type cache.
				set
				{
					if ((value == null))
					{
						if ((this._perspectiveTypeAttributes != null))
						{
							this._perspectiveTypeAttributes.Clear();
							// Dropping the cache after Clear means a later get builds a fresh list
							// for perspective-type.
							this._perspectiveTypeAttributes = null;
						}
					}
					else
					{
						if ((this._perspectiveTypeAttributes == null))
						{
							this._perspectiveTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("perspective-type", ""), System.Xml.Schema.XmlTypeCode.String);
						}
						else
						{
							global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._perspectiveTypeAttributes, value);
						}
					}
				}
			}
			
			/// <summary>
			/// Explicit IXMetaData member exposing this nested type's own static dictionary,
			/// separate from the outer class's dictionary.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
			{
				get
				{
					return localElementDictionary;
				}
			}
			
			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
			{
				get
				{
					// Element name perspective in no namespace, matching the child name the outer
					// class registers and maps to this type.
					return System.Xml.Linq.XName.Get("perspective", "");
				}
			}
			
			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
			{
				get
				{
					// Also reported as a fragment type, the same as every class here.
					return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
				}
			}
			
			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
			{
				get
				{
					return LinqToXsdTypeManager.Instance;
				}
			}
			
			/// <summary>
			/// Typed clone, so a copy of a perspective stays a PerspectiveLocalType.
			/// </summary>
			public override global::Xml.Schema.Linq.XTypedElement Clone()
			{
				return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<PerspectiveLocalType>(this);
			}
			
			/// <summary>
			/// Maps perspective-dimension to the nested wrapper type; it runs once from the static
			/// constructor, so the Add does not collide.
			/// </summary>
			private static void BuildElementDictionary()
			{
				localElementDictionary.Add(System.Xml.Linq.XName.Get("perspective-dimension", ""), typeof(Perspectives.PerspectiveLocalType.PerspectiveDimensionLocalType));
			}
			
			/// <summary>
			/// Explicit cast from an XElement to a perspective wrapper through the shared type
			/// manager.
			/// </summary>
			public static explicit operator PerspectiveLocalType(System.Xml.Linq.XElement xe)
			{
				return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<PerspectiveLocalType>(xe, LinqToXsdTypeManager.Instance);
			}
			
			global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
			{
				// Returns the shared content model whose only item is perspective-dimension.
				return contentModel;
			}
			
			/// <summary>
			/// There are no comments for Perspectives.PerspectiveLocalType.PerspectiveDimensionLocalType in the schema.
			/// </summary>
			public class PerspectiveDimensionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
			{
				/// <summary>
				/// Cached list over tuple children, typed with the Tuple class in scope; null until
				/// first read or after Tuple is set to null.
				/// </summary>
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple> _tupleElements;
				
				/// <summary>
				/// Cached string attribute list for this dimension's name, independent of the
				/// enclosing perspective's name list.
				/// </summary>
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
				
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
				
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
				
				/// <summary>
				/// Dictionary before BuildElementDictionary, as in the enclosing types; unlike the
				/// other content models, the tuple item is built with false instead of true.
				/// </summary>
				static PerspectiveDimensionLocalType()
				{
					localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
					BuildElementDictionary();
					contentModel = new UnorderedSequenceContentModelEntity(
														new UnorderedSequenceItemContentModelEntity[]{
														new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("tuple", ""), false)});
				}
				
				/// <summary>
				/// Registers tuple at order position 0, the only child name this element tracks.
				/// </summary>
				public PerspectiveDimensionLocalType()
				{
					this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("tuple", ""), 0);
				}
				
				/// <summary>
				/// There are no comments for Tuple in the schema.
				/// </summary>
				public System.Collections.Generic.IList<Tuple> Tuple
				{
					// Lazily builds the tuple list bound to this dimension element and reuses it
					// on later reads.
					get
					{
						if ((this._tupleElements == null))
						{
							this._tupleElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("tuple", ""));
						}
						return this._tupleElements;
					}
					// Null clears and releases the tuple list; otherwise it initializes the list
					// on the first assignment or refills the existing one through SetList.
					set
					{
						if ((value == null))
						{
							if ((this._tupleElements != null))
							{
								this._tupleElements.Clear();
								// The field becomes null only after the list is emptied, so the
								// next read starts from a new list object.
								this._tupleElements = null;
							}
						}
						else
						{
							if ((this._tupleElements == null))
							{
								this._tupleElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("tuple", ""));
							}
							else
							{
								global::Xml.Schema.Linq.XTypedServices.SetList<Tuple>(this._tupleElements, value);
							}
						}
					}
				}
				
				/// <summary>
				/// There are no comments for Name in the schema.
				/// </summary>
				public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
				{
					// String-typed attribute list for name on perspective-dimension, created on
					// first read.
					get
					{
						if ((this._nameAttributes == null))
						{
							this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
						}
						return this._nameAttributes;
					}
					// Same null, initialize and refill branches as the other attribute setters,
					// applied to this dimension's name.
					set
					{
						if ((value == null))
						{
							if ((this._nameAttributes != null))
							{
								this._nameAttributes.Clear();
								this._nameAttributes = null;
							}
						}
						else
						{
							if ((this._nameAttributes == null))
							{
								this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
							}
							else
							{
								global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
							}
						}
					}
				}
				
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
				{
					get
					{
						return localElementDictionary;
					}
				}
				
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
				{
					get
					{
						// Element name perspective-dimension in no namespace, matching the key the
						// enclosing perspective type registers.
						return System.Xml.Linq.XName.Get("perspective-dimension", "");
					}
				}
				
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
				{
					get
					{
						return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
					}
				}
				
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
				{
					get
					{
						return LinqToXsdTypeManager.Instance;
					}
				}
				
				/// <summary>
				/// Typed clone that keeps the copy as a PerspectiveDimensionLocalType.
				/// </summary>
				public override global::Xml.Schema.Linq.XTypedElement Clone()
				{
					return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<PerspectiveDimensionLocalType>(this);
				}
				
				/// <summary>
				/// Single entry mapping tuple to Tuple; a second call would throw on the duplicate
				/// key, which the once-only static constructor prevents.
				/// </summary>
				private static void BuildElementDictionary()
				{
					localElementDictionary.Add(System.Xml.Linq.XName.Get("tuple", ""), typeof(Tuple));
				}
				
				/// <summary>
				/// Explicit cast from an XElement to a dimension wrapper through the shared type
				/// manager.
				/// </summary>
				public static explicit operator PerspectiveDimensionLocalType(System.Xml.Linq.XElement xe)
				{
					return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<PerspectiveDimensionLocalType>(xe, LinqToXsdTypeManager.Instance);
				}
				
				global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
				{
					return contentModel;
				}
			}
		}
	}
	/// <summary>
	/// There are no comments for ShelfSortListGShelfSorts in the schema.
	/// </summary>
	public class ShelfSortListGShelfSorts: global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
	{
		/// <summary>
		/// Cached list over shelf-sort-v2 children, each wrapped as ShelfSortInfoShelfSortCT; null
		/// until first read or after the setter receives null.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT> _shelfSortV2Elements;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
		
		/// <summary>
		/// Creates the dictionary before filling it, then builds an unordered content model whose
		/// one item is shelf-sort-v2, passed true like the perspective models.
		/// </summary>
		static ShelfSortListGShelfSorts()
		{
			localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
			BuildElementDictionary();
			contentModel = new UnorderedSequenceContentModelEntity(
												new UnorderedSequenceItemContentModelEntity[]{
												new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("shelf-sort-v2", ""), true)});
		}
		
		/// <summary>
		/// Registers shelf-sort-v2 at order position 0, the only tracked child name.
		/// </summary>
		public ShelfSortListGShelfSorts()
		{
			this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("shelf-sort-v2", ""), 0);
		}
		
		/// <summary>
		/// There are no comments for ShelfSortV2 in the schema.
		/// </summary>
		public System.Collections.Generic.IList<ShelfSortInfoShelfSortCT> ShelfSortV2
		{
			// Builds the list bound to this element and shelf-sort-v2 on first read and returns
			// the cached instance afterwards.
			get
			{
				if ((this._shelfSortV2Elements == null))
				{
					this._shelfSortV2Elements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("shelf-sort-v2", ""));
				}
				return this._shelfSortV2Elements;
			}
			// Null clears and releases the list; the first non-null value goes through Initialize,
			// and later values refill the existing list through SetList.
			set
			{
				if ((value == null))
				{
					if ((this._shelfSortV2Elements != null))
					{
						// The list is cleared before the field is dropped, so the next read builds
						// a new empty wrapper rather than reusing the old one.
						this._shelfSortV2Elements.Clear();
						this._shelfSortV2Elements = null;
					}
				}
				else
				{
					if ((this._shelfSortV2Elements == null))
					{
						this._shelfSortV2Elements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("shelf-sort-v2", ""));
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList<ShelfSortInfoShelfSortCT>(this._shelfSortV2Elements, value);
					}
				}
			}
		}
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
		{
			get
			{
				return localElementDictionary;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
		{
			get
			{
				// The element itself is named shelf-sorts while its children are shelf-sort-v2;
				// both names are in no namespace.
				return System.Xml.Linq.XName.Get("shelf-sorts", "");
			}
		}
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
		{
			get
			{
				return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
		{
			get
			{
				return LinqToXsdTypeManager.Instance;
			}
		}
		
		/// <summary>
		/// Typed clone, so a copy stays a ShelfSortListGShelfSorts.
		/// </summary>
		public override global::Xml.Schema.Linq.XTypedElement Clone()
		{
			return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ShelfSortListGShelfSorts>(this);
		}
		
		private static void BuildElementDictionary()
		{
			// Maps shelf-sort-v2 to ShelfSortInfoShelfSortCT. Adding another child name means
			// updating this method, the content model and RegisterChildElementOrder together.
			localElementDictionary.Add(System.Xml.Linq.XName.Get("shelf-sort-v2", ""), typeof(ShelfSortInfoShelfSortCT));
		}
		
		/// <summary>
		/// Explicit cast from an XElement to this wrapper through the shared type manager.
		/// </summary>
		public static explicit operator ShelfSortListGShelfSorts(System.Xml.Linq.XElement xe)
		{
			return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ShelfSortListGShelfSorts>(xe, LinqToXsdTypeManager.Instance);
		}
		
		global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
		{
			return contentModel;
		}
	}
}
#pragma warning restore 1591
