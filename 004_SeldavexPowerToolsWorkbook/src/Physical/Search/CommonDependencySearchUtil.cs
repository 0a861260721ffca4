/*
 * Walks the typed elements of a workbook document and hands every place that can name a data
 * source, column, parameter or action to an ICommonDependencySearch, which decides what matches
 * and may supply a replacement through a callback. Public entry points such as SearchWorksheet,
 * SearchDashboard, SearchDataSource and SearchWindow descend through nested collections and share
 * helpers for formulas, filters, sorts, formatted text and column definitions. Where a reference
 * is embedded in a string, a tokenizer or regex finds each one, and the rewritten string is
 * written back only if at least one replacement happened. Data source scopes are pushed on an
 * IDependencySearchResultContext and disposed by using blocks, so nested lookups run while that
 * data source is on the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Workbook.Actions;

namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    /// <summary>
    /// Holds one search and one result context for its whole lifetime; every Search method forwards
    /// its findings to that same pair, so results from all calls on an instance go to one place. No
    /// state is kept between calls beyond the three readonly fields.
    /// </summary>
    internal class CommonDependencySearchUtil
    {
        /// <summary>
        /// Receives every candidate reference through DetectColumn, DetectParameter,
        /// DetectDataSource and DetectAction, together with a detection mode, sometimes a found
        /// mode, and sometimes a callback that writes a replacement back into the element the value
        /// came from.
        /// </summary>
        private readonly ICommonDependencySearch _search;
        /// <summary>
        /// Scoped by PushDataSourceIfAvailable; each push sits in a using block, so the scope ends
        /// when the nested walk for that data source or column finishes, even if a callback throws.
        /// </summary>
        private readonly IDependencySearchResultContext _context;
        /// <summary>
        /// Read only in SearchDataSourceDependencies; when false, the columns and column instances
        /// listed there are skipped but the data source name is still detected.
        /// SearchWorksheetTableView handles its own dependencies inline and does not consult this
        /// flag.
        /// </summary>
        private readonly bool _searchDataSourceDependenciesColumns;

        public CommonDependencySearchUtil(ICommonDependencySearch search, IDependencySearchResultContext context, bool searchDataSourceDependenciesColumns)
        {
            // Both references pass through AgainstNull with their parameter names before being
            // stored; the flag is kept exactly as given.
            _search = search.AgainstNull("search");
            _context = context.AgainstNull("context");
            _searchDataSourceDependenciesColumns = searchDataSourceDependenciesColumns;
        }

        #region Object Search Methods

        /// <summary>
        /// Takes the interface rather than a concrete element, so worksheet deltas, shared views,
        /// table views and default sorts all share it. Each of the four sort lists is optional and
        /// null-checked on its own; every reference is detected in bracketed-name mode with no
        /// callback.
        /// </summary>
        internal void SearchSortOptions(ISortOptionsElement el)
        {
            if (el == null) return;
            
            if (el.AlphabeticSort != null)
            {
                foreach (var x in el.AlphabeticSort)
                {
                    _search.DetectColumn(x.Column, DataSourceColumnDetectionMode.NameWithBrackets);
                }
            }
            // A computed sort is the one kind that contributes two references: the sorted column
            // and the column named in Using.
            if (el.ComputedSort != null)
            {
                foreach (var x in el.ComputedSort)
                {
                    _search.DetectColumn(x.Column, DataSourceColumnDetectionMode.NameWithBrackets);
                    _search.DetectColumn(x.Using, DataSourceColumnDetectionMode.NameWithBrackets);
                }
            }
            if (el.ManualSort != null)
            {
                foreach (var x in el.ManualSort)
                {
                    _search.DetectColumn(x.Column, DataSourceColumnDetectionMode.NameWithBrackets);
                }
            }
            if (el.NaturalSort != null)
            {
                foreach (var x in el.NaturalSort)
                {
                    _search.DetectColumn(x.Column, DataSourceColumnDetectionMode.NameWithBrackets);
                }
            }
        }

        /// <summary>
        /// Data source names listed under the actions element are detected by bare name with no
        /// callback, while dependency elements go through SearchDataSourceDependencies, which can
        /// rewrite names and also searches their columns when the constructor flag allows.
        /// </summary>
        internal void SearchActionDataSources(Workbook.ActionsLocalType actions)
        {
            if (actions == null) return;

            if (actions.DataSources != null)
            {
                foreach (var x in actions.DataSources)
                {
                    if (x.DataSource != null)
                    {
                        foreach (var xds in x.DataSource)
                        {
                            // Null entries inside one DataSource list are skipped individually, so
                            // a gap does not stop the remaining names from being detected.
                            if (xds == null) continue;
                            _search.DetectDataSource(xds.Name, DataSourceColumnDetectionMode.NameOnly, DataSourceColumnFoundMode.DataSourceAndColumn);
                        }
                    }
                }
            }
            if (actions.DataSourceDependencies != null)
            {
                foreach (var dsd in actions.DataSourceDependencies)
                {
                    SearchDataSourceDependencies(dsd);
                }
            }
        }

        /// <summary>
        /// Only the sources of a navigation action are searched here; its caption, links and
        /// parameters are not examined.
        /// </summary>
        internal void SearchNavAction(Workbook.ActionsLocalType.NavActionLocalType xaction)
        {
            if (xaction == null) return;

            foreach (var x in xaction.Source)
            {
                SearchActionSource(x);
            }
        }

        /// <summary>
        /// Edit-group actions add their caption, parsed with the URL expression tokenizer so
        /// parameter references inside it can be rewritten, and the value of any parameter whose
        /// name contains target-group, detected as a column in default mode.
        /// </summary>
        internal void SearchEditGroupAction(Workbook.ActionsLocalType.EditGroupActionLocalType xaction)
        {
            if (xaction == null) return;
            
            foreach (var x in xaction.Source)
            {
                SearchActionSource(x);
            }

            SearchUrlActionExpressionOrActionCaption(xaction.Caption);
            
            if (xaction.Params != null)
            {
                foreach (var param in xaction.Params.ExceptNulls())
                {
                    foreach (var p in param.Param.ExceptNulls())
                    {
                        // Parameters with other names are left untouched; only a target-group
                        // parameter has its value passed on as a column, without a callback.
                        if (p.Name.ContainsValue("target-group"))
                        {
                            _search.DetectColumn(p.Value, DataSourceColumnDetectionMode.Default);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The source's data source attribute is detected by bare name with DataSourceAndColumn
        /// found mode; a null source is skipped rather than failing the whole action.
        /// </summary>
        private void SearchActionSource(ActionListActionSourceGSource src)
        {
            if (src == null) return;

            _search.DetectDataSource(src.DataSource, DataSourceColumnDetectionMode.NameOnly, DataSourceColumnFoundMode.DataSourceAndColumn);
        }

        /// <summary>
        /// A generic action contributes its sources and caption, then each link's caption. How a
        /// link's expression is parsed depends on the action type returned by ActionFactory: URL
        /// actions use the URL tokenizer, filter actions the filter tokenizer, and links of any
        /// other type have only their caption searched.
        /// </summary>
        internal void SearchAction(Workbook.ActionsLocalType.ActionLocalType xaction)
        {
            if (xaction == null) return;

            foreach (var x in xaction.Source)
            {
                SearchActionSource(x);
            }

            SearchUrlActionExpressionOrActionCaption(xaction.Caption);

            if (xaction.Link != null)
            {
                foreach (var link in xaction.Link)
                {
                    SearchUrlActionExpressionOrActionCaption(link.Caption);
                    // The type is derived from the whole action, not the link, so every link of
                    // one action is parsed the same way.
                    var type = ActionFactory.GetActionType(xaction);
                    if (type == ActionType.Url)
                    {
                        SearchUrlActionExpressionOrActionCaption(link.Expression);
                    }
                    else if (type == ActionType.Filter)
                    {
                        SearchFilterActionExpression(link.Expression);
                    }
                }
            }
        }

        /// <summary>
        /// Each attribute in the feature-flagged list is searched separately, and the lambda
        /// captures that attribute, so a rewritten string goes back to the same attribute it was
        /// read from.
        /// </summary>
        private void SearchUrlActionExpressionOrActionCaption(FeatureFlag.XFeatureFlagTypedAttributeList<string> attrs)
        {
            if (attrs == null) return;
            foreach (var attr in attrs)
            {
                SearchUrlActionExpressionOrActionCaption(attr.Value, v => attr.Value = v);
            }
        }
        /// <summary>
        /// Tokenizes a URL expression or caption and offers each parameter token to the search by
        /// bare name. A replacement is applied to the live parser at that token, and once the loop
        /// ends the setter receives the whole rewritten expression, but only if something changed.
        /// </summary>
        private void SearchUrlActionExpressionOrActionCaption(string value, Action<string> setter)
        {
            setter.AgainstNull("setter");
            // Null and empty values return before a parser is created, so absent captions and
            // expressions produce no detections and no write-back.
            if (String.IsNullOrEmpty(value)) return;

            bool changed = false;

            // The parser accumulates edits internally; Expression is read only after Read returns
            // false, so it reflects every replacement made during the loop.
            var p = new UrlActionExpressionParser(value);
            while (p.Read())
            {
                if (p.TokenType == UrlActionExpressionTokenType.Parameter)
                {
                    // ReplaceParameter is called on the parser from inside the callback, and the
                    // captured flag records that the expression must be written back.
                    _search.DetectParameter(p.ParameterName, x => { p.ReplaceParameter(x); changed = true; }, DataSourceColumnDetectionMode.NameOnly);
                }
            }

            // An expression with no replacement is never passed to the setter, leaving the
            // attribute in the document exactly as it was.
            if (changed) setter(p.Expression);
        }
        private void SearchFilterActionExpression(FeatureFlag.XFeatureFlagTypedAttributeList<string> attrs)
        {
            if (attrs == null) return;
            foreach (var attr in attrs)
            {
                SearchFilterActionExpression(attr.Value, v => attr.Value = v);
            }
        }
        /// <summary>
        /// Only target-filter tokens that name a target data source are searched; the full target
        /// field reference is offered as a column in default mode with DataSourceAndColumn found
        /// mode. Empty or null expressions return before any parsing.
        /// </summary>
        private void SearchFilterActionExpression(string expression, Action<string> setter)
        {
            if (String.IsNullOrEmpty(expression)) return;
            var p = new FilterActionExpressionParser(expression);

            bool changed = false;
            while (p.Read())
            {
                if (p.TokenType == FilterActionExpressionTokenType.TargetFilter && p.TargetDataSourceName != null)
                {
                    _search.DetectColumn(p.TargetFieldReference, x =>
                    {
                        // The replacement is parsed back into a ColumnReferenceString because
                        // ReplaceTargetField takes the data source name and the column name as
                        // separate arguments.
                        var r = new ColumnReferenceString(x);
                        p.ReplaceTargetField(r.DataSourceName, r.ColumnName);
                        changed = true;
                    }, DataSourceColumnDetectionMode.Default, DataSourceColumnFoundMode.DataSourceAndColumn);
                }
            }

            if (changed) setter(p.Expression);
        }

        /// <summary>
        /// For each data source named by the dependency element, pushes that name on the context,
        /// searches the listed columns and column instances when the constructor flag allows, then
        /// detects the name itself with a callback that rewrites that exact attribute. The
        /// parameters pseudo data source has its columns searched as parameters and its own name is
        /// never offered as a data source.
        /// </summary>
        internal void SearchDataSourceDependencies(DataSourceDependencies dsd)
        {
            if (dsd == null) return;
            foreach (var dsNameAttr in dsd.DataSource)
            {
                var dsName = dsNameAttr.Value;
                // The scope opens before the parameter test, so both the column searches and the
                // name detection below run while this data source is on the context.
                using (_context.PushDataSourceIfAvailable(dsName))
                {
                    // Ordinal, case-sensitive equality: a name that differs from the parameters
                    // name only in letter case is handled as a regular data source.
                    var isParameter = SeldavexConstants.ParametersName.Equals(dsName, StringComparison.Ordinal);

                    if (_searchDataSourceDependenciesColumns)
                    {
                        if (dsd.Column != null)
                        {
                            foreach (var col in dsd.Column)
                            {
                                SearchColumn(col, isParameter);
                            }
                        }
                        if (dsd.ColumnInstance != null)
                        {
                            foreach (var colInst in dsd.ColumnInstance)
                            {
                                SearchColumnInstance(colInst);
                            }
                        }
                    }

                    if (!isParameter)
                    {
                        // The name is detected after the columns and still inside the scope; the
                        // callback writes into the same attribute object that produced dsName, so
                        // other names in the list are not affected.
                        _search.DetectDataSource(dsName, v => dsNameAttr.Value = v, DataSourceColumnDetectionMode.NameOnly, DataSourceColumnFoundMode.DataSourceAndColumn);
                    }
                }
            }
        }

        /// <summary>
        /// A column instance refers to its base column and its own derived name, both detected in
        /// bracketed mode without callbacks. Each table calculation beneath it adds its address
        /// values as parameters and its field, level address, level break, ordering field, order
        /// fields and sort Using values as columns in default mode.
        /// </summary>
        internal void SearchColumnInstance(ColumnInstance col)
        {
            if (col == null) return;

            _search.DetectColumn(col.Column, DataSourceColumnDetectionMode.NameWithBrackets);
            _search.DetectColumn(col.Name, DataSourceColumnDetectionMode.NameWithBrackets);
            if (col.TableCalc != null)
            {
                foreach (var calc in col.TableCalc)
                {
                    if (calc.Address != null)
                    {
                        foreach (var addr in calc.Address)
                        {
                            // Address values are offered only as parameters here, never as
                            // columns.
                            _search.DetectParameter(addr.Value);
                        }
                    }
                    _search.DetectColumn(calc.Field, DataSourceColumnDetectionMode.Default);
                    _search.DetectColumn(calc.LevelAddress, DataSourceColumnDetectionMode.Default);
                    _search.DetectColumn(calc.LevelBreak, DataSourceColumnDetectionMode.Default);
                    _search.DetectColumn(calc.OrderingField, DataSourceColumnDetectionMode.Default);
                    if (calc.Order != null)
                    {
                        foreach (var order in calc.Order)
                        {
                            _search.DetectColumn(order.Field, DataSourceColumnDetectionMode.Default);
                        }
                    }
                    if (calc.Sort != null)
                    {
                        foreach (var sort in calc.Sort)
                        {
                            _search.DetectColumn(sort.Using, DataSourceColumnDetectionMode.Default);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overload for feature-flagged attribute lists; each attribute is searched and rewritten
        /// through its own setter, so attributes for different flags stay independent.
        /// </summary>
        internal void SearchCalculationFormula(FeatureFlag.XFeatureFlagTypedAttributeList<string> attrs)
        {
            if (attrs == null) return;
            foreach (var attr in attrs)
            {
                SearchCalculationFormula(attr.Value, v => attr.Value = v);
            }
        }

        /// <summary>
        /// Overload for typed XML elements whose text content is a formula. Reading and writing go
        /// through the element's untyped value, so any generated element type can be passed, such
        /// as the table's Cols and Rows shelves.
        /// </summary>
        internal void SearchCalculationFormula<T>(IEnumerable<T> els)
            where T : global::Xml.Schema.Linq.XTypedElement
        {
            if (els == null) return;
            foreach (var el in els)
            {
                SearchCalculationFormula(el.Untyped.Value, v => el.Untyped.Value = v);
            }
        }

        /// <summary>
        /// Core formula walk: each parameter token is offered by bare name and each field token as
        /// a column with DataSourceAndColumn found mode and no detection mode. Replacements are
        /// applied to the parser in place, and the setter receives Formula once at the end, only if
        /// at least one token changed. Unlike the URL path there is no early return on empty input;
        /// the value goes straight to CalculationFormulaParser.
        /// </summary>
        internal void SearchCalculationFormula(string value, Action<string> setter)
        {
            setter.AgainstNull("setter");

            var parser = new CalculationFormulaParser(value);
            bool changed = false;
            while (parser.Read())
            {
                switch (parser.TokenType)
                {
                    case CalculationFormulaTokenType.Parameter:
                        // The replacement passed to the callback goes to ReplaceParameter
                        // unchanged; unlike fields, it is not split into parts.
                        _search.DetectParameter(parser.ParameterName, replacement => { parser.ReplaceParameter(replacement); changed = true; }, DataSourceColumnDetectionMode.NameOnly);
                        break;
                    case CalculationFormulaTokenType.Field:
                        _search.DetectColumn(parser.Field, replacement =>
                        {
                            // An empty data source name becomes null before ReplaceField, so
                            // ReplaceField never receives an empty string as the data source. For
                            // example, a replacement whose DataSourceName is "" is passed as null
                            // with its ColumnName, while one whose DataSourceName is "orders" is
                            // passed as "orders".
                            var dsName = (replacement.DataSourceName == String.Empty ? null : replacement.DataSourceName);
                            parser.ReplaceField(dsName, replacement.ColumnName);
                            changed = true;
                        }, DataSourceColumnFoundMode.DataSourceAndColumn);
                        break;
                }
            }

            // Write-back happens once per formula, after all tokens, so the setter sees the final
            // text rather than intermediate states.
            if (changed) setter(parser.Formula);
        }

        /// <summary>
        /// isParameter selects one of two paths. A column of the parameters data source is detected
        /// only as a parameter by its bracketed name, and nothing beneath it is searched. Any other
        /// column is detected as a column and, unless the search options say to ignore column
        /// children, its aliases and calculations are searched too.
        /// </summary>
        internal void SearchColumn(Column xcol, bool isParameter)
        {
            if (xcol == null) return;

            // Kept as the Name attribute list itself, used below for the case-sensitive Measure
            // Names test.
            var colIdComponents = xcol.Name;

            if (isParameter)
            {
                // Parameter columns never reach the alias or calculation searches, whatever
                // IgnoreColumnChildren says.
                _search.DetectParameter(xcol.Name, DataSourceColumnDetectionMode.NameWithBrackets);
            }
            else
            {
                _search.DetectColumn(xcol.Name, DataSourceColumnDetectionMode.NameWithBrackets);

                // Returning here skips aliases and calculations, but the column's own name has
                // already been detected above.
                if (_search.Options.IgnoreColumnChildren) return;

                // Alias keys are searched only when the column name contains [:Measure Names],
                // compared with the case-sensitive comparer.
                if (colIdComponents.ContainsValue("[:Measure Names]", SeldavexConstants.CaseSensitiveStringComparer))
                {
                    if (xcol.Aliases != null)
                    {
                        foreach (var aList in xcol.Aliases)
                        {
                            if (aList.Alias != null)
                            {
                                foreach (var alias in aList.Alias)
                                {
                                    // Each alias key goes to two detectors with no mode and no
                                    // callback, so the same key may match both as a parameter and
                                    // as a data source.
                                    _search.DetectParameter(alias.Key);
                                    _search.DetectDataSource(alias.Key);
                                }
                            }
                        }
                    }
                }

                // Each calculation contributes its formula through the parsing path, its column
                // and size parameter, and for each table calculation its level address, level
                // break, ordering field, order fields, sort Using values and address values.
                if (xcol.Calculation != null)
                {
                    foreach (var xcalc in xcol.Calculation)
                    {
                        // The formula goes through SearchCalculationFormula, so field and
                        // parameter tokens inside it can be rewritten; the plain attributes
                        // detected after it have no callback.
                        SearchCalculationFormula(xcalc.Formula);
                        _search.DetectColumn(xcalc.Column);
                        _search.DetectParameter(xcalc.SizeParameter);

                        if (xcalc.TableCalc != null)
                        {
                            foreach (var xtbl in xcalc.TableCalc)
                            {
                                _search.DetectColumn(xtbl.LevelAddress);
                                _search.DetectColumn(xtbl.LevelBreak);
                                _search.DetectColumn(xtbl.OrderingField);
                            
                                foreach (var xorder in xtbl.Order)
                                {
                                    _search.DetectColumn(xorder.Field);
                                }

                                if (xtbl.Sort != null)
                                {
                                    foreach (var xsort in xtbl.Sort)
                                    {
                                        _search.DetectColumn(xsort.Using);
                                    }
                                }

                                if (xtbl.Address != null)
                                {
                                    foreach (var xaddr in xtbl.Address)
                                    {
                                        _search.DetectParameter(xaddr.Value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites references inside a block of formatted text. A variable whose name parses as a
        /// valid reference is replaced whole as &lt;reference&gt;; otherwise each of its named
        /// attributes whose value is wrapped in the variable delimiters is unwrapped, parsed and
        /// replaced in place. changed reports whether the block text was edited, and stays false
        /// for a null block.
        /// </summary>
        internal void SearchFormattedTextBlock(FormattedTextBlock block, out bool changed)
        {
            changed = false;

            if (block != null)
            {
                // Variables are processed last to first from a list built before any edit, so
                // Remove and Insert at a later position cannot shift the start index of variables
                // still pending. For example, with variables at 5 and 30, the one at 30 is edited
                // first, so index 5 stays valid even when the text at 30 grows.
                foreach (var v in block.EnumerateVariables().Reverse().ToList())
                {
                    var sha = new ColumnReferenceString(v.Name, false);
                    if (sha.IsValid)
                    {
                        // Nullable so the callback can signal that a replacement was supplied; if
                        // the search never invokes it, the variable is left alone.
                        ColumnReferenceString? newId = null;
                        if (sha.IsParameter)
                        {
                            // Parameter references go to DetectParameter with no found mode; all
                            // other valid references go to DetectColumn with DataSourceAndColumn
                            // found mode.
                            _search.DetectParameter(sha, replacement => newId = replacement);
                        }
                        else
                        {
                            _search.DetectColumn(sha, replacement => newId = replacement, DataSourceColumnFoundMode.DataSourceAndColumn);
                        }
                        if (newId.HasValue)
                        {
                            var replaced = String.Format("<{0}>", newId.Value);
                            // A replacement that formats to the tag already present is not
                            // written, so changed stays false and the caller keeps the original
                            // item. Otherwise the old tag's Length characters are removed at
                            // StartIndex and the new tag is inserted there; a variable at 10 with
                            // length 8 replaced by a 12-character tag moves all later text right
                            // by 4.
                            if (replaced != v.FullVariableTag)
                            {
                                block.Remove(v.StartIndex, v.Length);
                                block.Insert(v.StartIndex, replaced);
                                changed = true;
                            }
                        }
                    }
                    else
                    {
                        // Attributes are also visited last to first, for the same index-shift
                        // reason within a single variable.
                        foreach (var attr in v.NamedAttributes.Reverse())
                        {
                            var attrValue = attr.Value;
                            // A value must be at least one character longer than the begin and end
                            // delimiters combined, so something remains to parse; if both
                            // delimiters were one character long, a value would need three
                            // characters. Shorter values are skipped without a detection.
                            if (attrValue.Length >= SeldavexConstants.VariableBegin.Length + SeldavexConstants.VariableEnd.Length + 1)
                            {
                                // Substring strips the begin delimiter from the front and the end
                                // delimiter from the back; with one-character delimiters and a
                                // 7-character value it takes 5 characters starting at index 1.
                                attrValue = attrValue.Substring(SeldavexConstants.VariableBegin.Length, attrValue.Length - SeldavexConstants.VariableBegin.Length - SeldavexConstants.VariableEnd.Length);
                                var reference = new ColumnReferenceString(attrValue, false);
                                if (reference.IsValid)
                                {
                                    ColumnReferenceString? newId = null;
                                    if (reference.IsParameter)
                                    {
                                        _search.DetectParameter(reference, replacement => newId = replacement);
                                    }
                                    else
                                    {
                                        _search.DetectColumn(reference, replacement => newId = replacement, DataSourceColumnFoundMode.DataSourceAndColumn);
                                    }
                                    if (newId.HasValue)
                                    {
                                        // newId.ToString on the nullable gives the wrapped
                                        // reference's string, since HasValue was checked just
                                        // above; the result is rewrapped in the same delimiters
                                        // that were stripped.
                                        var replaced = SeldavexConstants.VariableBegin + newId.ToString() + SeldavexConstants.VariableEnd;
                                        if (replaced != attr.Value)
                                        {
                                            // The offsets skip the first and last character of
                                            // FullValue, so only the inner text is swapped; a
                                            // FullValue of length 9 starting at 20 removes 7
                                            // characters from index 21.
                                            block.Remove(attr.ValueStartIndex + 1, attr.FullValue.Length - 2);
                                            block.Insert(attr.ValueStartIndex + 1, replaced);
                                            changed = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lazily maps each FormattedText to itself or, when its text was edited, to the result of
        /// Save on a new block. Each item is wrapped in its own one-element block, so an edit never
        /// spans two items. Because this is an iterator, nothing runs until the result is
        /// enumerated; callers force it with ToList and assign the list back to their FormattedText
        /// property.
        /// </summary>
        internal IEnumerable<FormattedText> SearchFormattedTextBlocks(IEnumerable<FormattedText> blocks)
        {
            // A null input yields an empty sequence, so a caller assigning the ToList result
            // replaces a null property with an empty list.
            if (blocks == null) yield break;
            foreach (var fText in blocks)
            {
                var fBlock = new FormattedTextBlock(new[] { fText });
                bool changed;
                SearchFormattedTextBlock(fBlock, out changed);
                if (changed)
                {
                    // Only edited items are replaced by the result of Save; unchanged ones are
                    // yielded as the same instance that came in.
                    yield return fBlock.Save();
                }
                else
                {
                    yield return fText;
                }
            }
        }
        
        /// <summary>
        /// A viewpoint's highlights and selection collections are each handed to their helpers,
        /// which skip null entries.
        /// </summary>
        internal void SearchViewpoint(VisualDocViewpoint viewpoint)
        {
            if (viewpoint == null) return;

            foreach (var highlight in viewpoint.Highlight)
            {
                SearchHighlight(highlight);
            }
            foreach (var xpoint in viewpoint.SelectionCollection)
            {
                SearchSelectionCollection(xpoint);
            }
        }

        /// <summary>
        /// The highlight's own field is detected only as a column, while the field of each one-way
        /// color entry is offered as both a parameter and a column; entries without a field are
        /// skipped.
        /// </summary>
        private void SearchHighlight(HighlightSpecification highlight)
        {
            if (highlight == null) return;

            _search.DetectColumn(highlight.Field);

            if (highlight.ColorOneWay != null)
            {
                foreach (var color in highlight.ColorOneWay)
                {
                    if (color.Field != null)
                    {
                        _search.DetectParameter(color.Field);
                        _search.DetectColumn(color.Field);
                    }
                }
            }
        }

        /// <summary>
        /// Node selections and tuple selections are independent branches, each null-checked. Node
        /// references offer their axis and fields as both parameter and column; page references
        /// offer fields as columns only; tuple descriptors offer pane X/Y fields and column fields
        /// to both detectors. None of these calls pass a callback.
        /// </summary>
        private void SearchSelectionCollection(SelectionCollection selectionCollection)
        {
            if (selectionCollection == null) return;

            if (selectionCollection.NodeSelection != null)
            {
                foreach (var nodeSel in selectionCollection.NodeSelection)
                {
                    if (nodeSel.OrientedNodeReference != null)
                    {
                        foreach (var orientNode in nodeSel.OrientedNodeReference)
                        {
                            if (orientNode.NodeReference != null)
                            {
                                foreach (var nodeRef in orientNode.NodeReference)
                                {
                                    _search.DetectParameter(nodeRef.Axis);
                                    _search.DetectColumn(nodeRef.Axis);
                                    if (nodeRef.Multibucket != null)
                                    {
                                        foreach (var mb in nodeRef.Multibucket)
                                        {
                                            // Multibucket values in a selection are offered as
                                            // data sources, whereas SearchVisualCoordinate detects
                                            // them as columns.
                                            _search.DetectDataSource(mb.Bucket);
                                        }
                                    }
                                    if (nodeRef.Fields != null)
                                    {
                                        foreach (var field in nodeRef.Fields)
                                        {
                                            _search.DetectParameter(field.Field);
                                            _search.DetectColumn(field.Field);
                                        }
                                    }
                                }
                            }
                            if (orientNode.PageReference != null)
                            {
                                foreach (var pageRef in orientNode.PageReference)
                                {
                                    if (pageRef.Fields != null)
                                    {
                                        foreach (var field in pageRef.Fields)
                                        {
                                            _search.DetectColumn(field.Field);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (selectionCollection.TupleSelection != null)
            {
                foreach (var tupleSel in selectionCollection.TupleSelection)
                {
                    if (tupleSel.TupleReference != null)
                    {
                        foreach (var tupleRef in tupleSel.TupleReference)
                        {
                            if (tupleRef.Tuple != null)
                            {
                                foreach (var tuple in tupleRef.Tuple)
                                {
                                    // Tuple values in a selection are offered as data sources,
                                    // while visual coordinates and mark labels detect them as
                                    // columns.
                                    _search.DetectDataSource(tuple.Value);
                                }
                            }
                            if (tupleRef.TupleDescriptor != null)
                            {
                                foreach (var tupDesc in tupleRef.TupleDescriptor)
                                {
                                    if (tupDesc.PaneDescriptor != null)
                                    {
                                        foreach (var paneDesc in tupDesc.PaneDescriptor)
                                        {
                                            if (paneDesc.XFields != null)
                                            {
                                                foreach (var xField in paneDesc.XFields)
                                                {
                                                    _search.DetectParameter(xField.Field);
                                                    _search.DetectColumn(xField.Field);
                                                }
                                            }
                                            if (paneDesc.YFields != null)
                                            {
                                                foreach (var yField in paneDesc.YFields)
                                                {
                                                    _search.DetectParameter(yField.Field);
                                                    _search.DetectColumn(yField.Field);
                                                }
                                            }
                                        }
                                    }
                                    if (tupDesc.Columns != null)
                                    {
                                        foreach (var colDesc in tupDesc.Columns)
                                        {
                                            _search.DetectParameter(colDesc.Field);
                                            _search.DetectColumn(colDesc.Field);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Searches every viewpoint the window exposes and every card. A card with a param
        /// attribute is offered as a parameter with no mode and then as a column in multiline mode;
        /// cards without one are skipped.
        /// </summary>
        internal void SearchWindow(Workbook.WindowsLocalType.WindowLocalType xwindow)
        {
            if (xwindow == null) return;

            foreach (var vp in xwindow.GetAllViewpoints())
            {
                SearchViewpoint(vp);
            }

            foreach (var card in xwindow.GetAllCards())
            {
                if (card.Param != null)
                {
                    _search.DetectParameter(card.Param);
                    _search.DetectColumn(card.Param, DataSourceColumnDetectionMode.Multiline);
                }
            }
        }

        /// <summary>
        /// Two paths. With no non-empty column values, the group filters are searched once with
        /// nothing pushed on the context. Otherwise, for each column value the column is detected,
        /// its result is pushed on the context, and all group filters are searched under that
        /// scope, so with two column values every group filter is visited twice.
        /// </summary>
        private void SearchFilter(FlipboardFilterSettings filter)
        {
            if (filter == null) return;
            var filterColumns = filter.Column.NonEmptyAttributeValues();
            // A null result and an empty one both send the filter down the unscoped path.
            if (filterColumns.IsNullOrEmpty())
            {
                foreach (var sfgFilter in filter.GroupFilter)
                {
                    SearchGroupFilter(sfgFilter);
                }
            }
            else
            {
                foreach (var colName in filterColumns)
                {
                    // DetectColumn's return value feeds PushDataSourceIfAvailable, and the
                    // callback passes the original value and the replacement to ReplaceValues on
                    // the filter's Column list.
                    var col = _search.DetectColumn(colName, v => filter.Column.ReplaceValues(colName, v), DataSourceColumnDetectionMode.Default, DataSourceColumnFoundMode.DataSourceAndColumn);
                    // The scope wraps only this column's group-filter pass; the next column value
                    // opens a fresh scope.
                    using (_context.PushDataSourceIfAvailable(col))
                    {
                        foreach (var sfgFilter in filter.GroupFilter)
                        {
                            SearchGroupFilter(sfgFilter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each group filter of the group is searched with the full recursive group-filter walk.
        /// </summary>
        internal void SearchGroup(Group group)
        {
            if (group == null) return;
            
            foreach (var grFilter in group.GroupFilter)
            {
                SearchGroupFilter(grFilter);
            }
        }
        /// <summary>
        /// Searches one group filter and then recurses into the filters returned by
        /// GetNestedGroupFilters(false), so recursion depth follows the nesting in the document.
        /// The expression goes through the formula parser, member and count are each offered as
        /// both parameter and column, level only as a column, and the UI action filter goes to
        /// DetectAction.
        /// </summary>
        internal void SearchGroupFilter(SetFunctionGroupFilter groupFilter)
        {
            if (groupFilter == null) return;

            SearchCalculationFormula(groupFilter.Expression);
            _search.DetectParameter(groupFilter.Member);
            _search.DetectParameter(groupFilter.Count);
            _search.DetectColumn(groupFilter.Level);
            _search.DetectColumn(groupFilter.Member);
            _search.DetectColumn(groupFilter.Count);
            _search.DetectAction(groupFilter.UiActionFilter);

            // These nested filters get the full SearchGroupFilter treatment, whereas
            // SearchDataSourceFilter uses GetNestedGroupFilters(true) and detects only expression
            // and level.
            foreach (var gFilter in groupFilter.GetNestedGroupFilters(false))
            {
                SearchGroupFilter(gFilter);
            }
        }

        /// <summary>
        /// Flipboard annotations are searched like worksheet annotations: every visual coordinate
        /// under top-left, bottom-right and point, then the formatted text is replaced by the
        /// possibly rewritten list.
        /// </summary>
        private void SearchAnnotation(FlipboardAnnotations.AnnotationLocalType annotation)
        {
            if (annotation == null) return;
            
            if (annotation.TopLeft != null)
            {
                foreach (var tLeft in annotation.TopLeft)
                {
                    foreach (var visualCoord in tLeft.VisualCoordinate)
                    {
                        SearchVisualCoordinate(visualCoord);
                    }
                    
                }
            }

            if (annotation.BottomRight != null)
            {
                foreach (var bRight in annotation.BottomRight)
                {
                    foreach (var visualCoord in bRight.VisualCoordinate)
                    {
                        SearchVisualCoordinate(visualCoord);
                    }
                }
            }

            if (annotation.Point != null)
            {
                foreach (var point in annotation.Point)
                {
                    foreach (var visualCoord in point.VisualCoordinate)
                    {
                        SearchVisualCoordinate(visualCoord);
                    }
                }
            }
            // The assignment runs even when nothing changed; unchanged items are the same
            // FormattedText instances, so the new list holds the originals.
            annotation.FormattedText = SearchFormattedTextBlocks(annotation.FormattedText).ToList();
        }

        /// <summary>
        /// Covers tuple references, page references and the node references under X and Y
        /// coordinates. Unlike selection collections, tuple values and multibucket values here are
        /// detected as columns, not data sources, and fields are offered as a column first and then
        /// as a parameter. No callbacks are passed.
        /// </summary>
        internal void SearchVisualCoordinate(AnnotationVisualCoordinate.VisualCoordinateLocalType visualCoord)
        {
            if (visualCoord == null) return;

            if (visualCoord.TupleReference != null)
            {
                foreach (var tupleRef in visualCoord.TupleReference)
                {
                    if (tupleRef.Tuple != null)
                    {
                        foreach (var tuple in tupleRef.Tuple)
                        {
                            _search.DetectColumn(tuple.Value);
                        }
                    }
                    if (tupleRef.TupleDescriptor != null)
                    {
                        foreach (var tupDesc in tupleRef.TupleDescriptor)
                        {
                            if (tupDesc.Columns != null)
                            {
                                foreach (var colDesc in tupDesc.Columns)
                                {
                                    _search.DetectColumn(colDesc.Field);
                                    _search.DetectParameter(colDesc.Field);
                                }
                            }
                            if (tupDesc.PaneDescriptor != null)
                            {
                                foreach (var paneDesc in tupDesc.PaneDescriptor)
                                {
                                    if (paneDesc.XFields != null)
                                    {
                                        foreach (var xField in paneDesc.XFields)
                                        {
                                            _search.DetectColumn(xField.Field);
                                            _search.DetectParameter(xField.Field);
                                        }
                                    }
                                    if (paneDesc.YFields != null)
                                    {
                                        foreach (var yField in paneDesc.YFields)
                                        {
                                            _search.DetectColumn(yField.Field);
                                            _search.DetectParameter(yField.Field);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (visualCoord.PageReference != null)
            {
                foreach (var pageRef in visualCoord.PageReference)
                {
                    if (pageRef.Multibucket != null)
                    {
                        foreach (var mb in pageRef.Multibucket)
                        {
                            _search.DetectColumn(mb.Bucket);
                        }
                    }
                    if (pageRef.Fields != null)
                    {
                        foreach (var field in pageRef.Fields)
                        {
                            _search.DetectColumn(field.Field);
                            _search.DetectParameter(field.Field);
                        }
                    }
                }
            }
            if (visualCoord.XCoord != null)
            {
                foreach (var x in visualCoord.XCoord)
                {
                    if (x.NodeReference != null)
                    {
                        foreach (var nodeRef in x.NodeReference)
                        {
                            if (nodeRef.Multibucket != null)
                            {
                                foreach (var mb in nodeRef.Multibucket)
                                {
                                    _search.DetectColumn(mb.Bucket);
                                }
                            }
                            _search.DetectColumn(nodeRef.Axis);
                            if (nodeRef.Fields != null)
                            {
                                foreach (var fields in nodeRef.Fields)
                                {
                                    _search.DetectColumn(fields.Field);
                                    _search.DetectParameter(fields.Field);
                                }
                            }
                        }
                    }
                }
            }

            if (visualCoord.YCoord != null)
            {
                foreach (var y in visualCoord.YCoord)
                {
                    if (y.NodeReference != null)
                    {
                        foreach (var nodeRef in y.NodeReference)
                        {
                            if (nodeRef.Multibucket != null)
                            {
                                foreach (var mb in nodeRef.Multibucket)
                                {
                                    _search.DetectColumn(mb.Bucket);
                                }
                            }
                            _search.DetectColumn(nodeRef.Axis);
                            if (nodeRef.Fields != null)
                            {
                                foreach (var field in nodeRef.Fields)
                                {
                                    _search.DetectColumn(field.Field);
                                    _search.DetectParameter(field.Field);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Encoding and format fields are offered as both parameter and column in multiline mode.
        /// Encoding map buckets are offered as parameter and data source, multibucket entries only
        /// as data sources, and a format's id and value are detected as columns with no mode.
        /// </summary>
        internal void SearchStyleRule(StylesheetStyle.StyleRuleLocalType rule)
        {
            if (rule == null) return;
            
            if (rule.Encoding != null)
            {
                foreach (var enc in rule.Encoding)
                {
                    _search.DetectParameter(enc.Field, DataSourceColumnDetectionMode.Multiline);
                    _search.DetectColumn(enc.Field, DataSourceColumnDetectionMode.Multiline);

                    if (enc.Map != null)
                    {
                        foreach (var map in enc.Map)
                        {
                            _search.DetectParameter(map.Bucket);
                            _search.DetectDataSource(map.Bucket);
                            if (map.Multibucket != null)
                            {
                                foreach (var mplist in map.Multibucket)
                                {
                                    _search.DetectDataSource(mplist.Bucket);
                                }
                            }
                        }
                    }
                }
            }

            if (rule.Format != null)
            {
                foreach (var fmt in rule.Format)
                {
                    _search.DetectParameter(fmt.Field, DataSourceColumnDetectionMode.Multiline);
                    _search.DetectColumn(fmt.Field, DataSourceColumnDetectionMode.Multiline);
                    _search.DetectColumn(fmt.Id);
                    _search.DetectColumn(fmt.Value);
                }
            }
        }

        /// <summary>
        /// The zone's param attribute goes to both parameter and column detection; then each story
        /// point under any flipboard of the zone is searched, which descends into its current and
        /// captured deltas.
        /// </summary>
        internal void SearchDashboardZone(DashboardZone zone)
        {
            if (zone == null) return;

            _search.DetectParameter(zone.Param);
            _search.DetectColumn(zone.Param);

            if (zone.Flipboard != null)
            {
                foreach (var fb in zone.Flipboard)
                {
                    if (fb.StoryPoints != null)
                    {
                        foreach (var spList in fb.StoryPoints)
                        {
                            if (spList.StoryPoint != null)
                            {
                                foreach (var sp in spList.StoryPoint)
                                {
                                    SearchStoryPoint(sp);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the zones' formatted text is searched in a dashboard delta; each zone's list is
        /// rebuilt from the possibly rewritten items.
        /// </summary>
        private void SearchOneDeltaDashboard(OneDeltaDashboard dashboard)
        {
            if (dashboard == null) return;
            if (dashboard.Zone != null)
            {
                foreach (var zone in dashboard.Zone)
                {
                    zone.FormattedText = SearchFormattedTextBlocks(zone.FormattedText).ToList();
                }
            }
        }

        /// <summary>
        /// For each non-empty name, the parameters data source has its columns detected as
        /// parameters in bracketed mode. Any other name builds a qualified reference from the data
        /// source name and each column name, detects it with ColumnOnly found mode, and then
        /// detects the data source name itself with a callback that rewrites the Name list.
        /// </summary>
        private void SearchOneDeltaDataSource(OneDeltaDataSource dataSource)
        {
            if (dataSource == null) return;
            foreach (var dsName in dataSource.Name.NonEmptyAttributeValues())
            {
                // Object.Equals on two strings is ordinal, case-sensitive equality.
                if (Object.Equals(dsName, SeldavexConstants.ParametersName))
                {
                    if (dataSource.Column != null)
                    {
                        foreach (var column in dataSource.Column)
                        {
                            _search.DetectParameter(column.Name, DataSourceColumnDetectionMode.NameWithBrackets);
                        }
                    }
                }
                else
                {
                    if (dataSource.Column != null)
                    {
                        foreach (var column in dataSource.Column)
                        {
                            foreach (var colNameAttr in column.Name.NonEmptyAttributeValues())
                            {
                                // The column name has UnwrapSquareBrackets applied before the
                                // reference is built, and the replacement's column name has
                                // WrapWithSquareBrackets applied before being written back over
                                // the old value in the Name list.
                                var qualifiedName = new ColumnReferenceString(dsName, colNameAttr.UnwrapSquareBrackets());
                                _search.DetectColumn(qualifiedName, replacement =>
                                {
                                    column.Name.ReplaceValues(colNameAttr, replacement.ColumnName.WrapWithSquareBrackets());
                                }, DataSourceColumnFoundMode.ColumnOnly);
                            }
                        }
                    }
                    // Detected after the columns, so the column references above were built from
                    // the old data source name.
                    _search.DetectDataSource(dsName, v => dataSource.Name.ReplaceValues(dsName, v), DataSourceColumnDetectionMode.NameOnly, DataSourceColumnFoundMode.DataSourceAndColumn);
                }
            }
        }

        /// <summary>
        /// Each V2 shelf sort contributes the dimension being sorted, the measure it is sorted by
        /// and the level names in its sort filter info, all detected as columns without callbacks;
        /// a null list or null ShelfSortV2 returns at once.
        /// </summary>
        private void SearchShelfSortListGShelfSorts(ShelfSortListGShelfSorts sorts)
        {
            if (sorts == null || sorts.ShelfSortV2 == null) return;
            foreach (var sort in sorts.ShelfSortV2)
            {
                _search.DetectColumn(sort.DimensionToSort);
                _search.DetectColumn(sort.MeasureToSortBy);
                if (sort.SortFilterInfo != null)
                {
                    foreach (var sfInfo in sort.SortFilterInfo)
                    {
                        if (sfInfo.SortFilter != null)
                        {
                            foreach (var sf in sfInfo.SortFilter)
                            {
                                _search.DetectColumn(sf.LevelName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delta worksheets reuse the helpers used for full worksheets: sort options, sort fields
        /// with their context scopes, shelf sort deltas, row columns, filters, annotations,
        /// highlights, selections and style rules. Clear-sort columns and cleared V2 dimensions are
        /// detected as columns too.
        /// </summary>
        private void SearchOneDeltaWorksheet(OneDeltaWorksheet worksheet)
        {
            if (worksheet == null) return;
            
            // The worksheet delta is passed straight to SearchSortOptions, which requires it to
            // implement ISortOptionsElement.
            SearchSortOptions(worksheet);
            // Each element returned by Sort is handed to SearchSortField, which branches on
            // computed versus manual sorts.
            var sorts = worksheet.Sort();
            if (sorts != null)
            {
                foreach (var s in sorts)
                {
                    SearchSortField(s);
                }
            }

            if (worksheet.ClearSort != null)
            {
                foreach (var clearSort in worksheet.ClearSort)
                {
                    _search.DetectColumn(clearSort.Column);
                }
            }
            if (worksheet.ShelfSortDeltas != null)
            {
                foreach (var deltas in worksheet.ShelfSortDeltas)
                {
                    if (deltas.ClearShelfSorts != null)
                    {
                        foreach (var clearDeltaSorts in deltas.ClearShelfSorts)
                        {
                            if (clearDeltaSorts.ClearShelfSortV2 != null)
                            {
                                foreach (var v2Dim in clearDeltaSorts.ClearShelfSortV2)
                                {
                                    _search.DetectColumn(v2Dim.Dimension);
                                }
                            }
                        }
                    }
                    if (deltas.ShelfSorts != null)
                    {
                        foreach (var shelfSorts in deltas.ShelfSorts)
                        {
                            SearchShelfSortListGShelfSorts(shelfSorts);
                        }
                    }
                }
            }
            if (worksheet.Rows != null)
            {
                foreach (var rowList in worksheet.Rows)
                {
                    if (rowList.Column != null)
                    {
                        foreach (var rCol in rowList.Column)
                        {
                            _search.DetectColumn(rCol.Field);
                        }
                    }
                }
            }

            if (worksheet.Filter != null)
            {
                foreach (var filter in worksheet.Filter)
                {
                    SearchFilter(filter);
                }
            }

            if (worksheet.Annotations != null)
            {
                foreach (var xannos in worksheet.Annotations)
                {
                    if (xannos.Annotation != null)
                    {
                        foreach (var xanno in xannos.Annotation)
                        {
                            SearchAnnotation(xanno);
                        }
                    }
                }
            }

            foreach (var xhighlight in worksheet.Highlight)
            {
                SearchHighlight(xhighlight);
            }

            foreach (var xpoint in worksheet.SelectionCollection)
            {
                SearchSelectionCollection(xpoint);
            }

            if (worksheet.Style != null)
            {
                foreach (var style in worksheet.Style)
                {
                    if (style.StyleRule != null)
                    {
                        foreach (var rule in style.StyleRule)
                        {
                            SearchStyleRule(rule);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Current and captured deltas are walked identically, visiting worksheets, then data
        /// sources, then dashboards within each delta set.
        /// </summary>
        private void SearchStoryPoint(DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType storyPoint)
        {
            if (storyPoint == null) return;
            if (storyPoint.CurrentDeltas != null)
            {
                foreach (var currentDelta in storyPoint.CurrentDeltas)
                {
                    foreach (var worksheet in currentDelta.Worksheet)  
                    {
                        SearchOneDeltaWorksheet(worksheet);
                    }
                
                    foreach (var datasource in currentDelta.DataSource)
                    {
                        SearchOneDeltaDataSource(datasource);
                    }

                    foreach (var dashboard in currentDelta.Dashboard)
                    {
                        SearchOneDeltaDashboard(dashboard);
                    }
                }
            }
            
            if (storyPoint.CapturedDeltas != null)
            {
                foreach (var spDeltaSet in storyPoint.CapturedDeltas)
                {
                    foreach (var worksheet in spDeltaSet.Worksheet)  
                    {
                        SearchOneDeltaWorksheet(worksheet);
                    }

                    foreach (var datasource in spDeltaSet.DataSource)
                    {
                        SearchOneDeltaDataSource(datasource);
                    }

                    foreach (var dashboard in spDeltaSet.Dashboard)
                    {
                        SearchOneDeltaDashboard(dashboard);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the flipboard annotation overload, here for the worksheet table annotation
        /// type; formatted text is rewritten last, after all visual coordinates.
        /// </summary>
        internal void SearchAnnotation(Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType annotation)
        {
            if (annotation == null) return;
            
            if (annotation.TopLeft != null)
            {
                foreach (var tLeft in annotation.TopLeft)
                {
                    foreach (var visualCoord in tLeft.VisualCoordinate)
                    {
                        SearchVisualCoordinate(visualCoord);
                    }

                }
            }

            if (annotation.BottomRight != null)
            {
                foreach (var bRight in annotation.BottomRight)
                {
                    foreach (var visualCoord in bRight.VisualCoordinate)
                    {
                        SearchVisualCoordinate(visualCoord);
                    }
                }
            }

            if (annotation.Point != null)
            {
                foreach (var point in annotation.Point)
                {
                    foreach (var visualCoord in point.VisualCoordinate)
                    {
                        SearchVisualCoordinate(visualCoord);
                    }
                }
            }
            annotation.FormattedText = SearchFormattedTextBlocks(annotation.FormattedText).ToList();
        }

        /// <summary>
        /// A shared view contributes its sort options, data source names detected by bare name
        /// without a callback, dependencies through SearchDataSourceDependencies, filters, and each
        /// perspective's name and dimension names as columns.
        /// </summary>
        internal void SearchSharedView(Workbook.SharedViewsLocalType.SharedViewLocalType sharedView)
        {
            if (sharedView == null) return;
            SearchSortOptions(sharedView);
            
            if (sharedView.DataSources != null)
            {
                foreach (var x in sharedView.DataSources)
                {
                    if (x.DataSource != null)
                    {
                        foreach (var xds in x.DataSource)
                        {
                            _search.DetectDataSource(xds.Name, DataSourceColumnDetectionMode.NameOnly, DataSourceColumnFoundMode.DataSourceAndColumn);
                        }
                    }
                }
            }
            if (sharedView.DataSourceDependencies != null)
            {
                foreach (var dsd in sharedView.DataSourceDependencies)
                {
                    SearchDataSourceDependencies(dsd);
                }
            }
            if (sharedView.Filter != null)
            {
                foreach (var filter in sharedView.Filter)
                {
                    SearchFilter(filter);
                }
            }
            if (sharedView.Perspectives != null)
            {
                foreach (var perspectives in sharedView.Perspectives)
                {
                    if (perspectives.Perspective != null)
                    {
                        foreach (var perspective in perspectives.Perspective)
                        {
                            _search.DetectColumn(perspective.Name);
                            if (perspective.PerspectiveDimension != null)
                            {
                                foreach (var dim in perspective.PerspectiveDimension)
                                {
                                    _search.DetectColumn(dim.Name);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same two-path structure as the flipboard filter overload, with each target field also
        /// detected as a column. In the per-column path the targets are detected once per column
        /// value, inside that column's context scope.
        /// </summary>
        internal void SearchFilter(FilterOrHideDataFilter filter)
        {
            if (filter == null) return;

            var filterColumns = filter.Column.NonEmptyAttributeValues();
            if (filterColumns.IsNullOrEmpty())
            {
                foreach (var gFilter in filter.GroupFilter)
                {
                    SearchGroupFilter(gFilter);
                }

                if (filter.Target != null)
                {
                    foreach (var fTarget in filter.Target)
                    {
                        _search.DetectColumn(fTarget.Field);
                    }
                }
            }
            else
            {
                foreach (var colName in filterColumns)
                {
                    var col = _search.DetectColumn(colName, v => filter.Column.ReplaceValues(colName, v), DataSourceColumnDetectionMode.Default, DataSourceColumnFoundMode.DataSourceAndColumn);
                    using (_context.PushDataSourceIfAvailable(col))
                    {
                        foreach (var gFilter in filter.GroupFilter)
                        {
                            SearchGroupFilter(gFilter);
                        }

                        if (filter.Target != null)
                        {
                            foreach (var fTarget in filter.Target)
                            {
                                _search.DetectColumn(fTarget.Field);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Axis names, level-of-detail, size and text encodings, reference-line axis and value
        /// columns, and trend-line excluded factors are offered as both parameter and column;
        /// color, geometry, path, shape, tooltip and wedge-size encodings only as columns.
        /// Customized tooltips and labels then have their formatted text rewritten, and pane style
        /// rules are searched last.
        /// </summary>
        internal void SearchWorksheetPane(Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType pane)
        {
            if (pane == null) return;

            _search.DetectParameter(pane.XAxisName);
            _search.DetectColumn(pane.XAxisName);
            _search.DetectParameter(pane.YAxisName);
            _search.DetectColumn(pane.YAxisName);

            if (pane.Encodings != null)
            {
                foreach (var encGroup in pane.Encodings)
                {
                    if (encGroup.Lod != null)
                    {
                        foreach (var lodEnc in encGroup.Lod)
                        {
                            _search.DetectParameter(lodEnc.Column);
                            _search.DetectColumn(lodEnc.Column);
                        }
                    }
                    if (encGroup.Size != null)
                    {
                        foreach (var sizeEnc in encGroup.Size)
                        {
                            _search.DetectParameter(sizeEnc.Column);
                            _search.DetectColumn(sizeEnc.Column);
                        }
                    }
                    if (encGroup.Text != null)
                    {
                        foreach (var textEnc in encGroup.Text)
                        {
                            _search.DetectParameter(textEnc.Column);
                            _search.DetectColumn(textEnc.Column);
                        }
                    }
                    if (encGroup.Color != null)
                    {
                        foreach (var colorEnc in encGroup.Color)
                        {
                            _search.DetectColumn(colorEnc.Column);
                        }
                    }
                    if (encGroup.Geometry != null)
                    {
                        foreach (var geoEnc in encGroup.Geometry)
                        {
                            _search.DetectColumn(geoEnc.Column);
                        }
                    }
                    if (encGroup.Path != null)
                    {
                        foreach (var pathEnc in encGroup.Path)
                        {
                            _search.DetectColumn(pathEnc.Column);
                        }
                    }
                    if (encGroup.Shape != null)
                    {
                        foreach (var shapeEnc in encGroup.Shape)
                        {
                            _search.DetectColumn(shapeEnc.Column);
                        }
                    }
                    if (encGroup.Tooltip != null)
                    {
                        foreach (var tooltipEnc in encGroup.Tooltip)
                        {
                            _search.DetectColumn(tooltipEnc.Column);
                        }
                    }
                    if (encGroup.WedgeSize != null)
                    {
                        foreach (var wedgeEnc in encGroup.WedgeSize)
                        {
                            _search.DetectColumn(wedgeEnc.Column);
                        }
                    }
                }
            }

            if (pane.ReferenceLine != null)
            {
                foreach (var refLine in pane.ReferenceLine)
                {
                    _search.DetectParameter(refLine.AxisColumn);
                    _search.DetectColumn(refLine.AxisColumn);
                    _search.DetectParameter(refLine.ValueColumn);
                    _search.DetectColumn(refLine.ValueColumn);
                }
            }

            if (pane.Trendline != null)
            {
                foreach (var trendLine in pane.Trendline)
                {
                    if (trendLine.ExcludedFactors != null)
                    {
                        foreach (var factor in trendLine.ExcludedFactors)
                        {
                            _search.DetectParameter(factor.Column);
                            _search.DetectColumn(factor.Column);
                        }
                    }
                }
            }

            if (pane.CustomizedTooltip != null)
            {
                foreach (var tt in pane.CustomizedTooltip)
                {
                    tt.FormattedText = SearchFormattedTextBlocks(tt.FormattedText).ToList();
                }
            }
            if (pane.CustomizedLabel != null)
            {
                foreach (var label in pane.CustomizedLabel)
                {
                    label.FormattedText = SearchFormattedTextBlocks(label.FormattedText).ToList();
                }
            }

            if (pane.Style != null)
            {
                foreach (var style in pane.Style)
                {
                    foreach(var rule in style.StyleRule)
                    {
                        SearchStyleRule(rule);
                    }
                }
            }
        }

        /// <summary>
        /// For each non-empty column value the column is detected with a rewriting callback and its
        /// result pushed on the context. Under that scope a computed sort adds its Using column and
        /// group filters, and a manual sort adds its dictionary buckets as parameters and columns;
        /// sorts of other types get only their column detected.
        /// </summary>
        private void SearchSortField(ISort sort)
        {
            if (sort == null) return;
            
            foreach(var colName in sort.Column.NonEmptyAttributeValues())
            {
                // The callback replaces this exact old value in the sort's Column list.
                var col = _search.DetectColumn(colName, v => sort.Column.ReplaceValues(colName, v), DataSourceColumnDetectionMode.Default, DataSourceColumnFoundMode.DataSourceAndColumn);
                using (_context.PushDataSourceIfAvailable(col))
                {
                    // ComputedSort is tested first; the ManualSort cast is tried only when the
                    // sort is not a computed sort.
                    var computedSort = sort as ComputedSort;
                    if (computedSort != null)
                    {
                        _search.DetectColumn(computedSort.Using);
                        if (computedSort.GroupFilter != null)
                        {
                            foreach (var gf in computedSort.GroupFilter)
                            {
                                SearchGroupFilter(gf);
                            }
                        }
                    }
                    else
                    {
                        var manualSort = sort as ManualSort;
                        if (manualSort != null && manualSort.Dictionary != null)
                        {
                            foreach (var dict in manualSort.Dictionary)
                            {
                                _search.DetectParameter(dict.Bucket);
                                _search.DetectColumn(dict.Bucket);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Column attributes from pages, join LOD exclude and include overrides, full-range
        /// settings, subtotals and partitionable measures are detected as columns without
        /// callbacks. The Cols and Rows shelves then go through the formula parser so they can be
        /// rewritten, followed by each view and the table's style rules.
        /// </summary>
        internal void SearchWorksheetTable(Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType table)
        {
            if (table == null) return;

            if (table.Pages != null)
            {
                foreach (var p in table.Pages)
                {
                    _search.DetectColumn(p.Column);
                }
            }

            if (table.JoinLodExcludeOverrides != null)
            {
                foreach (var pfExl in table.JoinLodExcludeOverrides)
                {
                    _search.DetectColumn(pfExl.Column);
                }
            }
            if (table.JoinLodIncludeOverrides != null)
            {
                foreach (var pfIncl in table.JoinLodIncludeOverrides)
                {
                    _search.DetectColumn(pfIncl.Column);
                }
            }

            if (table.ShowFullRange != null)
            {
                foreach (var sfr in table.ShowFullRange)
                {
                    _search.DetectColumn(sfr.Column);
                }
            }

            if (table.Subtotals != null)
            {
                foreach (var sbt in table.Subtotals)
                {
                    _search.DetectColumn(sbt.Column);
                }
            }
            if (table.TableCalculations != null)
            {
                foreach (var tblCalcs in table.TableCalculations)
                {
                    if (tblCalcs.PartitionableMeasures != null)
                    {
                        foreach (var pMeas in tblCalcs.PartitionableMeasures)
                        {
                            _search.DetectColumn(pMeas.Column);
                        }
                    }
                }
            }

            // Cols and Rows are typed elements, so the generic overload reads and writes their
            // text through the underlying untyped element.
            SearchCalculationFormula(table.Cols);
            SearchCalculationFormula(table.Rows);

            foreach (var v in table.View)
            {
                SearchWorksheetTableView(v);
            }

            if (table.Style != null)
            {
                foreach (var style in table.Style)
                {
                    foreach (var rule in style.StyleRule)
                    {
                        SearchStyleRule(rule);
                    }
                }
            }
        }

        /// <summary>
        /// A view adds sort options, shelf sorts, slice columns, filters, sort fields, data source
        /// names and dependencies. Dependencies are handled inline rather than through
        /// SearchDataSourceDependencies: columns and column instances are searched whatever the
        /// constructor flag, and for the parameters data source its column names are also offered
        /// as parameters in bracketed mode.
        /// </summary>
        private void SearchWorksheetTableView(Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.ViewLocalType view)
        {
            if (view == null) return;

            SearchSortOptions(view);
            foreach (var shelfSort in view.ShelfSorts)
            {
                SearchShelfSortListGShelfSorts(shelfSort);
            }
            if (view.Slices != null)
            {
                foreach (var sl in view.Slices)
                {
                    if (sl.Column != null)
                    {
                        _search.DetectColumn(sl.Column);
                    }
                }
            }
            if (view.Filter != null)
            {
                foreach (var filter in view.Filter)
                {
                    SearchFilter(filter);
                }
            }
            // Sort fields are searched after filters, each inside its own column scope opened by
            // SearchSortField.
            var sorts = view.Sort();
            if (sorts != null)
            {
                foreach (var s in sorts)
                {
                    SearchSortField(s);
                }
            }
            if (view.DataSources != null)
            {
                foreach (var x in view.DataSources)
                {
                    if (x.DataSource != null)
                    {
                        foreach (var xds in x.DataSource)
                        {
                            _search.DetectDataSource(xds.Name, DataSourceColumnDetectionMode.NameOnly, DataSourceColumnFoundMode.DataSourceAndColumn);
                        }
                    }
                }
            }
            if (view.DataSourceDependencies != null)
            {
                foreach (var dsd in view.DataSourceDependencies)
                {
                    foreach (var dsName in dsd.DataSource.NonEmptyAttributeValues())
                    {
                        using (_context.PushDataSourceIfAvailable(dsName))
                        {
                            // The parameters test is made per name inside the loop, so a
                            // dependency element with several names can take both branches.
                            var isParameter = SeldavexConstants.ParametersName.Equals(dsName, StringComparison.Ordinal);

                            if (dsd.Column != null)
                            {
                                foreach (var col in dsd.Column)
                                {
                                    SearchColumn(col, isParameter);
                                }
                            }
                            if (dsd.ColumnInstance != null)
                            {
                                foreach (var colInst in dsd.ColumnInstance)
                                {
                                    SearchColumnInstance(colInst);
                                }
                            }
                            if (isParameter)
                            {
                                if (dsd.Column != null)
                                {
                                    foreach (var col in dsd.Column)
                                    {
                                        _search.DetectParameter(col.Name, DataSourceColumnDetectionMode.NameWithBrackets);
                                    }
                                }
                            }
                            else
                            {
                                _search.DetectDataSource(dsd.DataSource, DataSourceColumnDetectionMode.NameOnly, DataSourceColumnFoundMode.DataSourceAndColumn);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Main per-data-source walk. For each non-empty name it pushes that name on the context,
        /// detects the name itself except for the parameters source, then searches connection
        /// calculations, custom SQL parameter markers, named-connection calculations, styles,
        /// groups, columns, shared views, column instances, dependencies, filters, default manual
        /// sort buckets and the parent workbook's relationships involving that name. All of it
        /// repeats per name, so a data source with several names is walked several times.
        /// </summary>
        internal void SearchDataSource(WorkbookDataSources.DataSourceLocalType xds)
        {
            if (xds == null) return;
            
            foreach (var xdsName in xds.Name.NonEmptyAttributeValues())
            {
                using (_context.PushDataSourceIfAvailable(xdsName))
                {
                    // Uses the case-sensitive comparer; the flag also tells SearchColumn below how
                    // to treat each column.
                    var isParameterDs = SeldavexConstants.CaseSensitiveStringComparer.Equals(xdsName, SeldavexConstants.ParametersName);
                    if (!isParameterDs)
                    {
                        // The reference is built from the name with an empty column and
                        // DataSourceOnly found mode; a replacement's DataSourceName is passed to
                        // ReplaceValues on the Name list together with the old name.
                        _search.DetectDataSource(new DataSourceReferenceString(xdsName, String.Empty, false, null, false), replacement => xds.Name.ReplaceValues(xdsName, replacement.DataSourceName), DataSourceColumnFoundMode.DataSourceOnly);
                    }

                    if (xds.Connection != null)
                    {
                        foreach (var conn in xds.Connection)
                        {
                            if (conn.Calculations != null)
                            {
                                foreach (var calcsConn in conn.Calculations)
                                {
                                    if (calcsConn.Calculation != null)
                                    {
                                        foreach (var calc in calcsConn.Calculation)
                                        {
                                            // Connection calculations, like everything inside the
                                            // using block, run while this data source's scope is
                                            // on the context.
                                            SearchCalculationFormula(calc.Formula);
                                        }
                                    }
                                }
                            }
                            // Relations whose Type contains text, compared case-sensitively, have
                            // their element text scanned with the custom SQL parameter regex.
                            foreach (var customSqlConn in conn.GetAllRelations().Where(x => x.Type.ContainsValue("text", SeldavexConstants.CaseSensitiveStringComparer)))
                            {
                                bool replaced = false;
                                var customSql = customSqlConn.Untyped.Value;
                                var matches = CustomSql.PARAMETER_REGEX.Matches(customSql);
                                if (matches != null)
                                {
                                    // Matches are processed last to first, so replacing one marker
                                    // cannot shift the Index of earlier matches still pending.
                                    // With markers at 10 and 40, rewriting the one at 40 first
                                    // leaves index 10 valid even if the new text is longer.
                                    foreach (var match in matches.Cast<System.Text.RegularExpressions.Match>().Reverse())
                                    {
                                        // The paramName group's first capture is paired with the
                                        // parameters data source name to form the reference
                                        // offered to the search.
                                        var paramName = match.Groups["paramName"].Captures[0].Value;
                                        _search.DetectParameter(new ColumnReferenceString(SeldavexConstants.ParametersName, paramName), replacement =>
                                        {
                                            customSql = customSql.Remove(match.Index, match.Length);
                                            // The matched text is removed and the replacement
                                            // inserted at the same index wrapped in angle
                                            // brackets.
                                            customSql = customSql.Insert(match.Index, "<" + replacement + ">");
                                            replaced = true;
                                        });
                                    }
                                }
                                // The element text is written back once per relation, after all
                                // markers are processed, and only when at least one marker was
                                // replaced.
                                if (replaced)
                                {
                                    customSqlConn.Untyped.Value = customSql;
                                }
                            }
                            if (conn.NamedConnections != null)
                            {
                                foreach (var ncList in conn.NamedConnections)
                                {
                                    if (ncList.NamedConnection != null)
                                    {
                                        foreach (var nc in ncList.NamedConnection)
                                        {
                                            if (nc.Connection != null)
                                            {
                                                foreach (var ncConn in nc.Connection)
                                                {
                                                    if (ncConn.Calculations != null)
                                                    {
                                                        foreach (var calcsConn in ncConn.Calculations)
                                                        {
                                                            if (calcsConn.Calculation != null)
                                                            {
                                                                foreach (var calc in calcsConn.Calculation)
                                                                {
                                                                    SearchCalculationFormula(calc.Formula);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (xds.Style != null)
                    {
                        foreach (var style in xds.Style)
                        {
                            foreach (var rule in style.StyleRule)
                            {
                                SearchStyleRule(rule);
                            }
                        }
                    }

                    if (xds.Group != null)
                    {
                        foreach (var group in xds.Group)
                        {
                            SearchGroup(group);
                        }
                    }

                    if (xds.Column != null)
                    {
                        foreach (var col in xds.Column)
                        {
                            SearchColumn(col, isParameterDs);
                        }
                    }

                    // Shared views linked to this data source are searched inside the same scope;
                    // a null result from GetCorrespondingSharedViews skips the step.
                    var sharedViews = xds.GetCorrespondingSharedViews();
                    if (sharedViews != null)
                    {
                        foreach (var sv in sharedViews)
                        {
                            SearchSharedView(sv);
                        }
                    }

                    if (xds.ColumnInstance != null)
                    {
                        foreach (var colInst in xds.ColumnInstance)
                        {
                            SearchColumnInstance(colInst);
                        }
                    }

                    if (xds.DataSourceDependencies != null)
                    {
                        foreach (var dsd in xds.DataSourceDependencies)
                        {
                            SearchDataSourceDependencies(dsd);
                        }
                    }

                    if (xds.Filter != null)
                    {
                        foreach (var fil in xds.Filter)
                        {
                            SearchDataSourceFilter(fil);
                        }
                    }

                    if (xds.DefaultSorts != null)
                    {
                        foreach (var defaultSorts in xds.DefaultSorts)
                        {
                            SearchSortOptions(defaultSorts);

                            var sorts = defaultSorts.Sort();
                            if (sorts != null)
                            {
                                // Only manual sorts among the default sorts contribute dictionary
                                // buckets, detected as columns; other sort kinds get nothing
                                // beyond SearchSortOptions.
                                foreach (var manSort in sorts.OfType<ManualSort>())
                                {
                                    if (manSort.Dictionary != null)
                                    {
                                        foreach (var dict in manSort.Dictionary)
                                        {
                                            _search.DetectColumn(dict.Bucket);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Relationships live on the parent workbook, not the data source; without a
                    // parent or a relationship list this step is skipped.
                    var wb = xds.GetParentWorkbook();
                    if (wb != null && wb.DataSourceRelationships != null)
                    {
                        foreach (var relations in wb.DataSourceRelationships)
                        {
                            // Within each relationship the target role is checked before the
                            // source role, so a relation naming this data source on both sides is
                            // rewritten only on its target side. The column mappings of every
                            // returned relation are searched whichever role matched.
                            foreach (var relation in relations.FindRelationshipsInvolving(xdsName))
                            {
                                if (relation.Target.ContainsValue(xdsName, SeldavexConstants.CaseSensitiveStringComparer))
                                {
                                    // When this data source is a relationship's target, a rename
                                    // is applied through ChangeDataSourceRelationshipTarget, and
                                    // when it is the source, through
                                    // ChangeDataSourceRelationshipSource. The callbacks run only
                                    // if the search supplies a replacement.
                                    _search.DetectDataSource(DataSourceReferenceString.DataSource(xdsName), replacement => ChangeDataSourceRelationshipTarget(relations, relation, replacement.DataSourceName), DataSourceColumnFoundMode.DataSourceAndColumn);
                                }
                                else if (relation.Source.ContainsValue(xdsName, SeldavexConstants.CaseSensitiveStringComparer))
                                {
                                    // Reached only when the target test above failed.
                                    _search.DetectDataSource(DataSourceReferenceString.DataSource(xdsName), replacement => ChangeDataSourceRelationshipSource(relations, relation, replacement.DataSourceName), DataSourceColumnFoundMode.DataSourceAndColumn);
                                }
                                
                                foreach (var colMap in relation.ColumnMapping)
                                {
                                    SearchColumnMapping(colMap);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A data source filter adds its column, and for each group filter its expression through
        /// the formula parser and its level as a column; nested filters from
        /// GetNestedGroupFilters(true) have expression and level detected as columns only.
        /// </summary>
        private void SearchDataSourceFilter(Filter dsf)
        {
            if (dsf == null) return;
            _search.DetectColumn(dsf.Column);
            if (dsf.GroupFilter != null)
            {
                foreach (var gf in dsf.GroupFilter)
                {
                    SearchCalculationFormula(gf.Expression);
                    _search.DetectColumn(gf.Level);

                    foreach (var nf in gf.GetNestedGroupFilters(true))
                    {
                        _search.DetectColumn(nf.Expression);
                        _search.DetectColumn(nf.Level);
                    }
                }
            }
        }

        /// <summary>
        /// Both the key and the value of every column mapping entry are detected as columns,
        /// without callbacks.
        /// </summary>
        private void SearchColumnMapping(Workbook.DataSourceRelationshipsLocalType.DataSourceRelationshipLocalType.ColumnMappingLocalType columnMapping)
        {
            if (columnMapping == null) return;
            if (columnMapping.Map != null)
            {
                foreach (var map in columnMapping.Map)
                {
                    _search.DetectColumn(map.Key);
                    _search.DetectColumn(map.Value);
                }
            }
        }

        /// <summary>
        /// Renames the source side of a relationship and moves the dependency entries listed under
        /// each old source name to the new name. If an old source name still appears in another
        /// relationship, each dependency entry is cloned under the new name and the original is
        /// kept for that other relationship. Otherwise the entry is renamed in place.
        /// </summary>
        private void ChangeDataSourceRelationshipSource(Workbook.DataSourceRelationshipsLocalType collection, Workbook.DataSourceRelationshipsLocalType.DataSourceRelationshipLocalType relation, string newSourceDataSourceName)
        {
            // Computed once before any edit: true when any current source name also appears in
            // another relationship of the collection. The one flag then applies to every source
            // name, so a single shared name makes every dependency entry under every source name
            // be cloned.
            var isOtherSourceInRelationship = relation.Source.NonEmptyAttributeValues().Any(s => IsDataSourceInARelationship(s, collection, relation));
            var sourceDatasources = relation.Source.NonEmptyAttributeValues();
            foreach (var source in sourceDatasources)
            {
                // Dependency entries are looked up on the relationships collection by the old
                // name; a null result means nothing to move for that name.
                var dependencies = collection.DataSourceDependencies.FindByDataSourceName(source);
                if (dependencies != null)
                {
                    foreach (var d in dependencies)
                    {
                        if (isOtherSourceInRelationship)
                        {
                            // The clone has all its DataSource values set to the new name, or one
                            // created, and is inserted directly after the original element in the
                            // document.
                            var clone = (DataSourceDependencies)d.Clone();
                            clone.DataSource.SetAllOrCreateSingle(newSourceDataSourceName);
                            d.Untyped.AddAfterSelf(clone);
                        }
                        else
                        {
                            // In-place rename: no other relationship uses any of the old source
                            // names, so the entry itself moves to the new name.
                            d.DataSource.SetAllOrCreateSingle(newSourceDataSourceName);
                        }
                    }
                }
            }
            // The relation's own source is updated last, because the dependency lookups and the
            // relationship test above both read the old source names.
            relation.Source.SetAllOrCreateSingle(newSourceDataSourceName);
        }

        /// <summary>
        /// Mirror image of ChangeDataSourceRelationshipSource, with source and target swapped. The
        /// dependencies listed under each old target name follow the new target name, and are
        /// cloned when an old target name is still used by another relationship.
        /// </summary>
        private void ChangeDataSourceRelationshipTarget(Workbook.DataSourceRelationshipsLocalType collection, Workbook.DataSourceRelationshipsLocalType.DataSourceRelationshipLocalType relation, string newTargetDataSourceName)
        {
            // Evaluated before any edit, for the same reason as the source-side flag, and likewise
            // applied to every old target name at once.
            var isOtherTargetInRelationship = relation.Target.NonEmptyAttributeValues().Any(t => IsDataSourceInARelationship(t, collection, relation));
            var targetDatasources = relation.Target.NonEmptyAttributeValues();
            foreach (var target in targetDatasources)
            {
                var dependencies = collection.DataSourceDependencies.FindByDataSourceName(target);
                if (dependencies != null)
                {
                    foreach (var d in dependencies)
                    {
                        if (isOtherTargetInRelationship)
                        {
                            var clone = (DataSourceDependencies)d.Clone();
                            clone.DataSource.SetAllOrCreateSingle(newTargetDataSourceName);
                            d.Untyped.AddAfterSelf(clone);
                        }
                        else
                        {
                            d.DataSource.SetAllOrCreateSingle(newTargetDataSourceName);
                        }
                    }
                }
            }
            relation.Target.SetAllOrCreateSingle(newTargetDataSourceName);
        }

        /// <summary>
        /// Checks for usages of the datasource specified by name across a dependency relationship set.
        /// </summary>
        /// <param name="dataSourceName">Name of data source to look for.</param>
        /// <param name="collection">Relationships element (usually from a workbook)</param>
        /// <param name="excludedRelationship">Relationship element to exclude from the search.</param>
        private bool IsDataSourceInARelationship(string dataSourceName, Workbook.DataSourceRelationshipsLocalType collection, Workbook.DataSourceRelationshipsLocalType.DataSourceRelationshipLocalType excludedRelationship)
        {
            foreach (var relation in collection.DataSourceRelationship)
            {
                // Reference equality skips the relationship being renamed, so its own source and
                // target never count as another use.
                if (relation == excludedRelationship) continue;
                // Either side counts: a name used as a source here and as a target elsewhere still
                // returns true.
                if (relation.Source.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer) || relation.Target.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches the worksheet's windows, annotations, tables and panes, then its mark labels.
        /// Mark label tuple values are detected as columns, and tuple descriptor columns and pane
        /// X/Y fields are offered as both column and parameter, all without callbacks.
        /// </summary>
        internal void SearchWorksheet(Workbook.WorksheetsLocalType.WorksheetLocalType xsheet)
        {
            if (xsheet == null) return;

            foreach (var window in xsheet.FindWindows())
            {
                SearchWindow(window);
            }
                        
            foreach (var annotation in xsheet.GetAllAnnotations())
            {
                SearchAnnotation(annotation);
            }

            foreach (var table in xsheet.Table)
            {
                SearchWorksheetTable(table);
            }

            foreach (var pane in xsheet.GetAllPanes())
            {
                SearchWorksheetPane(pane);
            }

            foreach (var markLabel in xsheet.GetAllMarkLabels())
            {
                if (markLabel.TupleReference != null && markLabel.TupleReference != null)
                {
                    foreach (var tupleRef in markLabel.TupleReference)
                    {
                        if (tupleRef.Tuple != null)
                        {
                            foreach (var tuple in tupleRef.Tuple)
                            {
                                _search.DetectColumn(tuple.Value);
                            }
                        }
                        if (tupleRef.TupleDescriptor != null)
                        {
                            foreach (var tupDesc in tupleRef.TupleDescriptor)
                            {
                                if (tupDesc.Columns != null)
                                {
                                    foreach (var colDesc in tupDesc.Columns)
                                    {
                                        _search.DetectColumn(colDesc.Field);
                                        _search.DetectParameter(colDesc.Field);
                                    }
                                }
                                if (tupDesc.PaneDescriptor != null)
                                {
                                    foreach (var paneDesc in tupDesc.PaneDescriptor)
                                    {
                                        if (paneDesc.XFields != null)
                                        {
                                            foreach (var xField in paneDesc.XFields)
                                            {
                                                _search.DetectColumn(xField.Field);
                                                _search.DetectParameter(xField.Field);
                                            }
                                        }
                                        if (paneDesc.YFields != null)
                                        {
                                            foreach (var yField in paneDesc.YFields)
                                            {
                                                _search.DetectColumn(yField.Field);
                                                _search.DetectParameter(yField.Field);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by a dashboard and each of its device layouts through
        /// IDashboardLayoutCommonDefinition: every zone is searched, and every layout option has
        /// its titles' formatted text rewritten.
        /// </summary>
        private void SearchDashboardLayout(IDashboardLayoutCommonDefinition layout)
        {
            if (layout == null) return;
            foreach(var zone in layout.GetAllZones())
            {
                SearchDashboardZone(zone);
            }
            foreach(var layoutOpts in layout.LayoutOptions)
            {
                SearchLayoutOptions(layoutOpts);
            }
        }

        /// <summary>
        /// Only title formatted text is searched in layout options; each title's list is rebuilt
        /// from the possibly rewritten items.
        /// </summary>
        private void SearchLayoutOptions(VizLayoutOptions layoutOpts)
        {
            if (layoutOpts == null) return;

            if (layoutOpts.Title != null)
            {
                foreach (var title in layoutOpts.Title)
                {
                    title.FormattedText = SearchFormattedTextBlocks(title.FormattedText).ToList();
                }
            }
        }

        /// <summary>
        /// Searches windows when FindWindows returns a collection, all zones, data source names by
        /// bare name without callbacks, dependencies through SearchDataSourceDependencies, the
        /// dashboard's own layout, then each device layout.
        /// </summary>
        internal void SearchDashboard(Workbook.DashboardsLocalType.DashboardLocalType xsheet)
        {
            if (xsheet == null) return;

            var windows = xsheet.FindWindows();
            if (windows != null)
            {
                foreach(var window in windows)
                {
                    SearchWindow(window);
                }
            }
            foreach(var zone in xsheet.GetAllZones())
            {
                SearchDashboardZone(zone);
            }
            if (xsheet.DataSources != null)
            {
                foreach (var ds in xsheet.DataSources)
                {
                    if (ds.DataSource != null)
                    {
                        foreach (var dsref in ds.DataSource)
                        {
                            _search.DetectDataSource(dsref.Name, DataSourceColumnDetectionMode.NameOnly, DataSourceColumnFoundMode.DataSourceAndColumn);
                        }
                    }
                }
            }
            if (xsheet.DataSourceDependencies != null)
            {
                foreach (var dev in xsheet.DataSourceDependencies)
                {
                    SearchDataSourceDependencies(dev);
                }
            }

            // The dashboard is passed as its own layout, so its zones and layout options go
            // through the shared layout helper.
            SearchDashboardLayout(xsheet);

            if (xsheet.DeviceLayouts != null)
            {
                foreach (var layouts in xsheet.DeviceLayouts)
                {
                    if (layouts.DeviceLayout != null)
                    {
                        foreach (var layout in layouts.DeviceLayout)
                        {
                            SearchDashboardLayout(layout);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
