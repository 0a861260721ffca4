/*
 * Wraps a parsed XML document together with the typed Workbook object mapped from its root
 * element, and defines the helpers that the typed layer uses to edit and compare elements. The two
 * root wrapper classes build their document by loading or parsing, then ask the LINQ to XSD type
 * manager to map the root element to a typed object, and throw if no mapping exists. Saving writes
 * that same underlying document back out. An unordered-sequence content model replaces an element
 * that may occur only once and otherwise appends. Two equality comparers match workbook windows by
 * any shared name and compare element trees by name, attributes and children, with or without
 * regard to sibling order.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

/// <summary>
/// Pairs an XDocument with the typed object for its root. The parameterless constructor is private
/// and leaves both fields null, so every instance comes from the public constructor or from a Load
/// or Parse factory, and each of those sets both fields.
/// </summary>
public class XRootNamespace {
    private XRootNamespace() {
    }

    /// <summary>
    /// Builds a new document around the workbook's untyped element. LINQ to XML copies content that
    /// already has a parent, so if that element already belongs to another document, the new
    /// document holds a copy rather than the workbook's own nodes.
    /// </summary>
    public XRootNamespace(Workbook root) {
        this.doc = new System.Xml.Linq.XDocument(root.Untyped);
        this.rootObject = root;
    }

    public System.Xml.Linq.XDocument XDocument {
        get {
            return this.doc;
        }
    }

    /// <summary>
    /// The cast uses 'as', so this returns null when a loaded document's root maps to a typed
    /// element other than Workbook, rather than throwing.
    /// </summary>
    public Workbook Workbook {
        get {
            return this.rootObject as Workbook;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    System.Xml.Linq.XDocument doc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    XTypedElement rootObject;

    /// <summary>
    /// Each Load and Parse overload follows the same two steps: build the XDocument, then map its
    /// root through the type manager. Only the XDocument call differs, in source and options.
    /// </summary>
    public static XRootNamespace Load(System.String xmlFile)
    {
        XRootNamespace result = new XRootNamespace();
        result.doc = System.Xml.Linq.XDocument.Load(xmlFile);

        // The type manager chooses the typed class from the root element's name. A root it does
        // not recognise gives null, which is checked next.
        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        // Failing here means a caller never receives a wrapper whose Workbook cannot be reached.
        // The exception replaces the half-built result, which is discarded.
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }

    /// <summary>
    /// The LoadOptions are passed straight to XDocument.Load. They control things such as keeping
    /// whitespace or recording line information, and have no effect on the typed mapping.
    /// </summary>
    public static XRootNamespace Load(System.String xmlFile, System.Xml.Linq.LoadOptions options)
    {
        XRootNamespace result = new XRootNamespace();
        result.doc = System.Xml.Linq.XDocument.Load(xmlFile, options);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }

    public static XRootNamespace Load(System.IO.TextReader textReader)
    {
        XRootNamespace result = new XRootNamespace();
        result.doc = System.Xml.Linq.XDocument.Load(textReader);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }

    public static XRootNamespace Load(System.IO.TextReader textReader, System.Xml.Linq.LoadOptions options)
    {
        XRootNamespace result = new XRootNamespace();
        result.doc = System.Xml.Linq.XDocument.Load(textReader, options);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }

    public static XRootNamespace Load(System.Xml.XmlReader xmlReader)
    {
        XRootNamespace result = new XRootNamespace();
        result.doc = System.Xml.Linq.XDocument.Load(xmlReader);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }

    /// <summary>
    /// Parse takes the XML text itself, not a file name. Malformed text fails inside
    /// XDocument.Parse, before the root check.
    /// </summary>
    public static XRootNamespace Parse(System.String text)
    {
        XRootNamespace result = new XRootNamespace();
        result.doc = System.Xml.Linq.XDocument.Parse(text);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }

    public static XRootNamespace Parse(System.String text, System.Xml.Linq.LoadOptions options)
    {
        XRootNamespace result = new XRootNamespace();
        result.doc = System.Xml.Linq.XDocument.Parse(text, options);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }    

    /// <summary>
    /// Every Save overload writes the underlying XDocument, so changes made through the typed
    /// Workbook appear in the output only when they were made on the same nodes as the document.
    /// </summary>
    public virtual void Save(System.String fileName)
    {
        this.doc.Save(fileName);
    }

    public virtual void Save(System.IO.TextWriter textWriter)
    {
        this.doc.Save(textWriter);
    }

    public virtual void Save(System.Xml.XmlWriter writer)
    {
        this.doc.Save(writer);    
    }

    public virtual void Save(System.IO.TextWriter textWriter, System.Xml.Linq.SaveOptions options)
    {
        this.doc.Save(textWriter, options);
    }

    public virtual void Save(System.String fileName, System.Xml.Linq.SaveOptions options)
    {
        this.doc.Save(fileName, options);
    }
}
/// <summary>
/// This class is a wrapper around the XDocument class generated by LINQ to XSD.
/// Use this instead of the XDocument class since this will prevent problems by defining
/// certain constructors which create an invalid document object.
/// </summary>
public class XRoot {
    /// <summary>
    /// Same construction contract as XRootNamespace: the private constructor is only reached
    /// through the static factories, and these always assign both fields before returning.
    /// </summary>
    private XRoot() {
    }

    /// <summary>
    /// The document root is the workbook's untyped element, or a copy of it if that element already
    /// had a parent.
    /// </summary>
    public XRoot(Workbook root) {
        this.doc = new System.Xml.Linq.XDocument(root.Untyped);
        this.rootObject = root;
    }

    public System.Xml.Linq.XDocument XDocument {
        get {
            return this.doc;
        }
    }

    /// <summary>
    /// Returns null rather than throwing if the mapped root is not a Workbook.
    /// </summary>
    public Workbook Workbook {
        get {
            return this.rootObject as Workbook;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    System.Xml.Linq.XDocument doc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    XTypedElement rootObject;

    /// <summary>
    /// Loads from a file path or URI. The mapping and the invalid-root check match those of
    /// XRootNamespace.Load.
    /// </summary>
    public static XRoot Load(System.String xmlFile)
    {
        XRoot result = new XRoot();
        result.doc = System.Xml.Linq.XDocument.Load(xmlFile);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }
    public static XRoot Load(System.String xmlFile, System.Xml.Linq.LoadOptions options)
    {
        XRoot result = new XRoot();
        result.doc = System.Xml.Linq.XDocument.Load(xmlFile, options);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }
    public static XRoot Load(System.IO.TextReader textReader)
    {
        XRoot result = new XRoot();
        result.doc = System.Xml.Linq.XDocument.Load(textReader);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }
    public static XRoot Load(System.IO.TextReader textReader, System.Xml.Linq.LoadOptions options)
    {
        XRoot result = new XRoot();
        result.doc = System.Xml.Linq.XDocument.Load(textReader, options);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }
    public static XRoot Load(System.Xml.XmlReader xmlReader)
    {
        XRoot result = new XRoot();
        result.doc = System.Xml.Linq.XDocument.Load(xmlReader);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
                
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }

    public static XRoot Parse(System.String text)
    {
        XRoot result = new XRoot();
        result.doc = System.Xml.Linq.XDocument.Parse(text);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }

    public static XRoot Parse(System.String text, System.Xml.Linq.LoadOptions options)
    {
        XRoot result = new XRoot();
        result.doc = System.Xml.Linq.XDocument.Parse(text, options);

        XTypedElement root = XTypedServices.ToXTypedElement(result.doc.Root, LinqToXsdTypeManager.Instance);
        
        if(root == null) {
            throw new LinqToXsdException("Invalid root element in xml document.");
        }

        result.rootObject = root;

        return result;
    }

    public virtual void Save(System.String fileName)
    {
        this.doc.Save(fileName);
    }

    public virtual void Save(System.IO.TextWriter textWriter)
    {
        this.doc.Save(textWriter);
    }

    public virtual void Save(System.Xml.XmlWriter writer)
    {
        this.doc.Save(writer);    
    }

    public virtual void Save(System.IO.TextWriter textWriter, System.Xml.Linq.SaveOptions options)
    {
        this.doc.Save(textWriter, options);
    }

    public virtual void Save(System.String fileName, System.Xml.Linq.SaveOptions options)
    {
        this.doc.Save(fileName, options);
    }

}

/// <summary>
/// Describes one named member of an unordered sequence and whether it may occur more than once.
/// </summary>
sealed class UnorderedSequenceItemContentModelEntity : NamedContentModelEntity {

    /// <summary>
    /// False means at most one element of this name should exist under a parent. AddElementToParent
    /// then replaces an existing one instead of adding another.
    /// </summary>
    public bool IsMultiple { get; }

    public UnorderedSequenceItemContentModelEntity(XName name, bool isMultiple) : base(name) {
        IsMultiple = isMultiple;
    }
}

/// <summary>
/// Content model for children that may appear in any order. It is built from the item entities so
/// that each name can be looked up to check IsMultiple.
/// </summary>
sealed class UnorderedSequenceContentModelEntity : SchemaAwareContentModelEntity {

    public UnorderedSequenceContentModelEntity(params UnorderedSequenceItemContentModelEntity[] items) : base(items) {
    }
    /// <summary>
    /// Adds or replaces a child element named name under parentElement, with value given either as
    /// a typed element or as a simple value serialised through datatype.
    /// </summary>
    public override void AddElementToParent(XName name, object value, XElement parentElement, bool addToExisting, XmlSchemaDatatype datatype)
    {
        // Element returns the first child with this name, so for single-occurrence items only that
        // first match is replaced.
        var existing = parentElement.Element(name);
        if (existing != null) {
            var entity = this.GetNamedEntity(name) as UnorderedSequenceItemContentModelEntity;
            // Replacement happens only for a registered single-occurrence item. Names that are
            // unregistered or marked multiple fall through and are appended even when one already
            // exists.
            if (entity != null && !entity.IsMultiple) {
                // The new element is inserted just before the old one so it takes the old
                // element's position among its siblings. This matters because parent.Add would put
                // it at the end.
                if (value is XTypedElement)
                    existing.AddBeforeSelf(XTypedServices.GetXElement(value as XTypedElement, name));
                else 
                    existing.AddBeforeSelf(new XElement(name, XTypedServices.GetXmlString(value, datatype, existing)));
                // Removal comes after insertion, because AddBeforeSelf needs 'existing' to still
                // be attached to the parent in order to locate the insertion point.
                existing.Remove();
                return;
            }
        }

        // Append path: the new element always goes after every current child of the parent.
        XElement newElement;
        if (datatype != null) {
            string xmlString = XTypedServices.GetXmlString(value, datatype, parentElement);
            newElement = new XElement(name, xmlString);
        }
        else {
            // With no datatype, value is treated as a typed element and wrapped under the
            // requested name.
            newElement = XTypedServices.GetXElement(value as XTypedElement, name);
        }

        // For example, adding a second multiple item "B" to a parent holding <A/><B/> gives
        // <A/><B/><B/>.
        parentElement.Add(newElement);
    }

}
}

namespace Seldavex.PowerTools.Workbook.Physical
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

/// <summary>
/// Treats two workbook windows as the same window when they share at least one name. This lets
/// window lists be matched even when a window carries several names.
/// </summary>
internal class WindowNameComparer : EqualityComparer<Workbook.WindowsLocalType.WindowLocalType>
{
    private WindowNameComparer()
    {
    }

    /// <summary>
    /// The constructor is private, so this shared instance is the only one.
    /// </summary>
    public static readonly WindowNameComparer Default = new WindowNameComparer();

    /// <summary>
    /// Two nulls are equal and one null is unequal, so the name lookup below never sees a null
    /// window.
    /// </summary>
    public override bool Equals(Workbook.WindowsLocalType.WindowLocalType x, Workbook.WindowsLocalType.WindowLocalType y)
    {
        if (x == null && y == null)
        {
            return true;
        }

        if (x == null || y == null)
        {
            return false;
        }

        // Compares names case-sensitively and skips empty values on x. For example, x named "Main"
        // and "Alt" matches y named "Alt", but not y named "alt".
        return x.Name.NonEmptyAttributeValues().Any(xname => y.Name.ContainsValue(xname, SeldavexConstants.CaseSensitiveStringComparer));
    }

    public override int GetHashCode(Workbook.WindowsLocalType.WindowLocalType obj)
    {
        if (obj == null)
        {
            throw new ArgumentNullException("obj");
        }

        if (obj.Name == null)
        {
            return 0;
        }

        // Equals matches on any single shared name, so windows with different name sets can be
        // equal. Only a hash that does not depend on the names is consistent with that.
        return 0;
    }
}

/// <summary>
/// Compares two element trees by name, attributes and child elements, recursing through Equals.
/// Ordered demands the same sibling order, while Unordered sorts before comparing.
/// </summary>
public class XElementComparer : EqualityComparer<XElement>
{
    /// <summary>
    /// Ordered treats &lt;a&gt;&lt;b/&gt;&lt;c/&gt;&lt;/a&gt; and
    /// &lt;a&gt;&lt;c/&gt;&lt;b/&gt;&lt;/a&gt; as different, while Unordered treats them as equal.
    /// </summary>
    public static readonly XElementComparer Ordered = new XElementComparer(true);
    public static readonly XElementComparer Unordered = new XElementComparer(false);

    /// <summary>
    /// True keeps document order. False sorts children and attributes by expanded name, namespace
    /// included, before pairing them.
    /// </summary>
    private readonly bool _compareOrdering;

    private XElementComparer(bool compareOrdering)
    {
        _compareOrdering = compareOrdering;
    }

    /// <summary>
    /// Checks run from cheapest to most costly, so a name or attribute mismatch stops the
    /// comparison before any child lists are built.
    /// </summary>
    public override bool Equals(XElement x, XElement y)
    {
        if (x == null && y == null) return true;
        if (x == null || y == null) return false;

        // XName equality covers both namespace and local name, so the same local name in two
        // namespaces does not match.
        if (x.Name != y.Name) return false;

        if (!AttributesMatch(x, y)) return false;

        if (!ChildElementsMatch(x, y)) return false;

        return true;
    }

    public override int GetHashCode(XElement obj)
    {
        // The hash uses only the element name, which Equals always requires to match, so it is
        // unaffected by leaf text and by the order of children or attributes.
        return obj == null ? 0 : obj.Name.GetHashCode();
    }

    /// <summary>
    /// Children are paired by index after ordering, so equality needs equal counts and a pairwise
    /// match at every position.
    /// </summary>
    private bool ChildElementsMatch(XElement x, XElement y)
    {
        // place elements in docX and docY in deterministic order so that the sequence of elements encountered during comparison will be the same in for X and Y
        var xEls = GetCompareOrder(x.Elements(), element => element.Name.ToString()).ToList();
        var yEls = GetCompareOrder(y.Elements(), element => element.Name.ToString()).ToList();

        if (xEls.Count != yEls.Count)
        {
            return false;
        }

        if (xEls.Count == 0 && yEls.Count == 0)
        {
            return true;
        }

        // Calls this comparer's Equals on each pair, so nested children are compared with the same
        // ordering mode. The result is false as soon as any pair differs.
        return !xEls.Where((t, i) => !Equals(t, yEls[i])).Any();
    }

    /// <summary>
    /// An element's attribute names are unique, so in unordered mode sorting by name lines up each
    /// attribute with its counterpart. Values are compared as exact strings.
    /// </summary>
    private bool AttributesMatch(XElement x, XElement y)
    {
        var xAttributes = GetCompareOrder(x.Attributes(), attribute => attribute.Name.ToString()).ToList();
        var yAttributes = GetCompareOrder(y.Attributes(), attribute => attribute.Name.ToString()).ToList();

        if (xAttributes.Count != yAttributes.Count)
        {
            return false;
        }

        if (xAttributes.Count == 0 && yAttributes.Count == 0)
        {
            return true;
        }

        // In ordered mode the attributes must also occur in the same sequence. For example, x="1"
        // y="2" does not match y="2" x="1".
        for (var i = 0; i < xAttributes.Count; ++i)
        {
            if (xAttributes[i].Name != yAttributes[i].Name)
            {
                return false;
            }

            if (xAttributes[i].Value != yAttributes[i].Value)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// OrderBy is a stable sort, so in unordered mode siblings with the same name keep their
    /// document order. For example, &lt;r&gt;&lt;b id="2"/&gt;&lt;a/&gt;&lt;b id="1"/&gt;&lt;/r&gt;
    /// is compared as a, b id 2, b id 1.
    /// </summary>
    private IEnumerable<T> GetCompareOrder<T>(IEnumerable<T> items, Func<T, string> orderByFunc)
    {
        if (_compareOrdering)
        {
            return items;
        }
        // Sorting uses the string form "{namespace}local", so the key for a namespaced name begins
        // with its namespace.
        return items.OrderBy(orderByFunc);
    }
}

}
