using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Collections.Generic;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// A collection of ffs's on top of a collection of Xml objects
    /// </summary>
    /// <typeparam name="TItem">The type of ffs value object</typeparam>
    /// <typeparam name="TXmlItem">the type of Xml object</typeparam>
    /// <remarks>
    /// <para>
    /// each ffs value object implments an interface that allows it to store and set
    /// a set of xml values for a given ffs. 
    /// </para>
    /// <para>
    /// Items added to or removed from this collection are reflected in the underlying xml collections.
    /// An xml object already present in one of the xml collections is not added again; otherwise it is
    /// added to the first xml collection and a copy of it is added to each of the others.
    /// </para>
    /// <para>
    /// Initialize() must be called once after construction to read all xml objects in the collections
    /// and create an ffs value object for each ffs found.
    /// </para>
    /// </remarks>
    internal abstract class FfsXmlWrapperCollection<TItem, TXmlItem> : IFfsXmlWrapperCollection<TItem, TXmlItem>
        where TItem : IFfsXmlWrapper<TXmlItem> where TXmlItem : XTypedElement
    {
        /// <summary>
        /// Holds the wrapper items; changes to it after Initialize are written through to the XML
        /// collections.
        /// </summary>
        private ObservableCollection<TItem> Collection { get; }
        private bool _isInitialized = false;

        /// <summary>
        /// May return null or an empty sequence when no XML collection exists yet;
        /// EnsureXmlCollections then creates one.
        /// </summary>
        protected abstract IEnumerable<IList<TXmlItem>> GetAllXmlCollections();


        protected abstract void InitializeXmlCollection();


        protected abstract IEnumerable<IEnumerable<TXmlItem>> GroupByFfs(IEnumerable<TXmlItem> xmlItems);

        protected abstract TItem CreateItemFromFfsGroup(IEnumerable<TXmlItem> ffsXmlGroup);

        internal FfsXmlWrapperCollection()
        {
            this.Collection = new ObservableCollection<TItem>();
        }

        /// <summary>
        /// Must call this method to initialize me!
        /// </summary>
        public FfsXmlWrapperCollection<TItem, TXmlItem> Initialize()
        {
            if (_isInitialized)
            {
                throw new InvalidOperationException("Already initialized");
            }

            // The change handler is attached only after loading, so filling the collection here
            // writes nothing back to the XML.
            var allXmlCollections = GetAllXmlCollections();

            if (allXmlCollections != null)
            {
                var allXmlItems = from collection in allXmlCollections
                                  from xmlItem in collection
                                  select xmlItem;
                // Null XML items and items the subclass excludes are dropped before grouping.
                allXmlItems = allXmlItems.ExceptNulls();
                allXmlItems = allXmlItems.Where(IncludeXmlItemInCollection);

                // now group the join table by ffs so that I have
                // a table of item + ffs.
                foreach (var ffsGroup in GroupByFfs(allXmlItems))
                {
                    var item = CreateItemFromFfsGroup(ffsGroup);
                    // Cast to object so a null check also compiles for value-type items; null
                    // groups are skipped.
                    if ((object)item != null)
                    {
                        int index = GetInsertionIndex(item);
                        Collection.Insert(index, item);
                    }
                }
            }

            this.Collection.CollectionChanged += OnCollectionChanged;

            _isInitialized = true;

            return this;
        }

        /// <summary>
        /// Ensures this collection is initialized and has xml collections backing us, returning the backing xml collections.
        /// </summary>
        protected IEnumerable<IList<TXmlItem>> EnsureXmlCollections()
        {
            // Creates the XML collections only when they are first needed, so an empty item set
            // adds no empty XML container.
            var xmlCollections = GetAllXmlCollections();

            if (xmlCollections == null || !xmlCollections.Any())
            {
                InitializeXmlCollection();
                xmlCollections = GetAllXmlCollections();
            }

            return xmlCollections;
        }

        protected virtual bool IncludeXmlItemInCollection(TXmlItem item)
        {
            return true;
        }

        protected virtual int GetInsertionIndex(TItem item)
        {
            // Add to the end by default.
            return this.Collection.Count;
        }

        /// <summary>
        /// An XML object already held by any collection is left as it is. A missing one goes into
        /// the first collection as itself and into every other collection as a clone. The item's
        /// set then gains those clones.
        /// </summary>
        private void AddItemXmlAsNecessary(IEnumerable<IList<TXmlItem>> xmlCollections, IList newItems)
        {
            if (newItems == null || newItems.Count < 1)
            {
                return;
            }

            // For each new item added, it may have multiple xml objects attached to it (in the ffs values).
            // We want to add each xml fragment to only one xml collection of the possibly many containing it.
            // Unfortunately, equality checks on XElement only compare references, not just the values, so 
            // deciding if something is missing from the collections isn't as straight forward as it might seem.
            foreach (IFfsXmlWrapper<TXmlItem> item in newItems)
            {
                var ffs = item.FfsXmlSet;

                var missingXmlObjects = new List<TXmlItem>();

                foreach (TXmlItem xmlObject in ffs)
                {
                    // Check if it's already in any of the collections.
                    if (!xmlCollections.Any(c => c.Contains(xmlObject)))
                    {
                        // For each xml collection, add it if it's the first xml collection.
                        foreach (var xmlCollection in xmlCollections)
                        {
                            // First() is evaluated again on each pass; the sequence must yield the
                            // same first list each time for this check to work.
                            if (xmlCollection == xmlCollections.First())
                            {
                                xmlCollection.Add(xmlObject);
                            }
                            else
                            {
                                // Create a copy of the xml object to add to all the remaining xml collections.
                                var missingXmlCopy = (TXmlItem)xmlObject.Clone();

                                xmlCollection.Add(missingXmlCopy);

                                missingXmlObjects.Add(missingXmlCopy);
                            }
                        }
                    }
                }

                // Add any new ffs entries.
                if (missingXmlObjects.Any())
                {
                    // The clones join the item's set so that a later remove finds them in their
                    // collections too.
                    item.FfsXmlSet = ffs.Concat(missingXmlObjects);
                }
            }
        }

        /// <summary>
        /// Each XML object is removed from the first collection that holds it, then the search
        /// stops for that object.
        /// </summary>
        private void RemoveItemXmlAsNecessary(IEnumerable<IList<TXmlItem>> xmlCollections, IList itemsToRemove)
        {
            // Removed old ffs entries.
            foreach (IFfsXmlWrapper<TXmlItem> removingPair in itemsToRemove)
            {
                foreach (var xmlObject in removingPair.FfsXmlSet)
                {
                    foreach (var xmlCollection in xmlCollections)
                    {
                        // Only remove it from the collection that contains it.
                        if (xmlCollection.Contains(xmlObject))
                        {
                            xmlCollection.Remove(xmlObject);

                            break;
                        }
                    }
                }
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Clear raises Reset with no old items, so every XML collection is emptied and the
                // remaining items are added again.
                case NotifyCollectionChangedAction.Reset:
                    {
                        // Clear all the xml collections and re-add the current items.
                        var collections = GetAllXmlCollections();

                        if (collections != null)
                        {
                            foreach (var collection in collections)
                            {
                                collection.Clear();
                            }
                        }

                        // With no items left, no XML collection is created.
                        if ((this.Collection.Count > 0))
                        {
                            collections = this.EnsureXmlCollections();
                            this.AddItemXmlAsNecessary(collections, this.Collection);
                        }

                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        RemoveItemXmlAsNecessary(this.EnsureXmlCollections(), e.OldItems);
                        break;
                    }
                case NotifyCollectionChangedAction.Add:
                    {
                        AddItemXmlAsNecessary(this.EnsureXmlCollections(), e.NewItems);
                        break;
                    }
                // Setting the indexer raises Replace; the old item's XML goes before the new
                // item's XML comes in.
                case NotifyCollectionChangedAction.Replace:
                    {
                        var collections = EnsureXmlCollections();

                        RemoveItemXmlAsNecessary(collections, e.OldItems);
                        AddItemXmlAsNecessary(collections, e.NewItems);
                        break;
                    }
            }
        }

        #region IList<T>

        /// <summary>
        /// Only Clear, Add and Remove check initialization; Insert, RemoveAt and the indexer go
        /// straight to the inner collection.
        /// </summary>
        public void Clear()
        {
            if (!_isInitialized)
            {
                throw new InvalidOperationException("Not initialized");
            }

            this.Collection.Clear();
        }

        public void CopyTo(TItem[] array, int arrayIndex)
        {
            this.Collection.CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public int Count
        {
            get { return Collection.Count; }
        }

        public void Add(TItem item)
        {
            if ((Object)item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (!_isInitialized)
            {
                throw new InvalidOperationException("Not initialized");
            }
            this.Collection.Add(item);
        }

        public bool Remove(TItem item)
        {
            if ((Object)item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (!_isInitialized)
            {
                throw new InvalidOperationException("Not initialized");
            }

            return this.Collection.Remove(item);
        }

        public bool Contains(TItem item)
        {
            if ((Object)item == null)
            {
                throw new ArgumentNullException("item");
            }

            return this.Collection.Contains(item);
        }

        public IEnumerator<TItem> GetEnumerator()
        {
            return this.Collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.Collection.GetEnumerator();
        }


        public int IndexOf(TItem item)
        {
            return this.Collection.IndexOf(item);
        }

        public void Insert(int index, TItem item)
        {
            this.Collection.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            this.Collection.RemoveAt(index);
        }


        public TItem this[int index]
        {
            get
            {
                return this.Collection[index];
            }
            set
            {
                this.Collection[index] = value;
            }
        }

        #endregion
    }
}
