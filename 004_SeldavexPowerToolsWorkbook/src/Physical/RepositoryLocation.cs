/*
 * Wraps a repository-location XML element as a typed LinqToXsd object whose six attributes are all
 * strings. Each attribute is exposed as a list wrapper bound to this element. The wrapper is
 * created lazily on the first get and kept in a private field. A set builds a new wrapper, refills
 * the existing one, or clears and drops it when given null. There are no child elements, so no
 * element map or child order is registered.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// The typed view of an element named repository-location with no namespace. Every field stays
    /// null until its property is read or set to a non-null value.
    /// </summary>
    public class RepositoryLocation : XTypedElement, IXMetaData
    {
        /// <summary>
        /// The six fields each back the property of the same name, for derived-from, id, path,
        /// revision, server-base and site. Each is reset to null when its property is assigned
        /// null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _derivedFromAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _idAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _pathAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _revisionAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _serverBaseAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _siteAttributes;

        /// <summary>
        /// Lets an untyped XElement be cast to RepositoryLocation, wrapped by XTypedServices with
        /// the shared type manager.
        /// </summary>
        public static explicit operator RepositoryLocation(XElement xe)
        {
            return XTypedServices.ToXTypedElement<RepositoryLocation>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Unlike ColorPalette, the constructor registers no child-element order, because this type
        /// declares no child elements.
        /// </summary>
        public RepositoryLocation():base(){}

        /// <summary>
        /// The derived-from attribute as a string list, using the xs:string type code. The getter
        /// never returns null.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> DerivedFrom
        {
            get
            {
                // The first read builds the wrapper for the hyphenated derived-from name. Later
                // reads reuse it until a null assignment drops it.
                if (_derivedFromAttributes == null)
                {
                    _derivedFromAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("derived-from", ""), XmlTypeCode.String);
                }
                return _derivedFromAttributes;
            }
            set
            {
                // A null value clears the current wrapper, if any, and forgets it. A later get
                // then starts over with a new wrapper.
                if (value == null)
                {
                    if (_derivedFromAttributes != null)
                    {
                        _derivedFromAttributes.Clear();
                        _derivedFromAttributes = null;
                    }
                }
                else
                {
                    // With no wrapper yet, Initialize creates one already holding the supplied
                    // values.
                    if (_derivedFromAttributes == null)
                    {
                        _derivedFromAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("derived-from", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        // An existing wrapper is reused and its contents are replaced by the
                        // supplied values.
                        XTypedServices.SetList(_derivedFromAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The id attribute, handled with the same lazy create, refill or clear rules as
        /// DerivedFrom.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Id
        {
            get
            {
                if (_idAttributes == null)
                {
                    _idAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("id", ""), XmlTypeCode.String);
                }
                return _idAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_idAttributes != null)
                    {
                        _idAttributes.Clear();
                        _idAttributes = null;
                    }
                }
                else
                {
                    if (_idAttributes == null)
                    {
                        _idAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("id", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_idAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The path attribute as xs:string, following the same rules.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Path
        {
            get
            {
                if (_pathAttributes == null)
                {
                    _pathAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("path", ""), XmlTypeCode.String);
                }
                return _pathAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_pathAttributes != null)
                    {
                        _pathAttributes.Clear();
                        _pathAttributes = null;
                    }
                }
                else
                {
                    if (_pathAttributes == null)
                    {
                        _pathAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("path", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_pathAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The revision attribute, also read and written through xs:string, so values are not
        /// parsed as numbers.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Revision
        {
            get
            {
                if (_revisionAttributes == null)
                {
                    _revisionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("revision", ""), XmlTypeCode.String);
                }
                return _revisionAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_revisionAttributes != null)
                    {
                        _revisionAttributes.Clear();
                        _revisionAttributes = null;
                    }
                }
                else
                {
                    if (_revisionAttributes == null)
                    {
                        _revisionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("revision", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_revisionAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The server-base attribute as xs:string, bound to the hyphenated XML name.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> ServerBase
        {
            get
            {
                if (_serverBaseAttributes == null)
                {
                    _serverBaseAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("server-base", ""), XmlTypeCode.String);
                }
                return _serverBaseAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_serverBaseAttributes != null)
                    {
                        _serverBaseAttributes.Clear();
                        _serverBaseAttributes = null;
                    }
                }
                else
                {
                    if (_serverBaseAttributes == null)
                    {
                        _serverBaseAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("server-base", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_serverBaseAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The site attribute as xs:string, following the same rules.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Site
        {
            get
            {
                if (_siteAttributes == null)
                {
                    _siteAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("site", ""), XmlTypeCode.String);
                }
                return _siteAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_siteAttributes != null)
                    {
                        _siteAttributes.Clear();
                        _siteAttributes = null;
                    }
                }
                else
                {
                    if (_siteAttributes == null)
                    {
                        _siteAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("site", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_siteAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Explicit IXMetaData member giving the element name, repository-location, with an empty
        /// namespace.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName => XName.Get("repository-location", "");

        /// <summary>
        /// Marks this type as coming from a schema fragment, matching ColorPalette.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin => SchemaOrigin.Fragment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager => LinqToXsdTypeManager.Instance;

        /// <summary>
        /// Delegates copying to XTypedServices.CloneXTypedElement, typed as RepositoryLocation.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<RepositoryLocation>(this);
        }

        /// <summary>
        /// Returns the default content model, since this element carries attributes only and no
        /// child elements.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
}
