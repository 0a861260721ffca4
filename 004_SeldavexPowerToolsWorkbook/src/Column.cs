/*
 * Wraps one logical column that is backed by one or more physical XML column elements, one per
 * copy of the data source XML, and keeps those elements in step. Assigning the XML set derives the
 * column id, default data type, comment and folder from the first element. Property setters then
 * write to every element, and most of them mark the column dirty. OnFlushChanges writes the
 * pending comment back and turns a dependency column into real columns by cloning the first
 * element into each data source XML. It also replaces copies of this column elsewhere in the
 * workbook with a clone. Reads usually return the first usable value across the set, with a
 * fallback when none has one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.TextStyles;
using static System.String;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Represent a column in the workbook.
    /// </summary>
    public class Column : ColumnBase, IFfsXmlWrapper<Physical.Column>
    {
        /// <summary>
        /// Held as an array so repeated enumeration and First calls always see the same elements.
        /// </summary>
        private IEnumerable<Physical.Column> _ffsXmlSet;

        /// <summary>
        /// When true, the first flush with pending changes adds a clone of the first element to
        /// every data source XML, switches the set to those clones and clears the flag.
        /// </summary>
        private bool _isDependencyColumn;

        /// <summary>
        /// Set by caption, role, data type and comment changes. Only while it is true does a flush
        /// rewrite comments and materialize a dependency column.
        /// </summary>
        protected bool IsDirty;
        /// <summary>
        /// Data type recorded when the XML was not marked as customized. It is null otherwise, and
        /// then any later DataType assignment compares unequal and marks the column customized.
        /// </summary>
        private ColumnDataType? _defaultDataType;
        private string _folderName;
        private FormattedTextBlock _comment;

        /// <summary>
        /// Assigns through the property so all derived state is computed on construction.
        /// </summary>
        internal Column(IEnumerable<Physical.Column> ffsXmlSet, DataSource ds, bool isDependencyColumn) : base(ds)
        {
            FfsXmlSet = ffsXmlSet;
            _isDependencyColumn = isDependencyColumn;
        }

        protected IEnumerable<Physical.Column> FfsXmlSet
        {
            get { return _ffsXmlSet; }
            set
            {
                // An empty set is rejected because First is used throughout this class.
                Guard.AgainstNullOrEmpty(value, nameof(value));

                // The array must be stored before anything below runs, because RawName and
                // DataType read it back.
                _ffsXmlSet = value.ToArray();

                var first = _ffsXmlSet.First();

                // A failure to build the id is logged with the offending XML and rethrown
                // unchanged.
                try
                {
                    // note use of RawName - this will be the full column, eg [Calculation]
                    Id = new ColumnReferenceString(
                        DataSource.Name, RawName.UnwrapSquareBrackets(), false);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Errored column XML: {0}", _ffsXmlSet);
                    throw;
                }

                // A missing or false customized flag on the first element means the current data
                // type is treated as the default.
                if (!first.DataTypeCustomized.NonEmptyAttributeValues().FirstOrDefault().GetValueOrDefault())
                    _defaultDataType = DataType;
                else
                    _defaultDataType = null;

                var textStyleResolver = new ColumnCommentStyleResolver();

                if (first.Desc != null)
                {
                    // If several descriptions hold formatted text, the last one wins. Each
                    // assignment goes through Comment, so the change handler moves to the newest
                    // block.
                    foreach (var desc in first.Desc)
                    {
                        if (desc.FormattedText.Any())
                        {
                            Comment = new FormattedTextBlock(desc.FormattedText, textStyleResolver, null);
                        }
                    }
                }

                // Guarantees a non-null comment for OnFlushChanges. On a later reassignment, the
                // previous comment is kept unless the new first element has a description.
                if (Comment == null)
                    Comment = new FormattedTextBlock(textStyleResolver, null);

                // Searches folders in every data source XML. If none contains this column,
                // _folderName keeps its earlier value, which is null on first assignment.
                var folders = ((IFfsXmlWrapper<Physical.WorkbookDataSources.DataSourceLocalType>)DataSource).FfsXmlSet.SelectMany(dsXml =>
                    dsXml.FindFoldersContainingItemName(RawName))
                    .Distinct();

                if (!folders.IsNullOrEmpty())
                {
                    _folderName = folders.First().Name.DefaultNonEmptyValue();
                }
            }
        }

        /// <summary>
        /// The column name as it appears in the underlying XML, including square brackets.
        /// </summary>
        private string RawName { get { return FfsXmlSet.First().Name.DefaultNonEmptyValue(); } }

        public override string FolderName
        {
            get { return _folderName; }
        }

        /// <summary>
        /// Gets the column type.
        /// </summary>
        /// <value>
        /// The column type.
        /// </value>
        public override ColumnType ColumnType { get; }

        /// <summary>
        /// True when any element carries a non-empty caption attribute.
        /// </summary>
        public override bool IsRenamed { get { return FfsXmlSet.Any(col => col.Caption.NonEmptyAttributeValues().Any()); } }

        /// <summary>
        /// Hidden if any single element says so.
        /// </summary>
        public override bool IsHidden
        {
            get
            {
                foreach (var col in FfsXmlSet)
                {
                    if (col.Hidden.DefaultNonEmptyValue().GetValueOrDefault(false))
                        return true;
                }

                return false;
            }
            // Hiding sets the attribute on every element, while unhiding removes it rather than
            // writing false. This setter does not mark the column dirty.
            set
            {
                foreach (var col in FfsXmlSet)
                {
                    if (!value)
                        col.Hidden = null;
                    else
                        col.Hidden.SetAllOrCreateSingle(value);
                }
            }
        }

        /// <summary>
        /// Returns the first non-empty caption across all elements, or null. Caption's getter
        /// instead uses the display caption of the first element only.
        /// </summary>
        internal override string ExplicitCaption
        {
            get
            {
                foreach (var col in FfsXmlSet)
                {
                    var caption = col.Caption.DefaultNonEmptyValue();
                    if (!IsNullOrEmpty(caption)) return caption;
                }
                return null;
            }
        }

        public override string Caption
        {
            set
            {
                // The before and after comparison means assigning an unchanged caption leaves the
                // dirty flag alone.
                var existingCaption = ExplicitCaption;
                foreach (var f in FfsXmlSet)
                    f.SetCaption(value);
                if (existingCaption != ExplicitCaption)
                    IsDirty = true;
            }
            get
            {
                return FfsXmlSet.First().GetDisplayCaption();
            }
        }

        protected override void OnFlushChanges()
        {
            if (IsDirty)
            {
                // Comment XML
                if (Comment.IsEmpty)
                {
                    foreach (var col in FfsXmlSet)
                        col.Desc = null;
                }
                else
                {
                    foreach (var col in FfsXmlSet)
                    {
                        // Elements without a description get a new one, so every element ends up
                        // carrying the saved comment.
                        if (!col.Desc.Any())
                        {
                            col.Desc = new[] { new Physical.Column.DescLocalType() };
                        }

                        foreach (var desc in col.Desc)
                            desc.FormattedText = new[] { Comment.Save() };
                    }
                }

                if (_isDependencyColumn)
                {
                    // Materializes the dependency column: one clone of the first element is added
                    // to each data source XML.
                    var existingFirstFfs = FfsXmlSet.First();
                    var results = new List<Physical.Column>();
                    foreach (var dsXml in ((IFfsXmlWrapper<Physical.WorkbookDataSources.DataSourceLocalType>)DataSource).FfsXmlSet)
                    {
                        var newCol = (Physical.Column)existingFirstFfs.Clone();
                        dsXml.Column.Add(newCol);
                        results.Add(newCol);
                    }

                    // Reassigning reruns the setter, so the id, default type, comment and folder
                    // are recomputed from the clones before derived classes are notified.
                    FfsXmlSet = results;
                    OnColumnXmlReplaced();
                    _isDependencyColumn = false;
                }

                IsDirty = false;
            }

            // Runs on every flush, dirty or not. Each copy of this column, found by data source
            // name and raw name, is replaced with a fresh clone of the first element.
            if (DataSource.Workbook != null)
            {
                var firstFfs = FfsXmlSet.First();
                foreach (var copy in DataSource.Workbook.XFile.Workbook.FindColumnCopies(DataSource.Name, RawName))
                    copy.Untyped.ReplaceWith(firstFfs.Clone().Untyped);
            }
        }

        /// <summary>
        /// Clones the first element into every data source XML of the destination, creating its
        /// column list if it is absent. The factory then wraps the clones, and this column's own
        /// XML is not modified.
        /// </summary>
        protected override ColumnBase Copy(DataSource destination)
        {
            Guard.AgainstNull(destination, nameof(destination));
            var existingFirstFfs = FfsXmlSet.First();

            var destinationFfsXmlSet = ((IFfsXmlWrapper<Physical.WorkbookDataSources.DataSourceLocalType>)destination).FfsXmlSet;
            var results = new List<Physical.Column>(destinationFfsXmlSet.Count());
            foreach (var dsXml in destinationFfsXmlSet)
            {
                var newCol = (Physical.Column)existingFirstFfs.Clone();
                if (dsXml.Column == null)
                    dsXml.Column = new List<Physical.Column>();
                dsXml.Column.Add(newCol);
                results.Add(newCol);
            }

            return ColumnFactory.Create(results, destination);
        }

        /// <summary>
        /// Renaming writes the new name, wrapped in square brackets, to every element.
        /// </summary>
        protected override void OnIdChanged()
        {
            base.OnIdChanged();
            // note that because of ffsXmlSet, renaming a column will rename all copies of that document, 
            // in all copies of that workbook XML.
            foreach (var f in FfsXmlSet)
                f.Name.SetAllOrCreateSingle(Id.ColumnName.WrapWithSquareBrackets());
        }

        /// <summary>
        /// Gets or sets the comment text.
        /// </summary>
        public FormattedTextBlock Comment
        {
            get { return _comment; }
            internal set
            {
                // Unsubscribing the old block stops a replaced comment from marking this column
                // dirty.
                if (_comment != null)
                    _comment.Changed -= OnCommentChanged;
                _comment = value;
                if (_comment != null)
                    _comment.Changed += OnCommentChanged;
            }
        }

        /// <summary>
        /// Identifies whether the user has either forced the data type of a column 
        /// to be a particular Role (i.e. dimension or measure) or forced the format 
        /// (i.e. string, date, date/time, number) or customized the default Role/type mappings.  Used when exporting default formatting.
        /// </summary>
        public bool DataTypeCustomized
        {
            get
            {
                // The first element that has the attribute decides the result. Without one, the
                // column counts as not customized.
                foreach (var col in FfsXmlSet)
                {
                    var attValue = col.DataTypeCustomized.DefaultNonEmptyValue();
                    if (attValue != null)
                    {
                        return attValue.Value;
                    }
                }

                return false;
            }
            protected set
            {
                foreach (var col in FfsXmlSet)
                {
                    // False removes the attribute from every element instead of writing false.
                    if (!value)
                        col.DataTypeCustomized = null;
                    else
                        col.DataTypeCustomized.SetAllOrCreateSingle(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the role of the column.
        /// </summary>
        /// <value>
        /// The role.
        /// </value>
        public ColumnRole Role
        {
            get
            {
                // This can be different for different xmls, unfortunately. First value wins.
                foreach (var col in FfsXmlSet)
                {
                    // The first parseable role wins. Dimension is returned when no element has
                    // one.
                    var role = col.Role.DefaultParsableValue<ColumnRole>();
                    if (role != null)
                    {
                        return role.Value;
                    }
                }

                return ColumnRole.Dimension;
            }
            set
            {
                // The type attribute is derived from the current data type and the new role.
                var tableauValue = value.GetSeldavexValue();
                var newXmlType = ColumnDataTypeHelper.GetNominalQuantitativeOrOrdinal(DataType, value);

                foreach (var col in FfsXmlSet)
                {
                    var curRole = col.Role.DefaultParsableValue<ColumnRole>();
                    // Only elements whose role or type actually differ are rewritten, so an
                    // unchanged assignment leaves IsDirty false.
                    if (curRole != value || col.Type.NonEmptyAttributeValues().FirstOrDefault() != newXmlType)
                    {
                        col.Role.SetAllOrCreateSingle(tableauValue);
                        col.Type.SetAllOrCreateSingle(newXmlType);
                        IsDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the data.
        /// </summary>
        /// <value>
        /// The type of the data.
        /// </value>
        public ColumnDataType DataType
        {
            get
            {
                // This should never actually differ between xmls. Don't bother checking, return first value

                // the datatype in globals what used for all the columns
                // but if a column data type is forced, it will have a datatype attribute with a value

                foreach (var col in FfsXmlSet) // Physical.Column, not a local var
                {
                    // The first parseable data type wins. Unknown is returned when none has one.
                    var dataType = col.DataType.DefaultParsableValue<ColumnDataType>();
                    if (dataType != null)
                    {
                        return dataType.Value;
                    }
                }

                return ColumnDataType.Unknown;
            }
            set
            {
                // Group and record-count columns refuse data type changes.
                if (ColumnType == ColumnType.GroupField)
                    throw new InvalidOperationException("Cannot change the data type of a grouped column. It must match the underlying column.");

                if (ColumnType == ColumnType.NumberOfRecordsField)
                    throw new InvalidOperationException("Cannot change the data type of the Tableau generated 'Number of Records' column.");

                // For example, with a default of String, assigning Integer sets the flag, and
                // assigning String again removes it. When the default is null, every assignment
                // sets the flag.
                if (value == _defaultDataType)
                    DataTypeCustomized = false;
                else
                    DataTypeCustomized = true;

                var tableauValue = value.GetSeldavexValue();
                // The type attribute is derived from the new data type and the current role.
                var measureType = ColumnDataTypeHelper.GetNominalQuantitativeOrOrdinal(value, Role);

                foreach (var col in FfsXmlSet)
                {
                    var curDataType = col.DataType.DefaultParsableValue<ColumnDataType>();
                    if (curDataType != value || col.Type.NonEmptyAttributeValues().FirstOrDefault() != measureType)
                    {
                        col.DataType.SetAllOrCreateSingle(tableauValue);
                        col.Type.SetAllOrCreateSingle(measureType);

                        // also update the column instances in case the aggregate affects the type calculation.
                        // e.g. aggregate count will be a measure, but type="ordinal" instead of type="quantitative"
                        foreach (var i in GetColumnInstances())
                        {
                            foreach (var ci in i.FfsXmlSet)
                            {
                                ci.Type.SetAllOrCreateSingle(measureType);
                            }
                        }

                        if (DataSource.Workbook != null)
                        {
                            // also update any worksheets that already have this field on a shelf.
                            foreach (var f in DataSource.Workbook.Worksheets.SelectMany(x => x.Fields))
                            {
                                // Only worksheet fields bound to this column's id that already
                                // have instance XML are updated.
                                if (f.ColumnId == Id && !f.ColumnInstanceFfsXmlSet.IsNullOrEmpty())
                                {
                                    foreach (var ci in f.ColumnInstanceFfsXmlSet)
                                        ci.Type.SetAllOrCreateSingle(measureType);
                                }
                            }
                        }

                        IsDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Any edit to the comment block marks the column for rewriting on the next flush.
        /// </summary>
        private void OnCommentChanged(object sender, EventArgs e)
        {
            IsDirty = true;
        }

        /// <summary>
        /// Called when [column XML replaced]. Intended so derived class can override and register.
        /// </summary>
        protected virtual void OnColumnXmlReplaced()
        {
        }

        /// <summary>
        /// Interface access goes through the protected property, so assignment recomputes all
        /// derived state.
        /// </summary>
        IEnumerable<Physical.Column> IFfsXmlWrapper<Physical.Column>.FfsXmlSet { get { return FfsXmlSet; } set { FfsXmlSet = value; } }

        /// <summary>
        /// Yields the display caption followed by the role in parentheses.
        /// </summary>
        public override string ToString()
        {
            return $"{Caption} ({Role})";
        }
    }
}
