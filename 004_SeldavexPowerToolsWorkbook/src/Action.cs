/*
 * Abstract base for a workbook action that keeps no values of its own: it reads and writes name,
 * caption, source and target through raw XML element lists that each subclass exposes via the
 * GetAllRaw methods. Name and Caption setters write to every list those methods return, while
 * getters read the first non-empty value. Source and target sheets are resolved by name against
 * the owning workbook's Worksheets and Dashboards collections. Reference replacement runs a
 * DependencySearch scoped to this action and swaps matching names inside its event handlers.
 * CopyTo delegates to the subclass Copy, then sets the caption and adds the copy to the
 * destination's Actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Seldavex.PowerTools.Workbook.Actions;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using static Seldavex.PowerTools.Workbook.Physical.Workbook;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.ActionLocalType;

namespace Seldavex.PowerTools.Workbook
{
    public abstract class Action : ICopyable<Action>, IHasUniqueId, IDataSourceDependencies, IParameterDependencies
    {
        protected abstract IEnumerable<XFeatureFlagTypedAttributeList<string>> GetAllRawNames();

        protected abstract IEnumerable<XFeatureFlagTypedAttributeList<string>> GetAllRawCaptions();

        protected abstract IEnumerable<ActionListActionSourceGSource> GetAllRawSourceElements();

        protected abstract IEnumerable<CommandLocalType> GetAllRawCommandElements();

        public abstract ActionType ActionType { get; }

        protected abstract Action Copy(TableauFile destination);

        internal Action(TableauFile workbook)
        {
            // Every lookup in this class goes through this workbook, so the action must belong to
            // it.
            Workbook = workbook.AgainstNull(nameof(workbook));
        }

        internal TableauFile Workbook { get; }

        public string Name
        {
            get
            {
                // Takes the first non-empty value of the first raw name list, or an empty string,
                // and strips the square brackets the setter adds.
                var rawName = GetAllRawNames().FirstOrDefault()?.NonEmptyAttributeValues().FirstOrDefault() ?? string.Empty;
                return rawName.UnwrapSquareBrackets();
            }

            internal set
            {
                // Values already in brackets are stored as given, others are wrapped, so reading
                // back yields the unwrapped text; null passes through unchanged.
                var rawValue = value != null && !value.IsEnclosedInSquareBrackets() ? value.WrapWithSquareBrackets() : value;
                foreach (var rawName in GetAllRawNames())
                    rawName.SetAllOrCreateSingle(rawValue);
            }
        }

        public ActionSourceType SourceType
        {
            get
            {
                // Any non-null source whose type contains "datasource" makes this a data source
                // action; with no such element, including none at all, the result is Sheet.
                foreach (var source in GetAllRawSourceElements())
                    if (source != null && source.Type.ContainsValue("datasource"))
                        return ActionSourceType.DataSource;
                return ActionSourceType.Sheet;
            }
        }

        public string Caption
        {
            // With no non-empty caption stored, the caption falls back to Name.
            get => GetAllRawCaptions().FirstOrDefault()?.NonEmptyAttributeValues().FirstOrDefault() ?? Name;

            set
            {
                // A null caption, or one equal to Name, is written as null so the getter keeps
                // falling back to Name; e.g. Name "A" and Caption set to "A" stores nothing and
                // still reads "A".
                string rawValue = null;

                if (value != null && Name != value)
                {
                    // Captions that differ from Name but hold only invisible characters are
                    // rejected before anything is written.
                    if (!value.ContainsVisibleCharacters())
                        throw new ArgumentException("Caption must contain visible characters.", nameof(value));

                    rawValue = value;
                }

                foreach (var rawCaption in GetAllRawCaptions())
                    rawCaption.SetAllOrCreateSingle(rawValue);
            }
        }

        /// <summary>
        ///     Gets the <see cref="Workbook.DataSource" /> for this <see cref="Workbook.Action" />.
        /// </summary>
        public DataSource GetSourceDataSource()
        {
            // Returns the first data source name that resolves in the workbook, or null when the
            // action is sheet-sourced or no name matches.
            foreach (var source in GetAllRawSourceElements())
                if (source != null && SourceType == ActionSourceType.DataSource)
                    foreach (var dataSourceName in source.DataSource.NonEmptyAttributeValues())
                    {
                        var dataSource = Workbook.DataSources.FindByName(dataSourceName);
                        if (dataSource != null)
                            return dataSource;
                    }

            return null;
        }

        public IEnumerable<Sheet> GetSourceSheets()
        {
            // Only sheet-sourced actions yield sheets; the first source element that resolves wins
            // and the method returns immediately.
            foreach (var source in GetAllRawSourceElements())
                if (source != null && SourceType == ActionSourceType.Sheet)
                {
                    if (source.Dashboard.Any())
                        foreach (var dashboardName in source.Dashboard.NonEmptyAttributeValues())
                        {
                            // The indexer result is null-checked below, so an unknown dashboard
                            // name moves on to the next name.
                            var dashboard = Workbook.Dashboards[dashboardName];
                            if (dashboard != null)
                            {
                                // actions on a dashboard are explicitly defined to be the exact sheets used in the action,
                                // or all sheets except those explicitly excluded
                                foreach (var rawWorksheet in source.Worksheet.NonEmptyAttributeValues())
                                    if (Workbook.Worksheets.Contains(rawWorksheet))
                                        return new Sheet[] {dashboard, Workbook.Worksheets[rawWorksheet]};

                                // Without a listed worksheet, the result is the dashboard plus all
                                // its worksheets except the excluded names, compared
                                // case-sensitively.
                                var excludeSheetNames = Enumerable.Empty<string>();
                                if (source.ExcludeSheet.Any())
                                    excludeSheetNames = source.ExcludeSheet
                                        .SelectMany(x => x.Name.NonEmptyAttributeValues())
                                        .Distinct();

                                return new Sheet[] {dashboard}.Concat(
                                    dashboard.GetWorksheets()
                                        .Where(x => !excludeSheetNames.Contains(x.Name, SeldavexConstants.CaseSensitiveStringComparer)));
                            }
                        }
                    else if (source.Worksheet.Any())
                        foreach (var rawWorksheet in source.Worksheet.NonEmptyAttributeValues())
                            if (Workbook.Worksheets.Contains(rawWorksheet))
                                return new[] {Workbook.Worksheets[rawWorksheet]};
                }

            return Enumerable.Empty<Sheet>();
        }

        public IEnumerable<Sheet> GetTargetSheets()
        {
            // Reads the "target" and "exclude" params of each command; the first target that
            // resolves decides the whole result.
            foreach (var command in GetAllRawCommandElements())
                if (command != null && command.Param != null)
                {
                    var exclude = command.Param.FirstOrDefault(el => el.Name.ContainsValue("exclude"));
                    var target = command.Param.FirstOrDefault(el => el.Name.ContainsValue("target"));

                    // With an exclude param only dashboard targets produce a result; a worksheet
                    // target is skipped in that branch.
                    if (target != null)
                        foreach (var rawTarget in target.Value.NonEmptyAttributeValues())
                            if (exclude != null)
                            {
                                // Handle dashboards excluding objects
                                var dashboard = Workbook.Dashboards[rawTarget];
                                if (dashboard != null)
                                {
                                    // E.g. an exclude value "Sales\, East,Profit" splits into
                                    // "Sales\, East" and "Profit", and unescaping turns the first
                                    // into "Sales, East".
                                    var excludeWorksheetNames = exclude.Value.NonEmptyAttributeValues()
                                        .SelectMany(excludedValue =>
                                        {
                                            // Split the exclude list based on commas, but ensure we don't split on escaped
                                            var excludedValues = excludeWorksheetNameDelimiter.Split(excludedValue);
                                            return excludedValues.Select(x => UnescapeWorksheetName(x));
                                        })
                                        .Distinct();
                                    
                                    return new Sheet[] {dashboard}.Concat(
                                        dashboard.GetWorksheets()
                                            .Where(x => !excludeWorksheetNames.Contains(x.Name, SeldavexConstants.CaseSensitiveStringComparer)));
                                }
                            }
                            else
                            {
                                // Worksheets are checked before dashboards, so a name present in
                                // both resolves to the worksheet alone.
                                if (Workbook.Worksheets.Contains(rawTarget))
                                    return new Sheet[] {Workbook.Worksheets[rawTarget]};

                                if (Workbook.Dashboards.Contains(rawTarget))
                                {
                                    var dashboard = Workbook.Dashboards[rawTarget];
                                    return new Sheet[] {dashboard}.Concat(dashboard.GetWorksheets());
                                }
                            }
                }

            // No command resolving to a sheet gives an empty sequence.
            return Enumerable.Empty<Worksheet>();
        }

        /// <summary>
        /// Escaped commas are restored first, then doubled backslashes are collapsed to one.
        /// </summary>
        private string UnescapeWorksheetName(string escapedName) => escapedName
            .Replace(@"\,", ",", StringComparison.Ordinal)
            .Replace(@"\\", @"\", StringComparison.Ordinal);

        public override string ToString()
        {
            return Caption;
        }

        /// <summary>
        ///     Find and replace a Data Source name reference in the Action.
        /// </summary>
        public void ReplaceDataSourceReferences(string dataSourceName, DataSource newDataSource)
        {
            dataSourceName.AgainstNull(nameof(dataSourceName));
            newDataSource.AgainstNull(nameof(newDataSource));
            // The replacement must already be in this workbook; an ordinal-equal name makes the
            // call a no-op.
            if (!Workbook.DataSources.Contains(newDataSource))
                throw new ArgumentException("Data Source must be in the same workbook.", nameof(newDataSource));
            if (dataSourceName.Equals(newDataSource.Name, StringComparison.Ordinal))
                return;

            Logger.Verbose(
                "Replacing data source in action. Action Caption: {2}, Old: {0}, New: {1}",
                dataSourceName, newDataSource.Name, Caption);

            var search = new DependencySearch();
            search.Scope.AddAction(this);
            // The handler is attached before Execute and sets a replacement only for
            // case-sensitive matches of the old name, leaving other data source references
            // untouched.
            search.DataSourceFound += (s, e) =>
                {
                    if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.DataSourceName, dataSourceName))
                        e.ReplacementDataSourceName = newDataSource.Name;
                };
            search.Execute();
        }

        public void ReplaceParameterReferences(string parameterName, Parameter newParameter)
        {
            parameterName.AgainstNull(nameof(parameterName));
            newParameter.AgainstNull(nameof(newParameter));
            if (!Workbook.Parameters.Contains(newParameter))
                throw new ArgumentException("Parameter must be in the same workbook.", nameof(newParameter));
            if (parameterName.Equals(newParameter.Name, StringComparison.Ordinal))
                return;

            var search = new DependencySearch();
            search.Scope.AddAction(this);
            // Same pattern as data source replacement: only parameter references matching the old
            // name case-sensitively get the new name.
            search.ParameterFound += (s, e) =>
                {
                    if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ParameterName, parameterName))
                        e.ReplacementParameterName = newParameter.Name;
                };
            search.Execute();
        }

        public Action CopyTo(TableauFile destination, bool force = false)
        {
            // Keeps the current caption on the copy.
            return CopyTo(destination, Caption, force);
        }

        public Action CopyTo(TableauFile destination, string newCaption, bool force = false)
        {
            destination.AgainstNull(nameof(destination));
            newCaption.AgainstNull(nameof(newCaption));
            // The subclass builds the copy against the destination; the caption is set before
            // adding, and Add may rename the copy if its Name clashes there.
            var copy = Copy(destination);
            copy.Caption = newCaption;
            destination.Actions.Add(copy);
            return copy;
        }

        #region Explicit IHasUniqueId Interface Implementations

        /// <summary>
        /// Identity is the Name, which ActionCollection.Add keeps distinct within one collection.
        /// </summary>
        string IHasUniqueId.UniqueId => Name;

        #endregion
        
        #region Regexes

        /// <summary>
        /// Matches a comma only when the character just before it is not a backslash, so "\," stays
        /// inside one worksheet name.
        /// </summary>
        private static Regex excludeWorksheetNameDelimiter = new Regex(@"(?<=[^\\]),", RegexOptions.Compiled);

        #endregion
    }
}
