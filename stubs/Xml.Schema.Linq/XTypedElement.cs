// Stand-in for the XObjectsCore runtime (namespace Xml.Schema.Linq): the typed-element base class that the
// generated workbook classes derive from. It wraps one XElement and keeps schema child order.
using System.Xml.Linq;
using System.Xml.Schema;

namespace Xml.Schema.Linq
{
    public abstract class XTypedElement
    {
        private XElement xElement;
        private Dictionary<XName, int> childOrder;
        private bool sorting;

        protected XTypedElement()
        {
        }

        /// <summary>The element this typed view reads and writes; created on first use from the schema name.</summary>
        public XElement Untyped
        {
            get
            {
                if (xElement == null)
                {
                    Bind(new XElement(((IXMetaData)this).SchemaName));
                }
                return xElement;
            }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                Bind(value);
            }
        }

        private void Bind(XElement element)
        {
            if (xElement != null && !ReferenceEquals(xElement, element))
            {
                XTypedServices.Annotations(xElement, false)?.Remove(GetType());
                xElement.Changed -= OnChanged_SortDescendantElements;
            }
            xElement = element;
            XTypedServices.Annotations(element, true)[GetType()] = this;
            if (HasChildOrder)
            {
                // children added later through any path are moved to their schema position
                element.Changed -= OnChanged_SortDescendantElements;
                element.Changed += OnChanged_SortDescendantElements;
            }
        }

        public virtual XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement(this);
        }

        protected void SetValue(object value, XmlSchemaDatatype datatype)
        {
            Untyped.Value = value == null ? string.Empty : XTypedServices.GetXmlString(value, datatype, Untyped);
        }

        /// <summary>Records the schema position of a child element name; new children are placed by it.</summary>
        protected void RegisterChildElementOrder(XName name, int index)
        {
            (childOrder ??= new Dictionary<XName, int>())[name] = index;
        }

        internal bool TryGetChildOrder(XName name, out int index)
        {
            index = 0;
            return childOrder != null && childOrder.TryGetValue(name, out index);
        }

        internal bool HasChildOrder => childOrder != null && childOrder.Count > 0;

        /// <summary>Moves a child element added to this element to its schema position.</summary>
        protected void OnChanged_SortDescendantElements(object sender, XObjectChangeEventArgs e)
        {
            if (sorting || e.ObjectChange != XObjectChange.Add || sender is not XElement added || added.Parent != xElement)
            {
                return;
            }
            sorting = true;
            try
            {
                XTypedServices.PlaceChild(this, added);
            }
            finally
            {
                sorting = false;
            }
        }

        public override string ToString()
        {
            return Untyped.ToString();
        }
    }
}
