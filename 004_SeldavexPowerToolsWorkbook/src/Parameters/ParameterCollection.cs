/*
 * Holds the `Parameter` objects of one workbook or one data-source file and writes them back into
 * that file's XML model when `FlushChanges` runs. When there are parameters, the flush first
 * collects containers. For a workbook these are the parameters data sources, one added to each
 * data-sources group that lacks one. For a data-source file they are the parameters dependencies,
 * one added to each data source that lacks one. The flush then adds a clone of each parameter's
 * first saved column wherever its bracketed name is missing, and overwrites that parameter's
 * copies elsewhere in the workbook. With no parameters, it strips those containers instead. `Add`
 * renames on name clashes, `Remove` deletes a parameter's columns from the containers, and
 * `Replace` rewrites references to the old name before removing it.
 */
using System.Collections;

namespace Seldavex.PowerTools.Workbook.Parameters;

public sealed class ParameterCollection : ICollection<Parameter>, IBufferChanges
{
	/// <summary>
	/// Set only by the workbook constructor; when non-null, the flush and `Remove` work on the
	/// workbook's data-sources groups, and copies of parameters are updated.
	/// </summary>
	readonly TableauFile? _parentWorkbook;
	/// <summary>
	/// Set only by the data-source constructor; the flush and `Remove` then work on the dependency
	/// elements inside each data source of that file.
	/// </summary>
	readonly DataSourceFile? _parentDataSource;
	readonly List<Parameter> _collection;

	/// <summary>
	/// Leaves both parents null, so a flush only calls `Save` on each parameter and touches no XML.
	/// </summary>
	internal ParameterCollection()
	{
		_collection = new List<Parameter>();
	}

	internal ParameterCollection(TableauFile parentWorkbook)
		: this()
	{
		_parentWorkbook = parentWorkbook;
	}

	internal ParameterCollection(DataSourceFile parentDataSource)
		: this()
	{
		_parentDataSource = parentDataSource;
	}

	/// <summary>
	/// Builds an inline data source with no connection, the parameters name and aliases enabled.
	/// Its version is cleared and then copied from the workbook, so `_parentWorkbook` must be set;
	/// only the workbook branch of the flush calls it.
	/// </summary>
	private Physical.WorkbookDataSources.DataSourceLocalType CreateParametersDataSource()
	{
		var dsLocal = new Physical.WorkbookDataSources.DataSourceLocalType();
		dsLocal.HasConnection.SetSingleValue(false);
		dsLocal.Inline.SetSingleValue(true);
		dsLocal.Name.SetSingleValue(SeldavexConstants.ParametersDataSourceName);
		dsLocal.Version.Clear();
		_parentWorkbook!.XFile.Workbook!.Version.CopyAllToElement(dsLocal);

		var aliases = new Physical.WorkbookDataSources.DataSourceLocalType.AliasesLocalType();
		aliases.Enabled.SetSingleValue(true);

		dsLocal.Aliases = new Physical.WorkbookDataSources.DataSourceLocalType.AliasesLocalType[] { aliases };

		return dsLocal;
	}

	/// <summary>
	/// Creates a dependency that names the parameters data source but holds no columns yet; the
	/// flush fills them in.
	/// </summary>
	private Physical.DataSourceDependencies CreateParametersDataSourceDependencies()
	{
		var dsd = new Physical.DataSourceDependencies();
		dsd.DataSource.SetSingleValue(SeldavexConstants.ParametersDataSourceName);
		return dsd;
	}

	//NOTE: this should be call before any save occurs on the datasource / workbook.
	//		Otherwise the FfsXmlSet could be empty when attempting to serialize.
	void IBufferChanges.FlushChanges()
	{
		//add parameter columns to existing Parameter data sources/dependencies
		if (Count > 0)
		{
			// Gathers the parameters data sources from every data-sources group, so each parameter
			// gets a column in every one of them.
			var parameterDataSources = new List<Physical.WorkbookDataSources.DataSourceLocalType>();
			if (_parentWorkbook != null)
			{
				Physical.Workbook workbook = _parentWorkbook.XFile.Workbook!;
				// A workbook without a data-sources element gets one empty group, so a parameters
				// data source can still be created in it.
				if (workbook.DataSources.IsNullOrEmpty())
				{
					workbook.DataSources = new[] { new Physical.WorkbookDataSources() };
				}

				foreach (Physical.WorkbookDataSources x in workbook.DataSources)
				{
					if (x.DataSource == null)
					{
						x.DataSource = new List<Physical.WorkbookDataSources.DataSourceLocalType>();
					}

					IEnumerable<Physical.WorkbookDataSources.DataSourceLocalType> parameterDataSourcesForThisWorkbook = x.FindAllByName(SeldavexConstants.ParametersDataSourceName);
					if (parameterDataSourcesForThisWorkbook.IsNullOrEmpty())
					{
						var parametersDataSource = CreateParametersDataSource();
						x.DataSource.Insert(0, parametersDataSource);
						// The new data source replaces the empty search result, so the column loop
						// below still reaches it.
						parameterDataSourcesForThisWorkbook = new[] { parametersDataSource };
					}
					parameterDataSources.AddRange(parameterDataSourcesForThisWorkbook);
				}
			}

			var parameterDataSourceDependencies = new List<Physical.DataSourceDependencies>();
			if (_parentDataSource is not null)
			{
				// Each data source in the file keeps or gains a dependency on the parameters data
				// source.
				foreach (Physical.WorkbookDataSources.DataSourceLocalType ds in _parentDataSource.DataSource.FfsXmlSet)
				{
					if (ds.DataSourceDependencies == null)
					{
						ds.DataSourceDependencies = new List<Physical.DataSourceDependencies>();
					}

					IEnumerable<Physical.DataSourceDependencies> parameterDataSourceDependenciesForThisDataSource = ds.FindDataSourceDependencies(SeldavexConstants.ParametersDataSourceName);
					if (parameterDataSourceDependenciesForThisDataSource.IsNullOrEmpty())
					{
						var sourceDependiences = CreateParametersDataSourceDependencies();
						ds.DataSourceDependencies.Insert(0, sourceDependiences);
						parameterDataSourceDependenciesForThisDataSource = new[] { sourceDependiences };
					}
					parameterDataSourceDependencies.AddRange(parameterDataSourceDependenciesForThisDataSource);
				}
			}

			//now go through all the dses and add the parameter columns...
			foreach (Parameter parameter in this)
			{
				// The first saved column is the template that is cloned into every container that
				// lacks this parameter.
				IEnumerable<Physical.Column> parameterFfsXmlSet = parameter.Save();
				var dsesColumns = new List<Physical.Column>();
				// A container that already holds a column with this bracketed name is left
				// unchanged, so repeated flushes add no duplicates.
				var paramName = parameter.Name.WrapWithSquareBrackets();

				//check each datasource for column
				foreach (Physical.WorkbookDataSources.DataSourceLocalType parametersDs in parameterDataSources)
				{
					if (!parametersDs.Column.Any(c => c.Name.ContainsValue(paramName)))
					{
						// Each container gets its own clone, so no single element object is shared
						// between two parents.
						var newColumn = (Physical.Column)parameterFfsXmlSet.First().Clone();
						parametersDs.Column.Add(newColumn);
						dsesColumns.Add(newColumn);
					}
				}

				//check each datasource dependency for column
				foreach (Physical.DataSourceDependencies dsd in parameterDataSourceDependencies)
				{
					if (!dsd.Column.Any(c => c.Name.ContainsValue(paramName)))
					{
						var newColumn = (Physical.Column)parameterFfsXmlSet.First().Clone();
						dsd.Column.Add(newColumn);
						dsesColumns.Add(newColumn);
					}
				}

				//now for any column reference to this parameter, ensure we modify all their references to this parameter...
				var parameterWithAllReferences = parameterFfsXmlSet.Concat(dsesColumns);
				UpdateParameterReferences(parameterWithAllReferences);
			}
		}
		else
		{
			//remove parameter data sources/dependencies
			if (_parentWorkbook != null)
			{
				// With zero parameters, every parameters data source is removed from every group.
				Physical.Workbook workbook = _parentWorkbook.XFile.Workbook!;
				if (workbook.DataSources != null)
				{
					foreach (Physical.WorkbookDataSources ds in workbook.DataSources)
					{
						IEnumerable<Physical.WorkbookDataSources.DataSourceLocalType> parametersDataSources = ds.FindAllByName(SeldavexConstants.ParametersDataSourceName);
						if (parametersDataSources != null)
						{
							foreach (Physical.WorkbookDataSources.DataSourceLocalType parametersDataSource in parametersDataSources)
							{
								ds.DataSource.Remove(parametersDataSource);
							}
						}
					}
				}
			}

			if (_parentDataSource is not null)
			{
				// The null check lets a file whose data-source set is absent pass without error.
				IEnumerable<Physical.WorkbookDataSources.DataSourceLocalType>? dataSources = _parentDataSource.DataSource.FfsXmlSet;
				if (dataSources != null)
				{
					foreach (Physical.WorkbookDataSources.DataSourceLocalType ds in dataSources)
					{
						foreach (Physical.DataSourceDependencies param in ds.FindDataSourceDependencies(SeldavexConstants.ParametersDataSourceName))
						{
							// The null-conditional call skips data sources that have no dependency
							// list.
							ds.DataSourceDependencies?.Remove(param);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Works only for a workbook parent. It collects every distinct non-empty name across the given
	/// columns and asks the workbook for copies of a parameters column with each name. It then
	/// replaces each copy's XML with a fresh clone of the first given column. For a data-source
	/// parent nothing is changed.
	/// </summary>
	private void UpdateParameterReferences(IEnumerable<Physical.Column> parameterFfsXmlSet)
	{
		//Gather all the parameter references from the 'parameterFfsXmlSet'
		HashSet<Physical.Column>? matchingReferencedParameters = null;
		if (_parentWorkbook is not null)
		{
			//if there are parameter copies update all of them to the current Parameter definition...
			var parameterCopiesNames = parameterFfsXmlSet.SelectMany(c => c.Name.NonEmptyAttributeValues()).Distinct();
			// Copies are deduplicated by reference, so a copy found under two names is
			// replaced once.
			matchingReferencedParameters = new HashSet<Physical.Column>(ReferenceEqualityComparer.Instance);
			foreach(string paramName in parameterCopiesNames)
			{
				IEnumerable<Physical.Column> copiedParameters = _parentWorkbook.XFile.Workbook.FindColumnCopies(SeldavexConstants.ParametersDataSourceName, paramName);
				foreach(Physical.Column copiedParam in copiedParameters)
				{
					matchingReferencedParameters.Add(copiedParam);
				}
			}
		}

		if (matchingReferencedParameters != null && matchingReferencedParameters.Any())
		{
			//replace all references...
			Physical.Column defaultParamRefToUpdateFrom = parameterFfsXmlSet.First();
			foreach (Physical.Column matchingRefs in matchingReferencedParameters)
			{
				// A new clone is made for each replacement, so every copy receives its own
				// element.
				matchingRefs.Untyped.ReplaceWith(defaultParamRefToUpdateFrom.Clone().Untyped);
			}
		}
	}

	/// <summary>
	/// Uses an exact, ordinal name match; `Add` relies on it to detect name clashes.
	/// </summary>
	public Parameter? FindByName(string name)
	{
		return _collection.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal));
	}

	/// <summary>
	/// Looks up by caption, not by name, and returns the first exact match, or null if there is
	/// none.
	/// </summary>
	public Parameter? this[string caption]
	{
		get
		{		
			return _collection.FirstOrDefault(x => string.Equals(x.Caption, caption, StringComparison.Ordinal));
		}
	}

	/// <summary>
	/// An index outside `0..Count-1` throws from the underlying list.
	/// </summary>
	public Parameter this[int index]
	{
		get
		{
			return _collection[index];
		}
	}

	public TParam? Get<TParam>(string name)
				where TParam : Parameter
	{
		return this[name] as TParam;
	}

	/// <summary>
	/// Checks captions, not names, so two parameters with distinct names but the same caption both
	/// match.
	/// </summary>
	public bool Contains(string caption)
	{
		return _collection.Any(x => string.Equals(x.Caption, caption, StringComparison.Ordinal));
	}

	/// <summary>
	/// Only empties the list; the XML still holds the parameters until the next flush, which then
	/// takes the removal branch because `Count` is 0.
	/// </summary>
	public void Clear()
	{
		_collection.Clear();
	}

	public void CopyTo(Parameter[] array, int arrayIndex)
	{
		_collection.CopyTo(array, arrayIndex);
	}

	public bool IsReadOnly { get; }

	public int Count
	{
		get
		{
			return _collection.Count;
		}
	}

	/// <summary>
	/// The item is renamed in place before it is stored. `IncrementConflictBuster` is applied over
	/// and over until no stored parameter has that name.
	/// </summary>
	public void Add(Parameter item)
	{
		if (item == null)
		{
			throw new ArgumentNullException(nameof(item));
		}

		while (FindByName(item.Name) != null)
		{
			item.Name = item.Name.IncrementConflictBuster(ConflictBusterOption.None);
		}
		_collection.Add(item);
	}

	/// <summary>
	/// The XML columns are removed before the list entry. The method returns false if the item was
	/// not in the list, but the XML removal still runs.
	/// </summary>
	public bool Remove(Parameter item)
	{
		if (item == null)
		{
			throw new ArgumentNullException(nameof(item));
		}

		// Save yields the column instances this parameter holds; they are removed by reference
		// from the parameters sources. Clones added by a flush are different objects, so they are
		// matched by their bracketed name instead.
		IEnumerable<Physical.Column>? parameterColumns = item.Save();
		if (parameterColumns != null)
		{
			//part of the save process for workbook parameters is to add them to all the
			//various Parameters data sources/dependencies that it can find so... 
			//when removing, remove those instances too...
			IEnumerable<IList<Physical.Column>?>? paramCollections = null;
			if (_parentWorkbook != null)
			{
				// Each parameters data source in each group contributes its column list.
				paramCollections = _parentWorkbook.XFile.Workbook!
					.DataSources!
					.SelectMany(dses => dses.FindAllByName(SeldavexConstants.ParametersDataSourceName))
					.Select(ds => ds.Column);
			}
			else if (_parentDataSource != null)
			{
				// For a data-source file, the columns of every parameters dependency are the lists
				// to search.
				paramCollections = from ds in _parentDataSource.DataSource.FfsXmlSet
								   from dsd in ds.FindDataSourceDependencies(SeldavexConstants.ParametersDataSourceName)
								   select dsd.Column;
			}

			//otherwise remove parameter references too...
			if (paramCollections != null)
			{
				foreach (Physical.Column itemFfsParam in parameterColumns)
				{
					foreach (IList<Physical.Column> paramColl in paramCollections)
					{
						// Only the first list holding this instance is changed; clones in the
						// other lists are caught by the name match below.
						if (paramColl!.Contains(itemFfsParam))
						{
							paramColl.Remove(itemFfsParam);
							break;
						}
					}
				}

				var paramName = item.Name.WrapWithSquareBrackets();
				foreach (IList<Physical.Column> paramColl in paramCollections)
				{
					// `ToList` takes a snapshot, so removing from `paramColl` does not disturb the
					// enumeration.
					foreach (Physical.Column clone in paramColl!.Where(c => c.Name.ContainsValue(paramName)).ToList())
					{
						paramColl.Remove(clone);
					}
				}
			}
		}

		return _collection.Remove(item);
	}

	public bool Contains(Parameter item)
	{
		if (item == null)
		{
			throw new ArgumentNullException(nameof(item));
		}

		return _collection.Contains(item);
	}

	public IEnumerator<Parameter> GetEnumerator()
	{
		return _collection.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return _collection.GetEnumerator();
	}

	/// <summary>
	/// Both parameters must already be in this collection, and equal names return at once. A
	/// `DependencySearch` over the owning workbook or data source renames each found reference
	/// whose name equals the old name (case-sensitive) to the new one. The old parameter is then
	/// removed, columns included, and the new one stays.
	/// </summary>
	public void Replace(Parameter oldParameter, Parameter newParameter)
	{
		if (oldParameter == null)
		{
			throw new ArgumentNullException(nameof(oldParameter));
		}
		if (newParameter == null)
		{
			throw new ArgumentNullException(nameof(newParameter));
		}
		if (!Contains(oldParameter))
		{
			throw new ArgumentException("parameter must be part of the same workbook", nameof(oldParameter));
		}
		if (!Contains(newParameter))
		{
			throw new ArgumentException("parameter must be part of the same workbook", nameof(newParameter));
		}
		if (string.Equals(oldParameter.Name, newParameter.Name, StringComparison.Ordinal))
		{
			return;
		}

		DependencySearch dependencies = new DependencySearch();
		if (_parentWorkbook != null)
		{
			dependencies.Scope.AddWorkbook(_parentWorkbook);
		}
		if (_parentDataSource != null)
		{
			dependencies.Scope.AddDataSource(_parentDataSource.DataSource);
		}

		// The handler must be attached before `Execute`, because the renaming happens as each
		// reference is found.
		dependencies.ParameterFound += (s, e) =>
			{
				if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ParameterName, oldParameter.Name))
				{
					e.ReplacementParameterName = newParameter.Name;
				}
			};
		dependencies.Execute();
		this.Remove(oldParameter);
	}
}
