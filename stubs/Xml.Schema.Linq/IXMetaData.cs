// Stand-in for the XObjectsCore runtime (namespace Xml.Schema.Linq): the metadata and type-manager contracts
// that generated classes implement, the content-model classes and the schema origin.
using System.Xml.Linq;
using System.Xml.Schema;

namespace Xml.Schema.Linq
{
    public enum SchemaOrigin
    {
        None,
        Element,
        Fragment,
    }

    public interface IXMetaData
    {
        XName SchemaName { get; }

        SchemaOrigin TypeOrigin { get; }

        ILinqToXsdTypeManager TypeManager { get; }

        Dictionary<XName, Type> LocalElementsDictionary => null;

        ContentModelEntity GetContentModel();
    }

    public interface ILinqToXsdTypeManager
    {
        XmlSchemaSet Schemas { get; set; }

        Dictionary<XName, Type> GlobalTypeDictionary { get; }

        Dictionary<XName, Type> GlobalElementDictionary { get; }

        Dictionary<Type, Type> RootContentTypeMapping { get; }
    }

    /// <summary>How a type adds child content; the default appends a new child at the end.</summary>
    public class ContentModelEntity
    {
        public static readonly ContentModelEntity Default = new ContentModelEntity();

        public virtual void AddElementToParent(XName name, object value, XElement parentElement, bool addToExisting, XmlSchemaDatatype datatype)
        {
            parentElement.Add(datatype != null
                ? new XElement(name, XTypedServices.GetXmlString(value, datatype, parentElement))
                : XTypedServices.GetXElement(value as XTypedElement, name));
        }
    }

    public class NamedContentModelEntity : ContentModelEntity
    {
        public NamedContentModelEntity(XName name)
        {
            Name = name;
        }

        public XName Name { get; }
    }

    /// <summary>A content model made of named child entities, looked up by name.</summary>
    public class SchemaAwareContentModelEntity : ContentModelEntity
    {
        private readonly Dictionary<XName, NamedContentModelEntity> entities = new Dictionary<XName, NamedContentModelEntity>();

        public SchemaAwareContentModelEntity(params NamedContentModelEntity[] items)
        {
            foreach (var item in items ?? Array.Empty<NamedContentModelEntity>())
            {
                entities[item.Name] = item;
            }
        }

        public NamedContentModelEntity GetNamedEntity(XName name)
        {
            return entities.TryGetValue(name, out var entity) ? entity : null;
        }
    }

    public class LinqToXsdException : Exception
    {
        public LinqToXsdException(string message) : base(message)
        {
        }
    }
}
