/*
 * Maps attributes of a connection element to typed list wrappers, one property per attribute name.
 * Each property keeps its wrapper in a backing field that starts out null. The getter builds the
 * wrapper on first read and hands back that same instance afterwards. The setter takes one of
 * three paths: null clears and drops the wrapper; a value with no wrapper yet builds one through
 * Initialize; a value with an existing wrapper is copied into it through XTypedServices.SetList,
 * so the cached instance stays in use. Text, integer and boolean attributes each pair their own
 * wrapper type with a matching XmlTypeCode.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
	#pragma warning disable 436
	/// <summary>
	///  A type representing the element named connection within the namespace .
	/// </summary>
	public partial class DataConnection : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
	{		
		/// <summary>
		///  A property representing the attributes named alwaysShowAuthUI within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> AlwaysShowAuthUi
		{
			// The getter creates the wrapper lazily. The first read binds a new list to this
			// element, the attribute name and the string type code, and stores it in the field.
			// Every later read returns that same object. The result is never null here, so callers
			// can read or add to it without a null check.
			get
			{
				if (_alwaysShowAuthUiAttributes == null)
				{
					// The XML name keeps its own spelling, "alwaysShowAuthUI" with an upper-case
					// "UI", which differs from the property name. Renaming the property must leave
					// this string, and its twin in the setter, unchanged, or the property will
					// read and write a different attribute.
					_alwaysShowAuthUiAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("alwaysShowAuthUI", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _alwaysShowAuthUiAttributes;
			}
			// Of the setter's three paths, only the null path can leave the field null. The other
			// two end with a wrapper bound to this element that holds the assigned values.
			set
			{
				if (value == null)
				{
					if (_alwaysShowAuthUiAttributes != null)
					{
						// Clear runs on the old wrapper before the reference is dropped, so
						// clearing still takes effect on this element. Only setting the field to
						// null would leave that step undone.
						_alwaysShowAuthUiAttributes.Clear();
						_alwaysShowAuthUiAttributes = null;
					}
				}
				else
				{
					if (_alwaysShowAuthUiAttributes == null)
					{
						// Initialize receives this element, the incoming list, and the same name
						// and type code the getter uses. The object it returns becomes the cached
						// wrapper for later reads.
						_alwaysShowAuthUiAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("alwaysShowAuthUI", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						// When a wrapper already exists, the assigned values are moved into it
						// rather than replacing it. Any reference a caller got earlier from the
						// getter therefore still points at the live list.
						global::Xml.Schema.Linq.XTypedServices.SetList(_alwaysShowAuthUiAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named authentication within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Authentication
		{
			// The getter follows the same lazy pattern, so reading Authentication after assigning
			// null does not return null. It builds a fresh wrapper on that read.
			get
			{
				if (_authenticationAttributes == null)
				{
					// The attribute name and XmlTypeCode here must match the ones passed to
					// Initialize in the setter. Otherwise a wrapper built by reading and one built
					// by assigning would target different attributes or types.
					_authenticationAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("authentication", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _authenticationAttributes;
			}
			set
			{
				// When null is assigned and the field is already null, neither inner branch runs
				// and the setter does nothing.
				if (value == null)
				{
					if (_authenticationAttributes != null)
					{
						_authenticationAttributes.Clear();
						// After the field is set to null, the next get builds a new, separate
						// wrapper. References taken from the old wrapper are no longer the ones
						// this property returns.
						_authenticationAttributes = null;
					}
				}
				else
				{
					if (_authenticationAttributes == null)
					{
						_authenticationAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("authentication", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						// SetList takes the existing wrapper first and the assigned value second.
						// Swapping the two arguments would copy the wrong way, from the cached
						// list into the caller's list.
						global::Xml.Schema.Linq.XTypedServices.SetList(_authenticationAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named authentication-type within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> AuthenticationType
		{
			// This is the only integer attribute among these properties. Its items are read and
			// written as int? instead of string.
			get
			{
				if (_authenticationTypeAttributes == null)
				{
					// The int? type parameter and XmlTypeCode.Int go together. For example, if the
					// attribute were changed to text, both the type argument and the type code
					// would need to become string and XmlTypeCode.String. The same change is
					// needed in the setter's Initialize call.
					_authenticationTypeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, global::System.Xml.Linq.XName.Get("authentication-type", ""), global::System.Xml.Schema.XmlTypeCode.Int);
				}
				return _authenticationTypeAttributes;
			}
			set
			{
				// Assigning null takes out the whole wrapper. Assigning a list with a null item
				// goes down the non-null path, and what happens to that item is up to the wrapper.
				if (value == null)
				{
					if (_authenticationTypeAttributes != null)
					{
						_authenticationTypeAttributes.Clear();
						_authenticationTypeAttributes = null;
					}
				}
				else
				{
					if (_authenticationTypeAttributes == null)
					{
						// This Initialize call uses the int? wrapper type. It mirrors the getter's
						// constructor, with the assigned values added as the second argument.
						_authenticationTypeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("authentication-type", ""), global::System.Xml.Schema.XmlTypeCode.Int);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_authenticationTypeAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named author-locale within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> AuthorLocale
		{
			// Locale values pass through as plain text; this code does no locale parsing or
			// checks.
			get
			{
				if (_authorLocaleAttributes == null)
				{
					_authorLocaleAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("author-locale", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _authorLocaleAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_authorLocaleAttributes != null)
					{
						_authorLocaleAttributes.Clear();
						_authorLocaleAttributes = null;
					}
				}
				else
				{
					if (_authorLocaleAttributes == null)
					{
						// A new wrapper comes from Initialize only when the field is null.
						// Assigning again later goes through SetList instead, so Initialize runs
						// at most once between two null assignments.
						_authorLocaleAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("author-locale", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_authorLocaleAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named auto-extract within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList AutoExtract
		{
			// Boolean attributes use a separate nullable-boolean list type rather than the generic
			// typed list. They pass "yes" and "no" as two extra text arguments after
			// XmlTypeCode.Boolean.
			get
			{
				if (_autoExtractAttributes == null)
				{
					// The constructor and the setter's Initialize call must receive the same "yes"
					// and "no" pair. If only one were changed, wrappers built by reading and by
					// assigning would be set up differently.
					_autoExtractAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, global::System.Xml.Linq.XName.Get("auto-extract", ""), global::System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
				}
				return _autoExtractAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_autoExtractAttributes != null)
					{
						_autoExtractAttributes.Clear();
						// The boolean wrapper is dropped exactly like the text wrappers. Assigning
						// null removes the wrapper object itself, which differs from setting an
						// item to a null boolean.
						_autoExtractAttributes = null;
					}
				}
				else
				{
					if (_autoExtractAttributes == null)
					{
						// Initialize repeats the name, the Boolean type code and the "yes"/"no"
						// pair from the getter. All four must stay in step with it.
						_autoExtractAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, global::System.Xml.Linq.XName.Get("auto-extract", ""), global::System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_autoExtractAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named bq_schema within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> BqSchema
		{
			// The underscore in the XML name "bq_schema" is dropped in the property name. The
			// string here must keep it.
			get
			{
				if (_bqSchemaAttributes == null)
				{
					_bqSchemaAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("bq_schema", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _bqSchemaAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_bqSchemaAttributes != null)
					{
						_bqSchemaAttributes.Clear();
						_bqSchemaAttributes = null;
					}
				}
				else
				{
					if (_bqSchemaAttributes == null)
					{
						_bqSchemaAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("bq_schema", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						// In-place update keeps the cached wrapper, just as the other properties
						// do.
						global::Xml.Schema.Linq.XTypedServices.SetList(_bqSchemaAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named can-partition within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CanPartition
		{
			// Although this name could suggest a flag, the attribute is typed as string with
			// XmlTypeCode.String, not as the "yes"/"no" boolean list. Reads give text items, not
			// bool? values.
			get
			{
				if (_canPartitionAttributes == null)
				{
					_canPartitionAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("can-partition", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _canPartitionAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_canPartitionAttributes != null)
					{
						_canPartitionAttributes.Clear();
						_canPartitionAttributes = null;
					}
				}
				else
				{
					if (_canPartitionAttributes == null)
					{
						// Whether a value is accepted depends on the string wrapper, not on any
						// boolean handling here.
						_canPartitionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("can-partition", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_canPartitionAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named channel within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Channel
		{
			// The lazy getter means that touching this property once is enough to create and cache
			// its wrapper, even if nothing is ever added to it.
			get
			{
				if (_channelAttributes == null)
				{
					_channelAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("channel", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _channelAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_channelAttributes != null)
					{
						_channelAttributes.Clear();
						// The field is cleared only after Clear returns. If Clear throws, the
						// field keeps the old wrapper.
						_channelAttributes = null;
					}
				}
				else
				{
					if (_channelAttributes == null)
					{
						_channelAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("channel", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_channelAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named character-set within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CharacterSet
		{
			get
			{
				if (_characterSetAttributes == null)
				{
					// The hyphenated XML name "character-set" becomes CharacterSet in C#. Only the
					// string decides which attribute is used.
					_characterSetAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("character-set", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _characterSetAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_characterSetAttributes != null)
					{
						_characterSetAttributes.Clear();
						_characterSetAttributes = null;
					}
				}
				else
				{
					if (_characterSetAttributes == null)
					{
						_characterSetAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("character-set", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_characterSetAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named class within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Class
		{
			// The property Class maps to the XML attribute "class". The capital letter keeps the
			// C# name from clashing with the keyword, while the lower-case string still targets
			// the right attribute.
			get
			{
				if (_classAttributes == null)
				{
					_classAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("class", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _classAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_classAttributes != null)
					{
						_classAttributes.Clear();
						_classAttributes = null;
					}
				}
				else
				{
					if (_classAttributes == null)
					{
						// As elsewhere, Initialize is reached only when no wrapper is cached yet.
						_classAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("class", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_classAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named cleaning within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList Cleaning
		{
			// This is another yes/no boolean attribute, built the same way as AutoExtract, with
			// the same "yes" and "no" arguments.
			get
			{
				if (_cleaningAttributes == null)
				{
					_cleaningAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, global::System.Xml.Linq.XName.Get("cleaning", ""), global::System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
				}
				return _cleaningAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_cleaningAttributes != null)
					{
						_cleaningAttributes.Clear();
						_cleaningAttributes = null;
					}
				}
				else
				{
					if (_cleaningAttributes == null)
					{
						// The Initialize arguments must stay identical to the getter's constructor
						// arguments, including the "yes" and "no" pair.
						_cleaningAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, global::System.Xml.Linq.XName.Get("cleaning", ""), global::System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_cleaningAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named cloudFileExtension within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CloudFileExtension
		{
			get
			{
				if (_cloudFileExtensionAttributes == null)
				{
					// The camel-case XML name "cloudFileExtension" matches the property name apart
					// from the first letter.
					_cloudFileExtensionAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("cloudFileExtension", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _cloudFileExtensionAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_cloudFileExtensionAttributes != null)
					{
						_cloudFileExtensionAttributes.Clear();
						_cloudFileExtensionAttributes = null;
					}
				}
				else
				{
					if (_cloudFileExtensionAttributes == null)
					{
						_cloudFileExtensionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("cloudFileExtension", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						// Reassigning a list keeps the same wrapper object. Code holding the
						// earlier reference sees the new contents.
						global::Xml.Schema.Linq.XTypedServices.SetList(_cloudFileExtensionAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named cloudFileId within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CloudFileId
		{
			get
			{
				if (_cloudFileIdAttributes == null)
				{
					// Each of these attributes has its own field and wrapper, so changing
					// CloudFileId does not touch the wrappers of the neighbouring cloud-file
					// properties.
					_cloudFileIdAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("cloudFileId", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _cloudFileIdAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_cloudFileIdAttributes != null)
					{
						_cloudFileIdAttributes.Clear();
						_cloudFileIdAttributes = null;
					}
				}
				else
				{
					if (_cloudFileIdAttributes == null)
					{
						_cloudFileIdAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("cloudFileId", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_cloudFileIdAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named cloudFileMetadata_-_folder within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CloudFileMetadataFolder
		{
			// The XML name contains the literal sequence "_-_". The property name drops it
			// entirely, so the string cannot be derived from the property name and must be kept
			// exactly.
			get
			{
				if (_cloudFileMetadataFolderAttributes == null)
				{
					// The same "_-_" spelling must appear in the setter's Initialize call on the
					// matching line below.
					_cloudFileMetadataFolderAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("cloudFileMetadata_-_folder", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _cloudFileMetadataFolderAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_cloudFileMetadataFolderAttributes != null)
					{
						_cloudFileMetadataFolderAttributes.Clear();
						_cloudFileMetadataFolderAttributes = null;
					}
				}
				else
				{
					if (_cloudFileMetadataFolderAttributes == null)
					{
						// Keep this name string in sync with the getter's constructor call above.
						_cloudFileMetadataFolderAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("cloudFileMetadata_-_folder", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_cloudFileMetadataFolderAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named cloudFileName within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CloudFileName
		{
			get
			{
				if (_cloudFileNameAttributes == null)
				{
					// The lazy getter and the three-way setter are the same as in the other string
					// attributes. Only the name string differs.
					_cloudFileNameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("cloudFileName", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _cloudFileNameAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_cloudFileNameAttributes != null)
					{
						_cloudFileNameAttributes.Clear();
						_cloudFileNameAttributes = null;
					}
				}
				else
				{
					if (_cloudFileNameAttributes == null)
					{
						_cloudFileNameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("cloudFileName", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_cloudFileNameAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named cloudFileProvider within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CloudFileProvider
		{
			get
			{
				if (_cloudFileProviderAttributes == null)
				{
					// The provider value is kept as plain text; this code does not check it
					// against any set of names.
					_cloudFileProviderAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("cloudFileProvider", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _cloudFileProviderAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_cloudFileProviderAttributes != null)
					{
						_cloudFileProviderAttributes.Clear();
						_cloudFileProviderAttributes = null;
					}
				}
				else
				{
					if (_cloudFileProviderAttributes == null)
					{
						_cloudFileProviderAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("cloudFileProvider", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_cloudFileProviderAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named cloudFileRequestHeader_-_Dropbox-API-Arg within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CloudFileRequestHeaderDropboxApiArg
		{
			// The XML name holds underscores, hyphens and mixed case, while the property name is a
			// flattened form of it. Only the string literal decides which attribute is bound.
			get
			{
				if (_cloudFileRequestHeaderDropboxApiArgAttributes == null)
				{
					// This literal must match the one in the setter's Initialize call character
					// for character. A mismatch would split reads and writes across two
					// attributes.
					_cloudFileRequestHeaderDropboxApiArgAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("cloudFileRequestHeader_-_Dropbox-API-Arg", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _cloudFileRequestHeaderDropboxApiArgAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_cloudFileRequestHeaderDropboxApiArgAttributes != null)
					{
						_cloudFileRequestHeaderDropboxApiArgAttributes.Clear();
						_cloudFileRequestHeaderDropboxApiArgAttributes = null;
					}
				}
				else
				{
					if (_cloudFileRequestHeaderDropboxApiArgAttributes == null)
					{
						_cloudFileRequestHeaderDropboxApiArgAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("cloudFileRequestHeader_-_Dropbox-API-Arg", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						// In-place update keeps earlier references to the wrapper valid.
						global::Xml.Schema.Linq.XTypedServices.SetList(_cloudFileRequestHeaderDropboxApiArgAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named cloudFileRequestURL within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CloudFileRequestUrl
		{
			get
			{
				if (_cloudFileRequestUrlAttributes == null)
				{
					// The XML name ends in upper-case "URL" while the property uses "Url". The
					// string is what must stay as written.
					_cloudFileRequestUrlAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("cloudFileRequestURL", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _cloudFileRequestUrlAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_cloudFileRequestUrlAttributes != null)
					{
						_cloudFileRequestUrlAttributes.Clear();
						_cloudFileRequestUrlAttributes = null;
					}
				}
				else
				{
					if (_cloudFileRequestUrlAttributes == null)
					{
						_cloudFileRequestUrlAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("cloudFileRequestURL", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						// URL text is stored as a plain string; no parsing or checks happen on
						// this path.
						global::Xml.Schema.Linq.XTypedServices.SetList(_cloudFileRequestUrlAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named compat within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList Compat
		{
			// This is the third yes/no boolean attribute here, set up with the same type code and
			// text pair as AutoExtract and Cleaning.
			get
			{
				if (_compatAttributes == null)
				{
					_compatAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, global::System.Xml.Linq.XName.Get("compat", ""), global::System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
				}
				return _compatAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_compatAttributes != null)
					{
						_compatAttributes.Clear();
						// After this, reading Compat creates a fresh boolean wrapper with the same
						// "yes"/"no" settings.
						_compatAttributes = null;
					}
				}
				else
				{
					if (_compatAttributes == null)
					{
						_compatAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, global::System.Xml.Linq.XName.Get("compat", ""), global::System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_compatAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named connection-dialect within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ConnectionDialect
		{
			get
			{
				if (_connectionDialectAttributes == null)
				{
					// The hyphenated name "connection-dialect" is kept as written, while the
					// property name is camel-cased.
					_connectionDialectAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("connection-dialect", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _connectionDialectAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_connectionDialectAttributes != null)
					{
						_connectionDialectAttributes.Clear();
						_connectionDialectAttributes = null;
					}
				}
				else
				{
					if (_connectionDialectAttributes == null)
					{
						_connectionDialectAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("connection-dialect", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						// As with every property here, reassignment updates the existing wrapper
						// in place rather than swapping it out.
						global::Xml.Schema.Linq.XTypedServices.SetList(_connectionDialectAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named connection-type within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ConnectionType
		{
			get
			{
				if (_connectionTypeAttributes == null)
				{
					// Although this attribute's name suggests a fixed set of values, it is stored
					// as plain text with XmlTypeCode.String.
					_connectionTypeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("connection-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _connectionTypeAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_connectionTypeAttributes != null)
					{
						_connectionTypeAttributes.Clear();
						_connectionTypeAttributes = null;
					}
				}
				else
				{
					if (_connectionTypeAttributes == null)
					{
						_connectionTypeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("connection-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						global::Xml.Schema.Linq.XTypedServices.SetList(_connectionTypeAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named connectionData within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ConnectionData
		{
			get
			{
				if (_connectionDataAttributes == null)
				{
					// The XML name "connectionData" is camel-cased with no hyphen, unlike
					// "connection-dialect" and "connection-type". The spellings are not
					// interchangeable.
					_connectionDataAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("connectionData", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _connectionDataAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_connectionDataAttributes != null)
					{
						_connectionDataAttributes.Clear();
						_connectionDataAttributes = null;
					}
				}
				else
				{
					if (_connectionDataAttributes == null)
					{
						_connectionDataAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("connectionData", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						// SetList copies into the cached wrapper here as well.
						global::Xml.Schema.Linq.XTypedServices.SetList(_connectionDataAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///  A property representing the attributes named connectionName within the namespace .
		/// </summary>
		public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ConnectionName
		{
			get
			{
				if (_connectionNameAttributes == null)
				{
					// Connection names are handled as text. This code does not check whether two
					// connections share a name.
					_connectionNameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("connectionName", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return _connectionNameAttributes;
			}
			set
			{
				if (value == null)
				{
					if (_connectionNameAttributes != null)
					{
						_connectionNameAttributes.Clear();
						_connectionNameAttributes = null;
					}
				}
				else
				{
					if (_connectionNameAttributes == null)
					{
						_connectionNameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("connectionName", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else
					{
						// This setter ends like every other one: the wrapper is cleared and
						// dropped, created through Initialize, or updated in place.
						global::Xml.Schema.Linq.XTypedServices.SetList(_connectionNameAttributes, value);
					}
				}
			}
		}
	}
}
