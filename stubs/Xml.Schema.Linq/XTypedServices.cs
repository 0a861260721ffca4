// Stand-in for the XObjectsCore runtime (namespace Xml.Schema.Linq): the services generated classes call to
// wrap elements in typed views, clone them, replace list contents, load, save and format simple values.
using System.Collections;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Xml.Schema.Linq
{
    public static class XTypedServices
    {
        public static readonly Dictionary<Type, Type> EmptyTypeMappingDictionary = new Dictionary<Type, Type>();

        private static readonly Dictionary<Type, XName> schemaNames = new Dictionary<Type, XName>();

        /// <summary>The typed views bound to one element, one per wrapper type, kept as an annotation.</summary>
        private sealed class TypedViews : Dictionary<Type, XTypedElement>
        {
        }

        internal static Dictionary<Type, XTypedElement> Annotations(XElement element, bool create)
        {
            var views = element.Annotation<TypedViews>();
            if (views == null && create)
            {
                views = new TypedViews();
                element.AddAnnotation(views);
            }
            return views;
        }

        /// <summary>Returns the typed view of type T bound to the element, creating and binding one if needed.</summary>
        public static T ToXTypedElement<T>(XElement xe, ILinqToXsdTypeManager typeManager) where T : XTypedElement
        {
            if (xe == null)
            {
                return null;
            }
            var views = Annotations(xe, false);
            if (views != null)
            {
                if (views.TryGetValue(typeof(T), out var existing))
                {
                    return (T)existing;
                }
                var derived = views.Values.OfType<T>().FirstOrDefault();
                if (derived != null)
                {
                    return derived;
                }
            }
            Type type = typeof(T);
            if (type.IsAbstract)
            {
                type = FindType(xe.Name, typeManager);
                if (type == null || !typeof(T).IsAssignableFrom(type))
                {
                    return null;
                }
            }
            return (T)Bind(type, xe);
        }

        /// <summary>Wraps an element by the type the manager registers for its name; null when the name is unknown.</summary>
        public static XTypedElement ToXTypedElement(XElement xe, ILinqToXsdTypeManager typeManager)
        {
            if (xe == null)
            {
                return null;
            }
            Type type = FindType(xe.Name, typeManager);
            if (type == null)
            {
                return null;
            }
            var views = Annotations(xe, false);
            if (views != null && views.TryGetValue(type, out var existing))
            {
                return existing;
            }
            return Bind(type, xe);
        }

        private static Type FindType(XName name, ILinqToXsdTypeManager typeManager)
        {
            if (typeManager == null)
            {
                return null;
            }
            if (typeManager.GlobalElementDictionary.TryGetValue(name, out var type) ||
                typeManager.GlobalTypeDictionary.TryGetValue(name, out type))
            {
                if (typeManager.RootContentTypeMapping.TryGetValue(type, out var mapped))
                {
                    type = mapped;
                }
                return type;
            }
            return null;
        }

        private static XTypedElement Bind(Type type, XElement xe)
        {
            var typed = (XTypedElement)Activator.CreateInstance(type, nonPublic: true);
            typed.Untyped = xe;
            return typed;
        }

        /// <summary>Deep-copies the element under a new typed view of the same type.</summary>
        public static T CloneXTypedElement<T>(T source) where T : XTypedElement
        {
            return (T)Bind(source.GetType(), new XElement(source.Untyped));
        }

        /// <summary>Replaces the contents of a list with the given values, keeping the list object.</summary>
        public static void SetList<T>(IList<T> list, IList<T> value)
        {
            if (ReferenceEquals(list, value))
            {
                return;
            }
            var items = value.ToList();
            list.Clear();
            foreach (var item in items)
            {
                list.Add(item);
            }
        }

        public static void Save(string xmlFile, XElement xElement)
        {
            xElement.Save(xmlFile);
        }

        public static void Save(TextWriter tw, XElement xElement)
        {
            xElement.Save(tw);
        }

        public static void Save(XmlWriter xmlWriter, XElement xElement)
        {
            xElement.Save(xmlWriter);
        }

        public static T Load<T>(string xmlFile) where T : XTypedElement, new()
        {
            return Wrap<T>(XElement.Load(xmlFile));
        }

        public static T Load<T>(TextReader textReader) where T : XTypedElement, new()
        {
            return Wrap<T>(XElement.Load(textReader));
        }

        public static T Parse<T>(string xml) where T : XTypedElement, new()
        {
            return Wrap<T>(XElement.Parse(xml));
        }

        private static T Wrap<T>(XElement xe) where T : XTypedElement, new()
        {
            var typed = new T();
            typed.Untyped = xe;
            return typed;
        }

        /// <summary>The element to insert for a typed value: its own element, or a copy when it already has a parent.</summary>
        public static XElement GetXElement(XTypedElement xObj, XName name)
        {
            XElement element = xObj.Untyped;
            if (element.Parent != null)
            {
                element = new XElement(element);
            }
            if (name != null && element.Name != name)
            {
                element.Name = name;
            }
            return element;
        }

        /// <summary>Formats a simple value as schema text (invariant culture, XML spellings of booleans and dates).</summary>
        public static string GetXmlString(object value, XmlSchemaDatatype datatype, XElement element)
        {
            switch (value)
            {
                case null:
                    return null;
                case string s:
                    return s;
                case bool b:
                    return b ? "true" : "false";
                case DateTime dt:
                    return datatype?.TypeCode == XmlTypeCode.Date
                        ? dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                        : XmlConvert.ToString(dt, XmlDateTimeSerializationMode.RoundtripKind);
                case DateTimeOffset dto:
                    return XmlConvert.ToString(dto);
                case TimeSpan ts:
                    return XmlConvert.ToString(ts);
                case double d:
                    return XmlConvert.ToString(d);
                case float f:
                    return XmlConvert.ToString(f);
                case decimal m:
                    return XmlConvert.ToString(m);
                case byte[] bytes:
                    return datatype?.TypeCode == XmlTypeCode.HexBinary ? Convert.ToHexString(bytes) : Convert.ToBase64String(bytes);
                case XName xn:
                    return QualifiedText(xn.LocalName, xn.NamespaceName, element);
                case XmlQualifiedName qn:
                    return QualifiedText(qn.Name, qn.Namespace, element);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                case IEnumerable list:
                    return string.Join(" ", list.Cast<object>().Select(item => GetXmlString(item, datatype, element)));
                default:
                    return value.ToString();
            }
        }

        private static string QualifiedText(string localName, string ns, XElement element)
        {
            string prefix = string.IsNullOrEmpty(ns) ? null : element?.GetPrefixOfNamespace(ns);
            return string.IsNullOrEmpty(prefix) ? localName : prefix + ":" + localName;
        }

        /// <summary>Moves a child that was added to the parent's element to the place its registered order gives.</summary>
        internal static void PlaceChild(XTypedElement parent, XElement child)
        {
            if (!parent.TryGetChildOrder(child.Name, out int index))
            {
                return;
            }
            XElement before = null;
            bool misplaced = false;
            bool afterChild = false;
            foreach (var sibling in parent.Untyped.Elements())
            {
                if (sibling == child)
                {
                    afterChild = true;
                    continue;
                }
                if (!parent.TryGetChildOrder(sibling.Name, out int siblingIndex))
                {
                    continue;
                }
                if (siblingIndex > index)
                {
                    before ??= sibling;
                    if (!afterChild)
                    {
                        misplaced = true;
                    }
                }
                else if (siblingIndex < index && afterChild)
                {
                    misplaced = true;
                }
            }
            if (!misplaced)
            {
                return;
            }
            child.Remove();
            if (before != null)
            {
                before.AddBeforeSelf(child);
            }
            else
            {
                parent.Untyped.Add(child);
            }
        }

        internal static XName SchemaNameOf(Type type)
        {
            lock (schemaNames)
            {
                if (!schemaNames.TryGetValue(type, out var name))
                {
                    name = type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null
                        ? null
                        : ((IXMetaData)Activator.CreateInstance(type)).SchemaName;
                    schemaNames[type] = name;
                }
                return name;
            }
        }
    }

    public static class XTypedElementExtensions
    {
        /// <summary>The typed view of type T bound to the element.</summary>
        public static T ToXTypedElement<T>(this XElement xe, ILinqToXsdTypeManager typeManager) where T : XTypedElement
        {
            return XTypedServices.ToXTypedElement<T>(xe, typeManager);
        }

        /// <summary>A deep copy of the element under a new typed view.</summary>
        public static T CloneXTypedElement<T>(this T source) where T : XTypedElement
        {
            return XTypedServices.CloneXTypedElement(source);
        }

        /// <summary>The typed views of type T over the ancestors of the element, nearest first.</summary>
        public static IEnumerable<T> Ancestors<T>(this XTypedElement element) where T : XTypedElement
        {
            XName name = XTypedServices.SchemaNameOf(typeof(T));
            foreach (var ancestor in element.Untyped.Ancestors())
            {
                var views = XTypedServices.Annotations(ancestor, false);
                var typed = views?.Values.OfType<T>().FirstOrDefault();
                if (typed == null && name != null && ancestor.Name == name && element is IXMetaData meta)
                {
                    typed = XTypedServices.ToXTypedElement<T>(ancestor, meta.TypeManager);
                }
                if (typed != null)
                {
                    yield return typed;
                }
            }
        }
    }
}
