/*
 * Supplies the shared behavior of every workbook column: finding and rewriting what a column
 * references, locating the column's instances in the workbook XML, and copying a column into
 * another data source. Most operations build a DependencySearch scoped to this one column,
 * subscribe to one of its events, and then call Execute; handlers either collect what is reported
 * or set a Replacement value on the event args for the search to apply. CopyTo creates the copy
 * through the subclass's Copy, settles name conflicts, and then clones the matching column
 * instances, style encodings and default sorts into each matching destination XML element,
 * renaming references as it goes. Subclasses supply the caption, visibility, copy and flush
 * behavior, and may react to Id changes through OnIdChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Abstract base for columns; the four interfaces are implemented here on top of
    /// DependencySearch and the Id/Name pair, leaving subclass-specific storage to the abstract
    /// members.
    /// </summary>
    public abstract class ColumnBase
        : IDataSourceDependencies, IParameterDependencies, IBufferChanges, IHasUniqueId
    {
        /// <summary>
        /// The owning data source is required and cannot be changed later because DataSource has
        /// only a getter.
        /// </summary>
        protected internal ColumnBase(DataSource ds)
        {
            this.DataSource = Guard.AgainstNull(ds, nameof(ds));
        }

        /// <summary>
        /// Reference string made up of a data source name and a column name; every write goes
        /// through the setter so subclasses are told of each change, including the repeated renames
        /// made while CopyTo resolves conflicts.
        /// </summary>
        public ColumnReferenceString Id
        {
            get
            {
                return _id;
            }

            // OnIdChanged runs on every assignment, even when the new value equals the old one.
            set
            {
                _id = value;
                OnIdChanged();
            }
        }

        /// <summary>
        /// Not stored separately: it is read from Id each time, so renaming through Id also changes
        /// Name and the IHasUniqueId value.
        /// </summary>
        public string Name
        {
            get
            {
                return Id.ColumnName;
            }
        }

        public DataSource DataSource { get; }

        public abstract string FolderName { get; }

        public abstract ColumnType ColumnType { get; }

        public abstract bool IsRenamed { get; }

        public abstract bool IsHidden { get; set; }

        public abstract string Caption { get; set; }

        internal abstract string ExplicitCaption { get; }

        /// <summary>
        /// Reached only through IBufferChanges.FlushChanges in this class.
        /// </summary>
        protected abstract void OnFlushChanges();

        /// <summary>
        /// CopyTo calls this first and afterwards sets the caption, may replace the Id and adds the
        /// result to destination.KnownColumns.
        /// </summary>
        protected abstract ColumnBase Copy(DataSource destination);

        /// <summary>
        /// Collects each distinct shape name that the search reports for this column, compared
        /// case-sensitively and kept in the order first reported; a shape referenced several times
        /// appears once.
        /// </summary>
        public IEnumerable<string> GetShapeNames()
        {
            List<string> results = new List<string>();
            DependencySearch dependencySearch = new DependencySearch();
            dependencySearch.Scope.AddColumn(this);
            dependencySearch.ShapeFound +=
                (object sender, DependencySearch.ShapeFoundEventArgs e) =>
                {
                    if (!results.Contains(e.ShapeName, SeldavexConstants.CaseSensitiveStringComparer))
                    {
                        results.Add(e.ShapeName);
                    }
                };

            dependencySearch.Execute();
            return results;
        }

        /// <summary>
        /// Renames a shape reference inside this column and returns how many ShapeFound reports
        /// matched, so a shape referenced twice yields 2; null names throw ArgumentNullException.
        /// </summary>
        public int ReplaceShape(string shapeName, string newShapeName)
        {
            if (shapeName == null)
            {
                throw new ArgumentNullException(nameof(shapeName));
            }

            if (newShapeName == null)
            {
                throw new ArgumentNullException(nameof(newShapeName));
            }

            int replacements = 0;
            // Identical names return 0 without running a search; "Circle" to "circle" still
            // proceeds because the comparison is case-sensitive.
            if (SeldavexConstants.CaseSensitiveStringComparer.Equals(shapeName, newShapeName))
            {
                return replacements;
            }

            DependencySearch dependencySearch = new DependencySearch();
            dependencySearch.Scope.AddColumn(this);
            // The handler assigns ReplacementShapeName only for reports whose name matches
            // exactly; all other shape references are left untouched.
            dependencySearch.ShapeFound +=
                (object sender, DependencySearch.ShapeFoundEventArgs e) =>
                {
                    if (SeldavexConstants.CaseSensitiveStringComparer.Equals(shapeName, e.ShapeName))
                    {
                        e.ReplacementShapeName = newShapeName;
                        replacements++;
                    }
                };

            dependencySearch.Execute();
            return replacements;
        }

        /// <summary>
        /// Gathers the XML column instance elements that refer to this column from data sources,
        /// their dependency blocks, data source relationships, shared views and worksheet views,
        /// then groups them into ColumnInstance wrappers; a data source not attached to a workbook
        /// yields an empty list.
        /// </summary>
        internal IList<ColumnInstance> GetColumnInstances()
        {
            if (DataSource.Workbook == null)
            {
                return new List<ColumnInstance>();
            }

            var workbook = DataSource.Workbook.XFile.Workbook;
            var dataSourceName = DataSource.Name;
            // Instance Column attributes are compared against the bracketed form, so a column
            // named Sales is matched as [Sales].
            var columnName = Name.WrapWithSquareBrackets();

            // The same element can be reached from more than one place in the scan; the set
            // compares by string form so it is kept once.
            var dependencies = new HashSet<Physical.ColumnInstance>(ToStringComparer<Physical.ColumnInstance>.Instance);

            // Pull all the ColumnInstance elements that may come from us.

// data source dependencies are organized by data source, then sorted. For sanity and brevity we still
            // filter by source and column before pulling the instance.
            foreach (var ds in workbook.DataSources)
            {
                // Each child is checked twice: once as our own data source holding instances
                // directly, once for the dependency blocks it carries.
                foreach (var child in ds.DataSource)
                {
                    // the column instances that corresponds directly to our data source.
                    if (child.Name.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer))
                    {
                        // The continue moves straight to the next child, so a matching child with
                        // no instances also has its DataSourceDependencies block skipped.
                        if (child.ColumnInstance.IsNullOrEmpty())
                        {
                            continue;
                        }

                        foreach (var instance in child.ColumnInstance)
                        {
                            // The Column attribute can hold more than one value, and a match on
                            // any of them is enough.
                            if (!instance.Column.ContainsValue(columnName, SeldavexConstants.CaseSensitiveStringComparer))
                            {
                                continue;
                            }

                            dependencies.Add(instance);
                        }
                    }

                    // column instances in a data source dependency
                    if (child.DataSourceDependencies != null)
                    {
                        // Only dependency blocks naming our data source and carrying instances are
                        // examined.
                        foreach (var dependency in child.DataSourceDependencies)
                        {
                            if (!dependency.DataSource.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer) ||
                                dependency.ColumnInstance == null)
                            {
                                continue;
                            }

                            foreach (var instance in dependency.ColumnInstance)
                            {
                                if (!instance.Column.ContainsValue(columnName, SeldavexConstants.CaseSensitiveStringComparer))
                                {
                                    continue;
                                }

                                dependencies.Add(instance);
                            }
                        }
                    }
                }
            }

            // Cross data source dependencies.
            foreach (var relationships in workbook.DataSourceRelationships)
            {
                // Relationship dependencies are filtered by the same data source and column tests
                // as above.
                foreach (var dependency in relationships.DataSourceDependencies)
                {
                    if (!dependency.DataSource.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer) ||
                        dependency.ColumnInstance == null)
                    {
                        continue;
                    }

                    foreach (var instance in dependency.ColumnInstance)
                    {
                        if (!instance.Column.ContainsValue(columnName, SeldavexConstants.CaseSensitiveStringComparer))
                        {
                            continue;
                        }

                        dependencies.Add(instance);
                    }
                }
            }

            // Shared views dependencies.
            foreach (var sharedViews in workbook.SharedViews)
            {
                // Shared views without a dependency block are skipped before filtering.
                foreach (var sharedView in sharedViews.SharedView)
                {
                    if (sharedView.DataSourceDependencies == null)
                    {
                        continue;
                    }

                    foreach (var dependency in sharedView.DataSourceDependencies)
                    {
                        if (!dependency.DataSource.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer) ||
                            dependency.ColumnInstance == null)
                        {
                            continue;
                        }

                        foreach (var instance in dependency.ColumnInstance)
                        {
                            if (!instance.Column.ContainsValue(columnName, SeldavexConstants.CaseSensitiveStringComparer))
                            {
                                continue;
                            }

                            dependencies.Add(instance);
                        }
                    }
                }
            }

            // Worksheet View dependencies
            foreach (Physical.Workbook.WorksheetsLocalType worksheets in workbook.Worksheets)
            {
                // Walks worksheets, their tables, then views, applying the same data source and
                // bracketed column filter to each view's dependency blocks.
                foreach (Physical.Workbook.WorksheetsLocalType.WorksheetLocalType worksheet in worksheets.Worksheet)
                {
                    foreach (Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType table in worksheet.Table)
                    {
                        foreach (Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.ViewLocalType view in table.View)
                        {
                            foreach (DataSourceDependencies dependency in view.DataSourceDependencies)
                            {
                                if (!dependency.DataSource.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer) ||
                                    dependency.ColumnInstance == null)
                                {
                                    continue;
                                }

                                foreach (var instance in dependency.ColumnInstance)
                                {
                                    if (!instance.Column.ContainsValue(columnName, SeldavexConstants.CaseSensitiveStringComparer))
                                    {
                                        continue;
                                    }

                                    dependencies.Add(instance);
                                }
                            }
                        }
                    }
                }
            }

            // Instances sharing a name are merged into one ColumnInstance, each wrapper pointing
            // back to this column and its data source.
            return dependencies
                  .GroupBy(i => i.Name.DefaultNonEmptyValue()) // name is a required attribute, but sometimes whitespace is stored as part of it so have to guard against that.
                  .Select(
                iGroup => new ColumnInstance(iGroup, this.DataSource, this)
                    ).ToList();
        }

        /// <summary>
        /// Rewrites the data source part of Id to the current DataSource.Name; it reads the name at
        /// call time, so it must run after the data source has been renamed, and it triggers
        /// OnIdChanged through the setter.
        /// </summary>
        internal void DataSourceNameChanged()
        {
            Id = Id.ReplaceDataSourceName(Id.DataSourceName, DataSource.Name);
        }

        /// <summary>
        /// Rescans the whole workbook on each call through GetColumnInstances and then keeps
        /// instances whose Id equals the given one.
        /// </summary>
        internal IList<ColumnInstance> FindColumnInstances(ColumnReferenceString columnInstanceId)
        {
            return GetColumnInstances().Where(x => x.Id == columnInstanceId).ToList();
        }

        /// <summary>
        /// Empty hook called after every Id assignment; overriders run before the setter returns.
        /// </summary>
        protected virtual void OnIdChanged()
        {
        }

        /// <summary>
        /// The unique id is the column name alone, without the data source name.
        /// </summary>
        string IHasUniqueId.UniqueId => Name;

        /// <summary>
        /// Rewrites references to a data source name inside this column so they point at
        /// newDataSource; validation runs in order: null arguments, workbook attachment, membership
        /// of newDataSource in the same workbook.
        /// </summary>
        void IDataSourceDependencies.ReplaceDataSourceReferences(string dataSourceName, DataSource newDataSource)
        {
            if (dataSourceName == null)
            {
                throw new ArgumentNullException(nameof(dataSourceName));
            }

            if (newDataSource == null)
            {
                throw new ArgumentNullException(nameof(newDataSource));
            }

            if (DataSource.Workbook == null)
            {
                throw new InvalidOperationException("Data source must be attached to a workbook.");
            }

            if (!DataSource.Workbook.DataSources.Contains(newDataSource))
            {
                throw new ArgumentException("Data Source must be in the same workbook.", nameof(newDataSource));
            }

            // Nothing to rewrite when the old name already equals the new data source's name under
            // ordinal comparison.
            if (dataSourceName.Equals(newDataSource.Name, StringComparison.Ordinal))
            {
                return;
            }

            var dependencySearch = new DependencySearch();
            dependencySearch.Scope.AddColumn(this);
            // Each data source reference the search finds in this column is checked
            // case-sensitively; only exact matches get the new name.
            dependencySearch.DataSourceFound +=
                (object s, DependencySearch.DataSourceFoundEventArgs e) =>
                {
                    if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.DataSourceName, dataSourceName))
                    {
                        e.ReplacementDataSourceName = newDataSource.Name;
                    }
                };

            dependencySearch.Execute();
        }

        /// <summary>
        /// Same shape as the data source replacement: validate, return early when the name is
        /// unchanged, then rename matching parameter references found in this column.
        /// </summary>
        void IParameterDependencies.ReplaceParameterReferences(string parameterName, Parameter newParameter)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException(nameof(parameterName));
            }

            if (newParameter == null)
            {
                throw new ArgumentNullException(nameof(newParameter));
            }

            if (DataSource.Workbook == null)
            {
                throw new InvalidOperationException("Data source must be attached to a workbook.");
            }

            // The replacement parameter must already belong to this column's workbook; otherwise
            // ArgumentException.
            if (!DataSource.Workbook.Parameters.Contains(newParameter))
            {
                throw new ArgumentException("Parameter must be in the same workbook.", nameof(newParameter));
            }

            if (parameterName.Equals(newParameter.Name, StringComparison.Ordinal))
            {
                return;
            }

            var dependencySearch = new DependencySearch();
            dependencySearch.Scope.AddColumn(this);
            dependencySearch.ParameterFound +=
                (object s, DependencySearch.ParameterFoundEventArgs e) =>
                {
                    if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ParameterName, parameterName))
                    {
                        e.ReplacementParameterName = newParameter.Name;
                    }
                };

            dependencySearch.Execute();
        }

        /// <summary>
        /// Explicit implementation that simply hands off to the subclass's OnFlushChanges.
        /// </summary>
        void IBufferChanges.FlushChanges()
        {
            OnFlushChanges();
        }

        /// <summary>
        /// Keeps the current caption, so copying into a data source that already has a column with
        /// that caption throws unless force is true.
        /// </summary>
        public IColumnCopyResult CopyTo(DataSource destination, bool force = false)
        {
            return CopyTo(destination, Caption, force);
        }

        /// <summary>
        /// Copies the column into destination under newCaption and returns the copy together with a
        /// map from old to new names; caption clashes throw unless force is set, while column name
        /// clashes are always resolved by incrementing.
        /// </summary>
        public IColumnCopyResult CopyTo(DataSource destination, string newCaption, bool force = false)
        {
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }

            if (newCaption == null)
            {
                throw new ArgumentNullException("newCaption");
            }

            // The copy is made and captioned before any conflict checks, because the caption
            // lookup below uses the copy's caption.
            ColumnBase copy = Copy(destination);
            copy.Caption = newCaption;

            // Adjust column name if necessary to avoid conflict with an existing column
            // with the same name. Tableau does this, and Tableau gets to make the rules.
            ColumnBase existingColWithSameCaption = destination.KnownColumns[copy.Caption];
            // With force the copy takes over the existing column's Id and that column is removed
            // from KnownColumns; without it the method throws before the copy is added to
            // KnownColumns.
            if (existingColWithSameCaption != null)
            {
                if (force)
                {
                    copy.Id = existingColWithSameCaption.Id;
                    destination.KnownColumns.Remove(existingColWithSameCaption);
                }
                else
                {
                    throw new InvalidOperationException("The destination data source already contains a column with the caption \"" + copy.Caption + "\"");
                }
            }

            // Each pass replaces the column name with its incremented form, repeating until the
            // destination no longer contains that name.
            while (destination.ContainsColumnName(copy.Name))
            {
                copy.Id = copy.Id.ReplaceColumnName(copy.Id.ColumnName, copy.Name.IncrementConflictBuster(ConflictBusterOption.None));
            }

            // Registered before the XML is rewritten, after the final name has been settled.
            destination.KnownColumns.Add(copy);

            var sourceColumnName = this.Name.WrapWithSquareBrackets();

            // Maps bracketed names from the source to their new names in the destination: first
            // the column itself, then every column instance name met below; keys compare
            // case-sensitively.
            Dictionary<string, string> colNameMap = new Dictionary<string, string>(SeldavexConstants.CaseSensitiveStringComparer);
            colNameMap.Add(sourceColumnName, copy.Name.WrapWithSquareBrackets());

            // Each data source wraps a set of XML elements; each destination element is paired
            // with the source element whose name MatchFeatureFlagName accepts, and unpaired
            // destination elements are skipped.
            var srcDataSources = ((IFfsXmlWrapper<Physical.WorkbookDataSources.DataSourceLocalType>)this.DataSource).FfsXmlSet;

            foreach (var xDestDataSource in ((IFfsXmlWrapper<Physical.WorkbookDataSources.DataSourceLocalType>)destination).FfsXmlSet)
            {
                var xSourceMatchDataSource = srcDataSources.FirstOrDefault(x => x.Untyped.Name.MatchFeatureFlagName(xDestDataSource.Untyped.Name));
                if (xSourceMatchDataSource == null)
                {
                    continue;
                }

                if (!xSourceMatchDataSource.ColumnInstance.IsNullOrEmpty())
                {
                    foreach (var columnInstance in xSourceMatchDataSource.ColumnInstance)
                    {
                        // Nothing to copy unless this referenced our column
                        if (!columnInstance.Column.ContainsValue(sourceColumnName, SeldavexConstants.CaseSensitiveStringComparer))
                        {
                            continue;
                        }

                        // Each non-empty instance name gets a target name, incremented until no
                        // instance in this destination element uses it; since the map is shared
                        // across destination elements, a name mapped once is reused later without
                        // a new conflict check.
                        foreach (var instanceName in columnInstance.Name.NonEmptyAttributeValues())
                        {
                            if (!colNameMap.ContainsKey(instanceName))
                            {
                                string targetName = instanceName;
                                while (xDestDataSource.ColumnInstance.Any(i => i.Name.ContainsValue(targetName, SeldavexConstants.CaseSensitiveStringComparer)))
                                {
                                    targetName = targetName.IncrementConflictBuster(ConflictBusterOption.BracketedColumnInstanceName);
                                }

                                colNameMap.Add(instanceName, targetName);
                            }
                        }

                        // The clone leaves the source XML untouched; its Column and Name
                        // attributes are then rewritten through the map.
                        var newColumnInstance = (Physical.ColumnInstance)columnInstance.Clone();
                        foreach (var attribute in newColumnInstance.Column)
                        {
                            attribute.Value = colNameMap[attribute.Value];
                        }

                        foreach (var attribute in newColumnInstance.Name)
                        {
                            attribute.Value = colNameMap[attribute.Value];
                        }

                        xDestDataSource.ColumnInstance.Add(newColumnInstance);
                    }
                }

                // encoding helps with reference lines, color, shape, and other things
                // like that when set in the UI.
                foreach (var style in xSourceMatchDataSource.Style)
                {
                    // May be null; a matching style is created in the destination only when a rule
                    // actually has to be added to it.
                    var targetStyle = xDestDataSource.Style.FindExactFeatureFlagNameElement(style);
                    foreach (var rule in style.StyleRule)
                    {
                        if (rule.Encoding.IsNullOrEmpty())
                        {
                            continue;
                        }

                        foreach (var encoding in rule.Encoding)
                        {
                            // An encoding is copied only when at least one field names our column
                            // or one of its instances, as recorded in the map.
                            if (!encoding.Field.Any(f => colNameMap.ContainsKey(f.Value)))
                            {
                                // Encoding has nothing to do with us.
                                continue;
                            }

                            foreach (var element in rule.Element)
                            {
                                // Target rules are found per element of the source rule; when none
                                // exist a style with the source style's XML name and a fresh rule
                                // are created.
                                var rules = targetStyle?.FindRulesByElement(element.Value);
                                if (rules.IsNullOrEmpty())
                                {
                                    if (targetStyle == null)
                                    {
                                        targetStyle = (Physical.StylesheetStyle)new XElement(style.Untyped.Name);
                                        xDestDataSource.Style.Add(targetStyle);
                                    }

                                    if (targetStyle.StyleRule == null)
                                    {
                                        targetStyle.StyleRule = new List<Physical.StylesheetStyle.StyleRuleLocalType>();
                                    }

                                    var newRule = new Physical.StylesheetStyle.StyleRuleLocalType();
                                    targetStyle.StyleRule.Add(newRule);
                                    rules = new[] { newRule };
                                }

                                foreach (var targetRule in rules)
                                {
                                    // Called for existing rules as well as newly created ones
                                    // before the encoding is appended.
                                    element.CopyToElement(targetRule);

                                    if (targetRule.Encoding == null)
                                    {
                                        targetRule.Encoding = new List<Physical.StylesheetStyle.StyleRuleLocalType.EncodingLocalType>();
                                    }

                                    // Only fields present in the map are renamed; fields naming
                                    // other columns keep their value.
                                    var newEncoding = (Physical.StylesheetStyle.StyleRuleLocalType.EncodingLocalType)encoding.Clone();
                                    foreach (var field in newEncoding.Field)
                                    {
                                        if (colNameMap.ContainsKey(field.Value))
                                        {
                                            field.Value = colNameMap[field.Value];
                                        }
                                    }

                                    // Appended, so encodings already on the target rule stay in
                                    // place.
                                    targetRule.Encoding.Add(newEncoding);
                                }
                            }
                        }
                    }
                }

                // Sorts whose columns mention a mapped name are cloned into the destination,
                // creating its default sorts element with the source's XML name when missing.
                foreach (var defaultSorts in xSourceMatchDataSource.DefaultSorts)
                {
                    var targetDefaultSorts = xDestDataSource.DefaultSorts.FindExactFeatureFlagNameElement(defaultSorts);
                    foreach (var sort in defaultSorts.Sort())
                    {
                        if (sort.Column.Any(c => colNameMap.ContainsKey(c.Value)))
                        {
                            if (targetDefaultSorts == null)
                            {
                                targetDefaultSorts = (Physical.DefaultSorts)new XElement(defaultSorts.Untyped.Name);
                                xDestDataSource.DefaultSorts.Add(targetDefaultSorts);
                            }

                            // The clone is converted back to the runtime type of the source sort
                            // before being used as an ISort.
                            var newSort = (Physical.ISort)Convert.ChangeType(sort.Clone(), sort.GetType());
                            foreach (var column in newSort.Column)
                            {
                                if (colNameMap.ContainsKey(column.Value))
                                {
                                    column.Value = colNameMap[column.Value];
                                }
                            }

                            targetDefaultSorts.AddSort(newSort);
                        }
                    }
                }
            }

            // Brackets are removed from both sides of each pair, so an entry [Sales] becomes Sales
            // in the result.
            return new ColumnCopyResult(copy, colNameMap.ToDictionary(x => x.Key.UnwrapSquareBrackets(), x => x.Value.UnwrapSquareBrackets()));
        }

        /// <summary>
        /// Shallow by default: only columns referenced directly by this one are passed to action.
        /// </summary>
        public void WalkColumnDependencies(Action<ColumnBase> action, TraversalStyle traversal = TraversalStyle.Shallow)
        {
            TraversalOptions options = new TraversalOptions() { Style = traversal };
            WalkColumnDependencies(action, options);
        }

        public void WalkColumnDependencies(Action<ColumnBase> action, TraversalOptions options)
        {
            WalkColumnDependencies(action, options, null);
        }

        /// <summary>
        /// Lists the column ids this column references, in order first reported, filling a missing
        /// data source name with our own and dropping entries ColumnReferenceNameComparer treats as
        /// equal.
        /// </summary>
        internal IList<ColumnReferenceString> GetColumnDependencyIds()
        {
            List<ColumnReferenceString> results = new List<ColumnReferenceString>();
            DependencySearch dependencySearch = new DependencySearch();
            dependencySearch.Scope.AddColumn(this);
            dependencySearch.ColumnFound +=
                (object s, DependencySearch.ColumnFoundEventArgs e) =>
                {
                    ColumnReferenceString colId = new ColumnReferenceString(e.DataSourceName, e.ColumnName, false);

                    // populate with our default data source name if not supplied.
                    if (string.IsNullOrEmpty(colId.DataSourceName))
                    {
                        colId = colId.ReplaceDataSourceName(colId.DataSourceName, DataSource.Name);
                    }

                    // The linear scan keeps the first form seen for each id.
                    if (!results.Any(x => ColumnReferenceNameComparer.Instance.Equals(x, colId)))
                    {
                        results.Add(colId);
                    }
                };

            dependencySearch.Execute();

            return results;
        }

        /// <summary>
        /// Calls action for each column found in this column's references, skipping null results
        /// and this column itself; seen is shared by every search in one walk.
        /// </summary>
        private void WalkColumnDependencies(Action<ColumnBase> action, TraversalOptions options, IList<ColumnBase> seen)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // Track columns walked to avoid infinite recursion.
            if (seen == null)
            {
                seen = new List<ColumnBase>();
            }

            Action<ColumnBase> searchColumnForDependencies =
                (ColumnBase column) =>
                {
                    DependencySearch dependencySearch = new DependencySearch();
                    dependencySearch.Scope.AddColumn(column);
                    dependencySearch.ColumnFound +=
                        (object s, DependencySearch.ColumnFoundEventArgs e) =>
                        {
                            // With IncludeDuplicates the seen check is bypassed but the column is
                            // still appended, so seen can hold repeats.
                            if (e.Column != null && e.Column != this && (options.IncludeDuplicates || !seen.Contains(e.Column)))
                            {
                                action(e.Column);
                                seen.Add(e.Column);
                            }
                        };

                    dependencySearch.Execute();
                };

            searchColumnForDependencies(this);
            // Deep mode searches each distinct column found in the first pass once; columns found
            // during that pass are reported but not searched themselves. Example: A uses B, B uses
            // C, C uses D; a deep walk from A reports B then C, and never D.
            if (options.Style == TraversalStyle.Deep)
            {
                // Use a copy because the search will introduce additional things to walk.
                foreach (ColumnBase dependency in seen.Distinct().ToList())
                {
                    searchColumnForDependencies(dependency);
                }
            }
        }

        /// <summary>
        /// When options are not given, default(TraversalOptions) is used.
        /// </summary>
        public void WalkParameterDependencies(Action<Parameter> action, TraversalOptions options = default)
        {
            WalkParameterDependencies(action, options, null);
        }

        /// <summary>
        /// Calls action for each parameter referenced by this column and, in Deep mode, by each
        /// column that WalkColumnDependencies reaches with the same options; one seen list covers
        /// all those searches.
        /// </summary>
        private void WalkParameterDependencies(Action<Parameter> action, TraversalOptions options, IList<Parameter> seen)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // Track parameters walked to avoid infinite recursion.
            if (seen == null)
            {
                seen = new List<Parameter>();
            }

            Action<ColumnBase> searchColumnForParameters =
                (ColumnBase column) =>
                {
                    DependencySearch dependencySearch = new DependencySearch();
                    dependencySearch.Scope.AddColumn(column);
                    dependencySearch.ParameterFound +=
                        (object s, DependencySearch.ParameterFoundEventArgs e) =>
                        {
                            // Without IncludeDuplicates each parameter is reported once per walk;
                            // with it nothing is added to seen, so a parameter is reported every
                            // time it is found.
                            if (e.Parameter != null && !seen.Contains(e.Parameter))
                            {
                                action(e.Parameter);
                                if (!options.IncludeDuplicates)
                                {
                                    seen.Add(e.Parameter);
                                }
                            }
                        };

                    dependencySearch.Execute();
                };

            searchColumnForParameters(this);
            if (options.Style == TraversalStyle.Deep)
            {
                // The column walk keeps its own seen list, so IncludeDuplicates also governs
                // whether a dependency column is searched more than once.
                WalkColumnDependencies(
                    (ColumnBase c) =>
                    {
                        searchColumnForParameters(c);
                    },
                    options);
            }
        }

        /// <summary>
        /// Caption may be null; an empty string is returned then.
        /// </summary>
        public override string ToString()
        {
            return Caption ?? string.Empty;
        }

        /// <summary>
        /// Only ever written through the Id setter.
        /// </summary>
        private ColumnReferenceString _id;
    }
}
