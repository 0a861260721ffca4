// Stand-in for the XObjectsCore runtime (namespace Xml.Schema.Linq): the schema marker attributes that the
// generated classes carry. They record schema facts for readers of the metadata and change no behaviour.
namespace Xml.Schema.Linq
{
    public enum NamingMethod
    {
        PascalCase,
        CamelCase,
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public sealed class SchemaTypeAttribute : Attribute
    {
        public SchemaTypeAttribute()
        {
        }

        public SchemaTypeAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public NamingMethod NamingMethod { get; set; }

        public string Namespace { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class XmlSchemaProviderAttribute : Attribute
    {
        public XmlSchemaProviderAttribute(string methodName)
        {
            MethodName = methodName;
        }

        public string MethodName { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class XmlSchemaMetadataAttribute : Attribute
    {
        public XmlSchemaMetadataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class XTypedElementAttribute : Attribute
    {
        public string Name { get; set; }

        public bool IsAnonymousType { get; set; }

        public bool CreateEmpty { get; set; }

        public bool CreateBindingProperty { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class XTypedChildElementsOrderAttribute : Attribute
    {
        public XTypedChildElementsOrderAttribute(string[] order)
        {
            Order = order;
        }

        public string[] Order { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class XTypedMemberAttributeOrderAttribute : Attribute
    {
        public XTypedMemberAttributeOrderAttribute(string[] order)
        {
            Order = order;
        }

        public string[] Order { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class XSchemaAttribute : Attribute
    {
        public string Namespace { get; set; }

        public string XmlName { get; set; }
    }
}
