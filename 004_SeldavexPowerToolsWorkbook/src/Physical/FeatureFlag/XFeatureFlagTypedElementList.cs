using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical.FeatureFlag
{
    /// <summary>
    /// Live view of the child elements of a parent that carry one plain name or one of its feature-flagged
    /// variants; each child is returned as its typed wrapper. Adding, inserting and removing edit the XML.
    /// </summary>
    public class XFeatureFlagTypedElementList<T> : IList<T>
        where T : XTypedElement
    {
        private readonly XTypedElement _parent;
        private readonly ILinqToXsdTypeManager _typeManager;
        private readonly XName _name;

        public XFeatureFlagTypedElementList(XTypedElement parent, ILinqToXsdTypeManager typeManager, XName name)
        {
            _parent = parent ?? throw new ArgumentNullException(nameof(parent));
            _typeManager = typeManager;
            _name = name;
        }

        public static XFeatureFlagTypedElementList<T> Initialize(XTypedElement parent, ILinqToXsdTypeManager typeManager, IList<T> values, XName name)
        {
            var list = new XFeatureFlagTypedElementList<T>(parent, typeManager, name);
            XTypedServices.SetList(list, values);
            return list;
        }

        private IEnumerable<XElement> Elements()
        {
            return _parent.Untyped.Elements().Where(e => e.Name.MatchFeatureFlagName(_name));
        }

        private T Wrap(XElement element)
        {
            return XTypedServices.ToXTypedElement<T>(element, _typeManager);
        }

        /// <summary>The element to insert for an item: its own one (or a copy if it sits elsewhere), under a matching name.</summary>
        private XElement ElementFor(T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            XElement element = item.Untyped;
            if (element.Parent != null)
            {
                element = new XElement(element);
            }

            if (!element.Name.MatchFeatureFlagName(_name))
            {
                element.Name = _name;
            }

            return element;
        }

        public T this[int index]
        {
            get { return Wrap(Elements().ElementAt(index)); }
            set
            {
                XElement existing = Elements().ElementAt(index);
                XElement element = ElementFor(value);
                existing.AddBeforeSelf(element);
                existing.Remove();
            }
        }

        public int Count => Elements().Count();

        public bool IsReadOnly => false;

        public void Add(T item)
        {
            XElement element = ElementFor(item);
            XElement last = Elements().LastOrDefault();
            if (last != null)
            {
                last.AddAfterSelf(element);
            }
            else
            {
                // the parent moves the new child to its schema position
                _parent.Untyped.Add(element);
            }
        }

        public void Insert(int index, T item)
        {
            var elements = Elements().ToList();
            if (index < 0 || index > elements.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            if (index == elements.Count)
            {
                Add(item);
            }
            else
            {
                elements[index].AddBeforeSelf(ElementFor(item));
            }
        }

        public void Clear()
        {
            foreach (var element in Elements().ToList())
            {
                element.Remove();
            }
        }

        public bool Contains(T item)
        {
            return item != null && Elements().Contains(item.Untyped);
        }

        public int IndexOf(T item)
        {
            if (item == null)
            {
                return -1;
            }

            int index = 0;
            foreach (var element in Elements())
            {
                if (element == item.Untyped)
                {
                    return index;
                }
                index++;
            }

            return -1;
        }

        public bool Remove(T item)
        {
            if (!Contains(item))
            {
                return false;
            }

            item.Untyped.Remove();
            return true;
        }

        public void RemoveAt(int index)
        {
            Elements().ElementAt(index).Remove();
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            foreach (var item in this)
            {
                array[arrayIndex++] = item;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Elements().ToList().Select(Wrap).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
