/*
 * Wraps a datasource-dependencies XML element as a typed object. Its column, column-instance and
 * style children and its multi-valued datasource attribute are exposed as lists that are created
 * lazily and bound to this element. Lookup helpers filter the column and column-instance lists by
 * name and pick out ad-hoc calculated fields. GetAdhocCalculatedFieldColumnInstances feeds each
 * column instance's column references back through FindColumnsByName. The static constructor fills
 * a child-name-to-type map and an unordered content model shared by every instance, while each
 * instance registers the child order column, column-instance, style. An extension method selects
 * dependency blocks by data source name.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Schema;

    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

    using global::Xml.Schema.Linq;

    /// <summary>
    /// Contains extended properties for columns used in a worksheet.
    /// </summary>
    public class DataSourceDependencies : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Duplicates the current object.
        /// </summary>
        /// <returns>A copy of the object.</returns>
        public override XTypedElement Clone()
        {
            // The generic argument makes the copy a DataSourceDependencies, so the returned
            // XTypedElement can be cast back to this class.
            return XTypedServices.CloneXTypedElement<DataSourceDependencies>(this);
        }

        /// <summary>
        /// Looks for columns by name.
        /// </summary>
        /// <param name="columnName">The <see cref="Column.Name"/></param>
        /// <returns>The <see cref="Column"/></returns>
        public IEnumerable<Column> FindColumnsByName(string columnName)
        {
            // Reading Column goes through its lazy getter, so this check also creates the backing
            // list on first use.
            if (Column == null)
            {
                yield break;
            }

            foreach (var column in Column)
            {
                // Name holds a list of attribute values, so a column matches when any one of them
                // equals columnName under SeldavexConstants.CaseSensitiveStringComparer. Because
                // the method uses yield, nothing is scanned until the caller enumerates the
                // result.
                if (column.Name.ContainsValue(columnName, SeldavexConstants.CaseSensitiveStringComparer))
                {
                    // Every matching column is returned in list order, so two columns sharing a
                    // name value both come back.
                    yield return column;
                }
            }
        }

        /// <summary>
        /// Looks for column instances by name.
        /// </summary>
        /// <param name="columnInstanceName">The <see cref="ColumnInstance.Name"/> </param>
        /// <returns>The <see cref="ColumnInstance"/></returns>
        internal IEnumerable<ColumnInstance> FindColumnInstancesByName(string columnInstanceName)
        {
            if (ColumnInstance == null)
            {
                yield break;
            }

            foreach (var column in ColumnInstance)
            {
                // Uses the same matching as FindColumnsByName, applied to the Name values of the
                // column-instance children.
                if (column.Name.ContainsValue(columnInstanceName, SeldavexConstants.CaseSensitiveStringComparer))
                {
                    yield return column;
                }
            }
        }

        /// <summary>
        /// The list of contained columns that are ad-hoc calculated fields.
        /// </summary>
        internal IEnumerable<Column> GetAdhocCalculatedFieldColumns()
        {
            if (Column == null)
            {
                yield break;
            }

            foreach (var column in Column)
            {
                // Membership rests entirely on IsAdhocCalculatedField, and the list is filtered
                // lazily in list order.
                if (column.IsAdhocCalculatedField())
                {
                    yield return column;
                }
            }
        }

        /// <summary>
        /// The list of contained column instances that refer to columns which are ad-hoc calculated fields.
        /// </summary>
        internal IEnumerable<ColumnInstance> GetAdhocCalculatedFieldColumnInstances()
        {
            if (ColumnInstance == null)
            {
                yield break;
            }

            foreach (var columnInstance in ColumnInstance)
            {
                // A column instance's Column attribute can carry several values, and each value
                // returned by NonEmptyAttributeValues is resolved separately to the columns
                // bearing that name.
                foreach (var columnName in columnInstance.Column.NonEmptyAttributeValues())
                {
                    // FindColumnsByName is lazy, so IsNullOrEmpty and Any below each enumerate the
                    // column list again for this name.
                    var columns = FindColumnsByName(columnName);
                    // An instance qualifies when at least one column it references is an ad-hoc
                    // calculated field. A reference that resolves to no column is simply passed
                    // over.
                    if (!columns.IsNullOrEmpty() && columns.Any(col => col.IsAdhocCalculatedField()))
                    {
                        yield return columnInstance;
                        // Stops at the first qualifying reference, so an instance whose Column
                        // attribute names two ad-hoc columns, A and B, is yielded once rather than
                        // twice.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the typed element to .NET value.
        /// </summary>
        /// <param name="xe">The <see cref="XElement"/> to convert.</param>
        /// <returns>The <see cref="DataSourceDependencies"/> value of the typed element.</returns>
        public static explicit operator DataSourceDependencies(XElement xe)
        {
            // Builds the typed wrapper for an existing XElement through the shared
            // LinqToXsdTypeManager instance, which the IXMetaData members below also return.
            return XTypedServices.ToXTypedElement<DataSourceDependencies>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Stays null until the Column getter or a non-null assignment creates it, and is reset to
        /// null when Column is assigned null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Column> _columnElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ColumnInstance> _columnInstanceElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<StylesheetStyle> _styleElements;

        /// <summary>
        /// Backs DataSource and follows the same null-until-used lifecycle as the element lists
        /// above it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _dataSourceAttributes;

        ///<summary>
        /// The <see cref="Column"/>.
        ///</summary>
        public IList<Column> Column
        {
            get
            {
                // The first read creates a list bound to this element's unqualified column
                // children, so the getter never hands back null.
                if (_columnElements == null)
                {
                    _columnElements = new XFeatureFlagTypedElementList<Column>(this, LinqToXsdTypeManager.Instance, XName.Get("column", ""));
                }
                return _columnElements;
            }

            set
            {
                // Assigning null calls Clear on any existing list and then drops it; the next read
                // of Column builds a fresh list.
                if (value == null)
                {
                    if (_columnElements != null)
                    {
                        _columnElements.Clear();
                        _columnElements = null;
                    }
                }

                else
                {
                    // With no list yet, Initialize builds one from value. Otherwise SetList puts
                    // value's items into the existing list object, so references already held to
                    // it stay valid.
                    if (_columnElements == null)
                    {
                        _columnElements = XFeatureFlagTypedElementList<Column>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("column", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(_columnElements, value);
                    }
                }
            }
        }

        ///<summary>
        /// The <see cref="ColumnInstance"/>.
        ///</summary>
        public IList<ColumnInstance> ColumnInstance
        {
            get
            {
                // Follows the same lazy creation as Column, bound to unqualified column-instance
                // children.
                if (_columnInstanceElements == null)
                {
                    _columnInstanceElements = new XFeatureFlagTypedElementList<ColumnInstance>(this, LinqToXsdTypeManager.Instance, XName.Get("column-instance", ""));
                }
                return _columnInstanceElements;
            }

            set
            {
                if (value == null)
                {
                    if (_columnInstanceElements != null)
                    {
                        _columnInstanceElements.Clear();
                        _columnInstanceElements = null;
                    }
                }

                else
                {
                    if (_columnInstanceElements == null)
                    {
                        _columnInstanceElements = XFeatureFlagTypedElementList<ColumnInstance>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("column-instance", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(_columnInstanceElements, value);
                    }
                }
            }
        }

        ///<summary>
        /// The <see cref="StylesheetStyle"/>.
        ///</summary>
        public IList<StylesheetStyle> Style
        {
            get
            {
                // Follows the same lazy creation, bound to unqualified style children typed as
                // StylesheetStyle.
                if (_styleElements == null)
                {
                    _styleElements = new XFeatureFlagTypedElementList<StylesheetStyle>(this, LinqToXsdTypeManager.Instance, XName.Get("style", ""));
                }
                return _styleElements;
            }

            set
            {
                if (value == null)
                {
                    if (_styleElements != null)
                    {
                        _styleElements.Clear();
                        _styleElements = null;
                    }
                }

                else
                {
                    if (_styleElements == null)
                    {
                        _styleElements = XFeatureFlagTypedElementList<StylesheetStyle>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("style", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(_styleElements, value);
                    }
                }
            }
        }

        ///<summary>
        /// The <c>datasource</c> attribute.
        ///</summary>
        public XFeatureFlagTypedAttributeList<string> DataSource
        {
            get
            {
                if (_dataSourceAttributes == null)
                {
                    // The datasource attribute list is created with the built-in XSD string type,
                    // so each value is read and written as plain text.
                    _dataSourceAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("datasource", ""), XmlTypeCode.String);
                }
                return _dataSourceAttributes;
            }

            set
            {
                // Null handling mirrors the element-list setters: clear the existing list, then
                // drop it.
                if (value == null)
                {
                    if (_dataSourceAttributes != null)
                    {
                        _dataSourceAttributes.Clear();
                        _dataSourceAttributes = null;
                    }
                }

                else
                {
                    if (_dataSourceAttributes == null)
                    {
                        _dataSourceAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("datasource", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_dataSourceAttributes, value);
                    }
                }
            }
        }


        /// <summary>
        /// Ties this type to the unqualified datasource-dependencies element name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName => XName.Get("datasource-dependencies", "");

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin => SchemaOrigin.Fragment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager => LinqToXsdTypeManager.Instance;

        /// <summary>
        /// Shared by every instance, filled once by the static constructor, and handed out as is by
        /// LocalElementsDictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        static DataSourceDependencies()
        {
            // The dictionary must exist before BuildElementDictionary adds to it, so this order
            // cannot be swapped.
            localElementDictionary = new Dictionary<XName, Type>();
            BuildElementDictionary();
            // Declares the three child names as items of an unordered sequence model that
            // GetContentModel returns for every instance.
            contentModel = new UnorderedSequenceContentModelEntity(
                new UnorderedSequenceItemContentModelEntity(XName.Get("column", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("column-instance", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("style", ""), true)
            );
        }

        public DataSourceDependencies() {
            // Indexes 0 to 2 register the child order column, then column-instance, then style for
            // this instance.
            RegisterChildElementOrder(XName.Get("column", ""), 0);
            RegisterChildElementOrder(XName.Get("column-instance", ""), 1);
            RegisterChildElementOrder(XName.Get("style", ""), 2);
        }

        private static void BuildElementDictionary()
        {
            // Maps each unqualified child name to the class that wraps it. A repeated key would
            // make Add throw during static construction.
            localElementDictionary.Add(XName.Get("column", ""), typeof(Column));
            localElementDictionary.Add(XName.Get("column-instance", ""), typeof(ColumnInstance));
            localElementDictionary.Add(XName.Get("style", ""), typeof(StylesheetStyle));
        }

        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }

    internal static class DataSourceDependenciesExtensions
    {
        /// <summary>
        /// A null collection yields nothing. Otherwise each dependencies block whose datasource
        /// attribute list contains dataSourceName under the shared comparer is yielded lazily, in
        /// input order.
        /// </summary>
        public static IEnumerable<DataSourceDependencies> FindByDataSourceName(this IEnumerable<DataSourceDependencies> collection, string dataSourceName)
        {
            if (collection == null)
            {
                yield break;
            }

            foreach (var dependencies in collection)
            {
                if (dependencies.DataSource.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer))
                {
                    yield return dependencies;
                }
            }
        }
    }
}
