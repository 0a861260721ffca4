/*
 * Gathers objects from one or more source workbooks into merge items and then copies them into one
 * destination workbook. Each Merge call checks that the object belongs to a registered source. It
 * then finds or creates the item for the object's key and cascades to what the object depends on,
 * such as worksheets, data sources, parameters, shapes, packaged files, map sources and actions.
 * Every item change marks conflict results stale, so DetectConflicts reruns per-item detection
 * only after new additions. Execute applies all items in the order they were added, runs a second
 * completion pass, folds in the sources' document format change manifests, and closes the
 * coordinator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Workbook.Dashboards;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Versioning;
namespace Seldavex.PowerTools.Workbook.Merge
{
	/// <summary>
	/// Intended order of use: construct with sources and destination, add objects through the Merge
	/// methods, call DetectConflicts and resolve what it reports, then call Execute once;
	/// afterwards Closed is true and a second Execute throws.
	/// </summary>
	public class MergeCoordinator
	{
		#region Member Variables
		/// <summary>
		/// Items in insertion order, which Execute follows. Each Merge method adds an object's item
		/// before cascading, so an object's item comes before the items its cascade adds.
		/// </summary>
		readonly List<MergeItem> _items;
		/// <summary>
		/// Key index over the same items, kept in step with _items by AddItem; Dictionary.Add there
		/// throws if a key is added twice.
		/// </summary>
		readonly Dictionary<MergeItemKey, MergeItem> _itemsByKey;
		/// <summary>
		/// Starts true because an empty coordinator has nothing to check; OnMergeItemChanged clears
		/// it and DetectConflicts sets it again.
		/// </summary>
		bool _conflictsUpToDate = true;
		readonly ReadOnlyCollection<MergeItem> _itemsReadOnly;
		/// <summary>
		/// Set copy of the sources, used for membership checks; Sources keeps the caller's order,
		/// which supplies the index shown in log labels.
		/// </summary>
		readonly HashSet<TableauFile> _sources;
		#endregion Member Variables
		#region Properties
		public ReadOnlyCollection<TableauFile> Sources { get; private set; }
		public TableauFile Destination { get; }
		/// <summary>
		/// Computed from the items' own flags on every read; it does not rerun detection.
		/// </summary>
		public bool HasConflicts => _items.Any(x => x.HasConflicts);
		public bool Closed { get; private set; }
		public ReadOnlyCollection<MergeItem> Items => _itemsReadOnly;
		#endregion

		#region Constructors
		public MergeCoordinator(TableauFile source, TableauFile destination)
				: this(new[] { source }, destination)
		{
		}

		/// <summary>
		/// Throws if either argument is null, if any source is the destination object itself, or if
		/// a source's product version differs from the destination's while the app setting that
		/// allows mixed versions is off. The sources sequence is enumerated three times here.
		/// </summary>
		public MergeCoordinator(IEnumerable<TableauFile> sources, TableauFile destination)
		{
			if (sources == null)
			{
				throw new ArgumentNullException(nameof(sources));
			}

			if (destination == null)
			{
				throw new ArgumentNullException(nameof(destination));
			}

			_sources = new HashSet<TableauFile>(sources);
			Sources = new ReadOnlyCollection<TableauFile>(sources.ToList());

			foreach (var s in sources)
			{
				if (ReferenceEquals(s, destination))
				{
					throw new ArgumentException("Source and destination cannot be the same object.");
				}

				if (!CompatibleVersions(s.Version.ProductVersion, destination.Version.ProductVersion))
				{
					throw new TableauVersionMismatchException("Cannot copy between workbooks created by different versions of Tableau. Resave the workbooks as the same version before trying again.", destination.Version.ProductVersion.GetProductVersionString(), s.Version.ProductVersion.GetProductVersionString());
				}
			}

			Destination = destination;
			_items = new List<MergeItem>();
			_itemsReadOnly = _items.AsReadOnly();
			_itemsByKey = new Dictionary<MergeItemKey, MergeItem>();
		}
		#endregion Constructors

		#region Internal Methods
		/// <summary>
		/// Returns null both when the key is absent and when the stored item is not a T; in the
		/// second case a following AddItem with the same key throws from Dictionary.Add.
		/// </summary>
		T GetItem<T>(MergeItemKey key) where T : MergeItem
		{
			if (_itemsByKey.ContainsKey(key))
			{
				return _itemsByKey[key] as T;
			}
			return null;
		}

		/// <summary>
		/// Adds to both the ordered list and the key index, so callers look the key up first with
		/// GetItem.
		/// </summary>
		T AddItem<T>(T mergeItem) where T : MergeItem
		{
			_items.Add(mergeItem);
			_itemsByKey.Add(mergeItem.Key, mergeItem);
			return mergeItem;
		}

		/// <summary>
		/// Called after each successful AddSource and SetTarget so that the next DetectConflicts or
		/// Execute reruns detection.
		/// </summary>
		void OnMergeItemChanged()
		{
			_conflictsUpToDate = false;
		}

		/// <summary>
		/// Guards the name-based public overloads; it checks the workbook object itself, not
		/// whether a member with the given name exists.
		/// </summary>
		void EnsureSource(TableauFile source)
		{
			if (!_sources.Contains(source))
			{
				throw new ArgumentException("Workbook is not registered as a merge source.");
			}
		}

		/// <summary>
		/// Example: with Sources [a.twb, b], where b has a null FileName, b gives "stream workbook
		/// (source #1)". References are compared, so a source listed twice reports its first index,
		/// and anything that is neither a source nor the destination gets the fallback text.
		/// </summary>
		internal string GetWorkbookMergeLogLabel(TableauFile workbook)
		{
			if (workbook == null)
			{
				return "null workbook";
			}

			for (var i = 0; i < Sources.Count; i++)
			{
				if (ReferenceEquals(Sources[i], workbook))
				{
					return $"{workbook.FileName ?? "stream workbook"} (source #{i})";
				}
			}

			if (ReferenceEquals(Destination, workbook))
			{
				return $"{workbook.FileName ?? "stream workbook"} (destination)";
			}

			return $"unknown workbook (not involved in merge?)";
		}

		#endregion
		#region Merge Methods 
		/// <summary>
		/// When the Dashboards lookup yields null for the name, this throws ArgumentException
		/// naming the parameter; the other name-based overloads follow the same pattern.
		/// </summary>
		public void MergeDashboard(TableauFile source, string name)
		{
			EnsureSource(source);
			var dashboard = source.Dashboards[name];
			if (dashboard == null)
			{
				throw new ArgumentException("Dashboard not found in source workbook. Name: " +
																		name,
															 nameof(name));
			}
			MergeDashboard(dashboard, false, GetWorkbookMergeLogLabel(source));
		}

		/// <summary>
		/// Used by the action checks: an object counts as included when an item of the expected
		/// type exists under its key.
		/// </summary>
		bool IsIncludedInMerge(Dashboard dashboard)
		{
			var key = new MergeItemKey(dashboard);
			return GetItem<SheetMergeItem>(key) != null;
		}

		bool IsIncludedInMerge(Worksheet worksheet)
		{
			var key = new MergeItemKey(worksheet);
			return GetItem<SheetMergeItem>(key) != null;
		}

		bool IsIncludedInMerge(DataSource dataSource)
		{
			var key = new MergeItemKey(dataSource);
			return GetItem<DataSourceMergeItem>(key) != null;
		}




		public void MergeDashboard(Dashboard dashboard)
		{
			MergeDashboard(dashboard, false, GetWorkbookMergeLogLabel(dashboard.Workbook));
		}

		/// <summary>
		/// A dashboard that no registered source contains throws InvalidOperationException. A newly
		/// created item stays in the list even if AddSource then returns false.
		/// </summary>
		void MergeDashboard(Dashboard dashboard, bool addedByCascade, string workbookLogLabel)
		{
			if (dashboard == null)
			{
				throw new ArgumentNullException(nameof(dashboard));
			}

			if (!_sources.Any(x => x.Dashboards.Contains(dashboard)))
			{
				throw new InvalidOperationException("Dashboard must be a member of a source workbook.");
			}
			var key = new MergeItemKey(dashboard);
			var item = GetItem<SheetMergeItem>(key) ?? AddItem(new SheetMergeItem(key, this));
			// A false result ends the call here, skipping the log, target and cascade below.
			if (!item.AddSource(dashboard, dashboard.Workbook))
			{
				return;
			}
			// Only dashboards replace a null label with one computed from the dashboard's own
			// workbook.
			workbookLogLabel = workbookLogLabel ?? GetWorkbookMergeLogLabel(dashboard.Workbook);
			Logger.Information("Dashboard [{0}, Workbook: {1}] added to merge{2}.", dashboard.Name, workbookLogLabel, addedByCascade ? " by cascade" : " by user");
			// Targets match by name, so a source dashboard pairs with the destination's dashboard
			// of the same name.
			item.SetTarget(Destination.Dashboards[dashboard.Name], Destination);
			OnMergeItemChanged();

			// Cascaded merges pass true so their log lines read "by cascade".
			foreach (var w in dashboard.GetWorksheets())
			{
				MergeWorksheet(w, true, workbookLogLabel);
			}

			foreach (var d in dashboard.GetDataSources())
			{
				MergeDataSource(d, true, workbookLogLabel);
			}

			foreach (var p in dashboard.GetParameters())
			{
				MergeParameter(p, true, workbookLogLabel);
			}

			foreach (var p in dashboard.GetPackagedFiles())
			{
				MergePackagedFile(p, true, workbookLogLabel);
			}

			// Actions come last, after the dashboard's sheets have items, because eligibility
			// depends on whether an action's source and target sheets are included.
			MergeEligableActions(dashboard.Workbook, workbookLogLabel);
		}

		public void MergeStoryboard(TableauFile source, string name)
		{
			EnsureSource(source);
			var storyboard = source.Storyboards[name];
			if (storyboard == null)
			{
				throw new ArgumentException("Storyboard not found in source workbook. Name: " +
																		name,
															 nameof(name));
			}
			MergeStoryboard(storyboard, false, GetWorkbookMergeLogLabel(source));
		}

		public void MergeStoryboard(Storyboard storyboard)
		{
			MergeStoryboard(storyboard, false, GetWorkbookMergeLogLabel(storyboard.Workbook));
		}

		/// <summary>
		/// Same pattern as dashboards, except the label is passed on as given and story points
		/// without a sheet are skipped.
		/// </summary>
		void MergeStoryboard(Storyboard storyboard, bool addedByCascade, string workbookLogLabel)
		{
			if (storyboard == null)
			{
				throw new ArgumentNullException(nameof(storyboard));
			}

			if (!_sources.Any(x => x.Storyboards.Contains(storyboard)))
			{
				throw new InvalidOperationException("Storyboards must be a member of a source workbook.");
			}
			var key = new MergeItemKey(storyboard);
			var item = GetItem<SheetMergeItem>(key) ?? AddItem(new SheetMergeItem(key, this));
			if (!item.AddSource(storyboard, storyboard.Workbook))
			{
				return;
			}
			Logger.Information("Storyboard [{0}, Workbook: {1}] added to merge{2}.", storyboard.Name, workbookLogLabel, addedByCascade ? " by cascade" : " by user");
			item.SetTarget(Destination.Storyboards[storyboard.Name], Destination);
			OnMergeItemChanged();

			foreach (StoryPoint sp in storyboard.StoryPoints)
			{
				if (sp.Sheet != null)
				{
					switch (sp.Sheet.SheetType)
					{
						case SheetType.Worksheet:
							MergeWorksheet((Worksheet)sp.Sheet, true, workbookLogLabel);
							break;

						case SheetType.Dashboard:
							MergeDashboard((Dashboard)sp.Sheet, true, workbookLogLabel);
							break;

						// Any other sheet type throws, possibly after earlier story points have
						// already added items; those items stay in the coordinator.
						default:
							throw new InvalidOperationException("Unsupported sheet type. Type: " + sp.Sheet.SheetType.ToString());
					}
				}
			}

			foreach (var d in storyboard.GetDataSources())
			{
				MergeDataSource(d, true, workbookLogLabel);
			}

			foreach (var p in storyboard.GetParameters())
			{
				MergeParameter(p, true, workbookLogLabel);
			}
		}

		public void MergeWorksheet(TableauFile source, string name)
		{
			EnsureSource(source);
			var worksheet = source.Worksheets[name];
			if (worksheet == null)
			{
				throw new ArgumentException("Worksheet not found in source workbook. Name: " +
																		name,
															 nameof(name));
			}
			MergeWorksheet(worksheet, false, GetWorkbookMergeLogLabel(source));
		}

		public void MergeWorksheet(Worksheet worksheet)
		{
			MergeWorksheet(worksheet, false, GetWorkbookMergeLogLabel(worksheet.Workbook));
		}

		/// <summary>
		/// Cascades to sheets named in mark tooltips, then data sources, parameters, shapes, map
		/// sources and finally eligible actions.
		/// </summary>
		void MergeWorksheet(Worksheet worksheet, bool addedByCascade, string workbookLogLabel)
		{
			if (worksheet == null)
			{
				throw new ArgumentNullException(nameof(worksheet));
			}

			if (!_sources.Any(x => x.Worksheets.Contains(worksheet)))
			{
				throw new InvalidOperationException("Worksheet must be a member of a source workbook.");
			}

			var key = new MergeItemKey(worksheet);
			var item = GetItem<SheetMergeItem>(key) ?? AddItem(new SheetMergeItem(key, this));
			if (!item.AddSource(worksheet, worksheet.Workbook))
			{
				return;
			}

			Logger.Information("Worksheet [{0}, Workbook: {1}] added to merge{2}.", worksheet.Name, workbookLogLabel, addedByCascade ? " by cascade" : " by user");
			item.SetTarget(Destination.Worksheets[worksheet.Name], Destination);
			OnMergeItemChanged();

			// Null panes, marks, tooltips or content are passed over through null-conditional
			// access.
			foreach (var pane in worksheet.Panes)
			{
				var tooltip = pane?.Mark?.Tooltip;
				var content = tooltip?.Content;
				if (content != null)
				{
					// Each tooltip variable contributes its "name" attribute; missing attributes
					// are dropped and repeats collapsed, so a tooltip naming the same sheet twice
					// cascades once.
					var referencedWorksheetsNames = content.EnumerateVariables()
													  .Select(x => x.GetNamedAttribute("name")?.Value).ExceptNulls().Distinct();
					foreach (var referencedWorksheetName in referencedWorksheetsNames)
					{
						// Looked up in the worksheet's own workbook; a name with no match there is
						// logged and skipped rather than thrown.
						var referencedWorksheet = worksheet.Workbook.Worksheets[referencedWorksheetName];
						if (referencedWorksheet == null)
						{
							Logger.Information("Worksheet not found. Worksheet was referenced by a mark tooltip but wasn't found in the workbook. Name of missing worksheet: \"{0}\", Name of worksheet containing the mark: \"{1}\"", referencedWorksheetName, worksheet.Name);
							continue;
						}
						MergeWorksheet(referencedWorksheet, true, workbookLogLabel);
					}
				}
			}

			foreach (var d in worksheet.GetDataSources())
			{
				MergeDataSource(d, true, workbookLogLabel);
			}

			foreach (var p in worksheet.GetParameters())
			{
				MergeParameter(p, true, workbookLogLabel);
			}

			foreach (var shape in worksheet.GetShapeNames())
			{
				// Shapes go through the name-based overload, which ignores names the workbook has
				// no shape for.
				MergeShape(worksheet.Workbook, shape, true, workbookLogLabel);
			}

			foreach (var mapSource in worksheet.GetMapSources())
			{
				MergeMapSource(mapSource, workbookLogLabel);
			}

			MergeEligableActions(worksheet.Workbook, workbookLogLabel);
		}

		public void MergeDataSource(TableauFile source, string caption)
		{
			EnsureSource(source);
			var dataSource = source.DataSources[caption];
			if (dataSource == null)
			{
				throw new ArgumentException("Data Source not found in source workbook. Caption: " +
																		caption,
															 nameof(caption));
			}
			MergeDataSource(dataSource, false, GetWorkbookMergeLogLabel(source));
		}

		public void MergeDataSource(DataSource dataSource)
		{
			MergeDataSource(dataSource, false, GetWorkbookMergeLogLabel(dataSource.Workbook));
		}

		/// <summary>
		/// Also requires an attached workbook, since the label, shapes and membership checks all
		/// run through dataSource.Workbook.
		/// </summary>
		void MergeDataSource(DataSource dataSource, bool addedByCascade, string workbookLogLabel)
		{
			if (dataSource == null)
			{
				throw new ArgumentNullException(nameof(dataSource));
			}

			if (dataSource.Workbook == null)
			{
				throw new ArgumentException("Data source must be attached to a workbook.", nameof(dataSource));
			}

			if (!_sources.Any(x => x.DataSources.Contains(dataSource)))
			{
				throw new InvalidOperationException("Data Source must be a member of a source workbook.");
			}

			var key = new MergeItemKey(dataSource);
			var item = GetItem<DataSourceMergeItem>(key) ?? AddItem(new DataSourceMergeItem(key, this));
			if (!item.AddSource(dataSource, dataSource.Workbook))
			{
				return;
			}
			Logger.Information("Data source [{0}, Workbook: {1}] added to merge{2}.", dataSource.Caption, workbookLogLabel, addedByCascade ? " by cascade" : " by user");
			item.SetTarget(Destination.DataSources[dataSource.Caption], Destination);
			OnMergeItemChanged();

			// Only calculated fields, sets, groups and bins get their own column items; ad-hoc
			// calculated fields are skipped, and no other column type is merged individually here.
			foreach (var column in dataSource.KnownColumns)
			{
				if (column.ColumnType == ColumnType.CalculatedField || column.ColumnType == ColumnType.Set
					|| column.ColumnType == ColumnType.GroupField || column.ColumnType == ColumnType.BinField)
				{
					if (column is CalculatedField field && field.IsAdHoc)
					{
						continue;
					}
					// Runs after SetTarget above because MergeColumn reads this data source item's
					// Target to find the destination column.
					MergeColumn(column, workbookLogLabel, item);
				}
			}

			// Shallow lists only direct dependencies, but each one is merged through this same
			// method, so the walk still reaches indirect ones.
			foreach (var d in dataSource.GetDataSourceDependencies(TraversalStyle.Shallow))
			{
				MergeDataSource(d, true, workbookLogLabel);
			}

			foreach (var p in dataSource.GetParameterDependencies(TraversalStyle.Shallow))
			{
				MergeParameter(p, true, workbookLogLabel);
			}

			foreach (var shape in dataSource.GetShapeNames())
			{
				MergeShape(dataSource.Workbook, shape, true, workbookLogLabel);
			}

			foreach (var p in dataSource.GetPackagedFiles())
			{
				MergePackagedFile(p, true, workbookLogLabel);
			}
		}

		/// <summary>
		/// The key combines the data source item's key with the column, so same-named columns in
		/// different data sources get separate items. SingleOrDefault throws if more than one
		/// source contains the column's data source. The target is the destination data source's
		/// column of the same name, or null when the data source item has no DataSource target.
		/// </summary>
		void MergeColumn(ColumnBase column, string workbookLogLabel, DataSourceMergeItem dsMergeItem)
		{
			if (column == null)
			{
				throw new ArgumentNullException(nameof(column));
			}

			var workbook = _sources.SingleOrDefault(x => x.DataSources.Contains(column.DataSource));
			if (workbook == null)
			{
				throw new InvalidOperationException("Column must be a member of a source workbook.");
			}

			var key = new MergeItemKey(dsMergeItem.Key, column);
			var item = GetItem<ColumnMergeItem>(key) ?? AddItem(new ColumnMergeItem(key, this));
			if (!item.AddSource(column, workbook))
			{
				return;
			}
			Logger.Information("Column [{0}, Type: {1}, Workbook: {2}] added to merge.", column.Caption, column.ColumnType, workbookLogLabel);
			var target = (dsMergeItem.Target?.MergeObject as DataSource)?.KnownColumns.FindByName(column.Name);
			item.SetTarget(target, Destination);
			OnMergeItemChanged();
		}

		public void MergeParameter(TableauFile source, string name)
		{
			EnsureSource(source);
			var parameter = source.Parameters[name];
			if (parameter == null)
			{
				throw new ArgumentException("Parameter not found in source workbook. Name: " +
																		name,
															 nameof(name));
			}
			MergeParameter(parameter, false, GetWorkbookMergeLogLabel(source));
		}

		/// <summary>
		/// Uses the fixed label "unknown" instead of deriving one from the parameter's workbook.
		/// </summary>
		public void MergeParameter(Parameter parameter)
		{
			MergeParameter(parameter, false, "unknown");
		}

		/// <summary>
		/// Public, so callers can set the cascade flag and label. Parameters cascade to nothing,
		/// and their destination match is by Caption; SingleOrDefault throws if more than one
		/// source contains the parameter.
		/// </summary>
		public void MergeParameter(Parameter parameter, bool addedByCascade, string workbookLogLabel)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException(nameof(parameter));
			}

			var workbook = _sources.SingleOrDefault(x => x.Parameters.Contains(parameter));
			if (workbook == null)
			{
				throw new InvalidOperationException("Parameter must be a member of a source workbook.");
			}

			var key = new MergeItemKey(parameter);
			var item = GetItem<ParameterMergeItem>(key) ?? AddItem(new ParameterMergeItem(key, this));
			if (!item.AddSource(parameter, workbook))
			{
				return;
			}
			Logger.Information("Parameter [{0}, Workbook: {1}] added to merge{2}.", parameter.Caption, workbookLogLabel, addedByCascade ? " by cascade" : " by user");
			item.SetTarget(Destination.Parameters[parameter.Caption], Destination);
			OnMergeItemChanged();
		}

		public void MergePackagedFile(TableauFile source, string name)
		{
			EnsureSource(source);
			var packagedFile = source.PackagedFiles[name];
			if (packagedFile == null)
			{
				throw new ArgumentException("Packaged file not found in source workbook. Name: " +
																		name,
															 nameof(name));
			}
			MergePackagedFile(packagedFile, false, GetWorkbookMergeLogLabel(source));
		}

		public void MergePackagedFile(PackagedFile packagedFile)
		{
			MergePackagedFile(packagedFile, false, "unknown");
		}

		/// <summary>
		/// Packaged files match destination files by Name and cascade to nothing.
		/// </summary>
		void MergePackagedFile(PackagedFile packagedFile, bool addedByCascade, string workbookLogLabel)
		{
			if (packagedFile == null)
			{
				throw new ArgumentNullException(nameof(packagedFile));
			}

			var workbook = _sources.SingleOrDefault(x => x.PackagedFiles.Contains(packagedFile));
			if (workbook == null)
			{
				throw new InvalidOperationException("Packaged file must be a member of a source workbook.");
			}

			var key = new MergeItemKey(packagedFile);
			var item = GetItem<PackagedFileMergeItem>(key) ?? AddItem(new PackagedFileMergeItem(key, this));
			if (!item.AddSource(packagedFile, workbook))
			{
				return;
			}
			Logger.Information("Packaged file [{0}, Workbook: {1}] added to merge{2}.", packagedFile.Name, workbookLogLabel, addedByCascade ? " by cascade" : " by user");
			item.SetTarget(Destination.PackagedFiles[packagedFile.Name], Destination);
			OnMergeItemChanged();
		}

		public void MergeShape(TableauFile source, string name)
		{
			MergeShape(source, name, false, GetWorkbookMergeLogLabel(source));
		}

		/// <summary>
		/// Does nothing when the source has no shape of that name, so cascades from worksheets and
		/// data sources tolerate missing shapes; an unregistered source still throws in
		/// EnsureSource.
		/// </summary>
		void MergeShape(TableauFile source, string name, bool addedByCascade, string workbookLogLabel)
		{
			EnsureSource(source);
			var shape = source.Shapes[name];
			if (shape != null)
			{
				MergeShape(shape, addedByCascade, workbookLogLabel);
			}
		}

		public void MergeShape(Shape shape)
		{
			MergeShape(shape, false, GetWorkbookMergeLogLabel(shape.Workbook));
		}

		void MergeShape(Shape shape, bool addedByCascade, string workbookLogLabel)
		{
			if (shape == null)
			{
				throw new ArgumentNullException(nameof(shape));
			}

			var workbook = _sources.SingleOrDefault(x => x.Shapes.Contains(shape));
			if (workbook == null)
			{
				throw new InvalidOperationException("Shape must be a member of a source workbook.");
			}

			var key = new MergeItemKey(shape);
			var item = GetItem<ShapeMergeItem>(key) ?? AddItem(new ShapeMergeItem(key, this));
			if (!item.AddSource(shape, shape.Workbook))
			{
				return;
			}
			Logger.Information("Shape [{0}, Workbook: {1}] added to merge{2}.", shape.Name, workbookLogLabel, addedByCascade ? " by cascade" : " by user");
			item.SetTarget(Destination.Shapes[shape.Name], Destination);
			OnMergeItemChanged();
		}

		/// <summary>
		/// Reached only by cascade from worksheets, and its log line carries no cascade flag.
		/// </summary>
		void MergeMapSource(MapSource mapSource, string workbookLogLabel)
		{
			if (mapSource == null)
			{
				throw new ArgumentNullException(nameof(mapSource));
			}

			var workbook = _sources.SingleOrDefault(x => x.MapSources.Contains(mapSource));
			if (workbook == null)
			{
				throw new InvalidOperationException("Map Source must be a member of a source workbook.");
			}

			var key = new MergeItemKey(mapSource);
			var item = GetItem<MapSourceMergeItem>(key) ?? AddItem(new MapSourceMergeItem(key, this));
			if (!item.AddSource(mapSource, workbook))
			{
				return;
			}
			Logger.Information("Map source [{0}, Workbook: {1}] added to merge.", mapSource.Name, workbookLogLabel);
			item.SetTarget(Destination.MapSources[mapSource.Name], Destination);
			OnMergeItemChanged();
		}

		/// <summary>
		/// Actions pair with destination actions by Caption and cascade to nothing.
		/// </summary>
		void MergeAction(Action action, string workbookLogLabel)
		{
			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}

			TableauFile workbook = _sources.SingleOrDefault(x => x.Actions.Contains(action));

			if (workbook == null)
			{
				throw new InvalidOperationException("Action must be a member of a source workbook.");
			}

			var key = new MergeItemKey(action);
			var item = GetItem<ActionMergeItem>(key) ?? AddItem(new ActionMergeItem(key, this));
			if (!item.AddSource(action, workbook))
			{
				return;
			}
			Logger.Information("Action [{0}, Type: {1}, Workbook: {2}] added to merge.", action.Caption, action.ActionType, workbookLogLabel);
			item.SetTarget(Destination.Actions[action.Caption], Destination);
			OnMergeItemChanged();
		}

		/// <summary>
		/// Example: a sheet-sourced action whose source sheets are worksheets A and B, with only B
		/// merged, counts as included. If any source sheet is a dashboard, the first dashboard
		/// alone decides. An empty worksheet list also counts as included. Source types other than
		/// data source or sheet give false.
		/// </summary>
		bool ActionSourceIsIncludedInMerge(Action action)
		{
			var includeInMerge = false;
			if (action.SourceType == ActionSourceType.DataSource)
			{
				var source = action.GetSourceDataSource();
				includeInMerge = source != null && IsIncludedInMerge(source);
			}
			else if (action.SourceType == ActionSourceType.Sheet)
			{

				// Source sheets are fetched twice: once as a list for the worksheet case and once
				// for the dashboard search.
				var actionSources = action.GetSourceSheets().ToList();
				var dashboard = action.GetSourceSheets()
									  .OfType<Dashboard>()
									  .FirstOrDefault();
				if (dashboard != null)
				{
					includeInMerge = IsIncludedInMerge(dashboard);
				}
				else
				{
					var worksheets = actionSources.OfType<Worksheet>()
											.ToList();
					includeInMerge = worksheets.Count == 0 ||
									 worksheets.Any(x => IsIncludedInMerge(x));
				}
			}

			return includeInMerge;
		}

		/// <summary>
		/// Applies the source rule to target sheets, without a source-type split: the first target
		/// dashboard decides, otherwise any included target worksheet or an empty list passes.
		/// </summary>
		bool ActionTargetIsIncludedInMerge(Action action)
		{
			var dashboard = action.GetTargetSheets()
								  .OfType<Dashboard>()
								  .FirstOrDefault();
			var includeInMerge = false;
			if (dashboard != null)
			{
				includeInMerge = IsIncludedInMerge(dashboard);
			}
			else
			{
				var worksheets = action.GetTargetSheets()
									   .OfType<Worksheet>()
									   .ToList();
				includeInMerge = worksheets.Count == 0 ||
								 worksheets.Any(x => IsIncludedInMerge(x));
			}

			return includeInMerge;
		}

		/// <summary>
		/// Scans every action of the workbook on each dashboard or worksheet merge, so an action
		/// skipped earlier is picked up once both ends are included; actions already merged go back
		/// through MergeAction.
		/// </summary>
		void MergeEligableActions(TableauFile workbook, string workbookLogLabel)
		{
			foreach (var action in workbook.Actions)
			{
				var includeInMerge = ActionSourceIsIncludedInMerge(action);

				includeInMerge = includeInMerge && ActionTargetIsIncludedInMerge(action);

				if (includeInMerge)
				{
					MergeAction(action, workbookLogLabel);
				}
			}
		}
		#endregion Merge Methods

		#region Conflict Detection
		/// <summary>
		/// When results are current, this returns HasConflicts without rerunning detection.
		/// Otherwise every item's DetectConflicts runs, and because |= does not short-circuit, all
		/// items are checked even after a conflict is found.
		/// </summary>
		public bool DetectConflicts()
		{
			if (_conflictsUpToDate)
			{
				return HasConflicts;
			}

			var hasConflicts = false;
			foreach (var item in _items)
			{
				hasConflicts |= item.DetectConflicts();
			}
			_conflictsUpToDate = true;
			return hasConflicts;
		}
		#endregion Conflict Detection

		#region Execution
		/// <summary>
		/// Conflicts are refreshed before the Closed check, so calling this on a closed coordinator
		/// can rerun detection before it throws.
		/// </summary>
		public void Execute()
		{
			Logger.Information("Executing Merge...");
			if (!_conflictsUpToDate)
			{
				DetectConflicts();
			}
			if (Closed)
			{
				throw new InvalidOperationException("Coordinator is closed. Merge has already been executed.");
			}

			if (HasConflicts)
			{
				throw new InvalidOperationException("Cannot merge with unresolved conflicts.");
			}

			Logger.Information("MergeCoordinator.Execute - Executing merge");
			Logger.Information("Source Workbooks:");
			foreach (var source in Sources)
			    Logger.Information($"    {GetWorkbookMergeLogLabel(source)}");
			if (Destination != null)
					{
					Logger.Information("Destination Workbook:");
					Logger.Information($"    {GetWorkbookMergeLogLabel(Destination)}");
				}

			// There is no try/finally, so an exception from any item below leaves IsChanging true
			// and Closed false.
			Destination.IsChanging = true;
			foreach (var item in _items)
			{
				Logger.Verbose("MergeCoordinator:Execute - Merging item. Type: {0}, Name: {1}", item.Key.Type, item.Key.Name);
				item.ExecuteMerge(Destination);
			}

			Logger.Information("MergeCoordinator.Execute - Completing post-merge wiring");
			// A separate pass after every item has merged, so post-merge wiring can rely on all
			// items being in the destination.
			foreach (var item in _items)
			{
				item.MergeCompleted();
			}

			MergeDocumentFormatChangeManifests();

			Destination.IsChanging = false;

			Closed = true;
			Logger.Information("Merge complete, coordinator closed.");
		}

		/// <summary>
		/// Destination manifests are matched to source ones by root element name; SingleOrDefault
		/// throws if the destination holds two manifests with the same name. A missing manifest is
		/// cloned whole. An existing one gains copies of only the child elements whose names it
		/// lacks, so destination children are never overwritten. Sources run in order, so for a
		/// child name found in several sources the first source's copy wins.
		/// </summary>
		void MergeDocumentFormatChangeManifests()
		{
			foreach (var sourceFile in Sources)
			{
				var srcManifests = sourceFile.XFile.Workbook.DocumentFormatChangeManifest;
				if (srcManifests != null)
				{
					foreach (var srcManifest in srcManifests)
					{
						var manifest = Destination.XFile.Workbook.DocumentFormatChangeManifest.SingleOrDefault(m => m.Untyped.Name == srcManifest.Untyped.Name);
						if (manifest == null)
						{
							manifest = (DocumentManifest)srcManifest.Clone();
							Destination.XFile.Workbook.DocumentFormatChangeManifest.Add(manifest);
						}
						else
						{
							foreach (var el in srcManifest.Untyped.Elements())
							{
								if (manifest.Untyped.Element(el.Name) == null)
								{
									manifest.Untyped.Add(new XElement(el));
								}
							}
						}
					}
				}
			}
		}
		#endregion Execution

		#region Compatibility
		/// <summary>
		/// True when the setting allows mixing versions; otherwise the two product versions must be
		/// equal.
		/// </summary>
		public static bool CompatibleVersions(TableauProductVersion sourceVersion, TableauProductVersion destinationVersion)
		{
			return AppSettings.AllowMergeDifferentVersions || sourceVersion == destinationVersion;
		}

		/// <summary>
		/// Both null counts as compatible and exactly one null as incompatible; otherwise the XML
		/// is compared with the Unordered element comparer.
		/// </summary>
		public static bool CompatibleDocumentManifests(DocumentManifest sourceManifest, DocumentManifest destinationManifest)
		{
			if (sourceManifest == null || destinationManifest == null)
				return sourceManifest == null && destinationManifest == null;

			return XElementComparer.Unordered.Equals(sourceManifest.Untyped, destinationManifest.Untyped);
		}
		#endregion

		/// <summary>
		/// Maps each non-null source artifact object, across all items, to its artifact.
		/// Dictionary.Add throws if the same object is a source of two items or appears twice in
		/// one item.
		/// </summary>
		internal Dictionary<object, MergeItemArtifact> GetAllSourceArtifactObjects()
		{
            var sourceArtifacts = new Dictionary<object, MergeItemArtifact>();
            foreach (var mergeItem in Items)
            {
                foreach (var mergeItemArtifact in mergeItem.Sources)
                {
                    if (!ReferenceEquals(mergeItemArtifact.ArtifactObject, null))
                    {
                        sourceArtifacts.Add(mergeItemArtifact.ArtifactObject, mergeItemArtifact);
                    }
                }
            }

            return sourceArtifacts;
        }
	}
}
