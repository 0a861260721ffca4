/*
 * Builds a `ParameterCollection` from XML that has already been loaded. For a workbook, it takes
 * the columns of every parameters data source across all groups. For a data-source file, it takes
 * the columns of each dependency whose data-source attribute names the parameters data source
 * (compared case-sensitively), skipping dependencies with no columns. Columns are grouped by name,
 * so one parameter that appears in several containers becomes a single group. `ParameterFactory`
 * turns each group into a `Parameter`, and `Add` may rename it if names clash.
 */
namespace Seldavex.PowerTools.Workbook.Parameters;

static class ParameterCollectionFactory
{
	internal static ParameterCollection Create(TableauFile workbook)
	{
		var result = new ParameterCollection(workbook);
		IEnumerable<Physical.WorkbookDataSources.DataSourceLocalType>? parametersDs = GetParametersDataSources(workbook.XFile.Workbook!);
		if (!parametersDs.IsNullOrEmpty())
		{
			IEnumerable<IGrouping<string, Physical.Column>> ffsXmlSets = from ds in parametersDs
																		 from p in ds.Column
																		 group p by p.Name.DefaultNonEmptyValue();

			foreach (IGrouping<string, Physical.Column> ffsXmlSet in ffsXmlSets)
			{
				Parameter p = ParameterFactory.Create(ffsXmlSet);
				result.Add(p);
			}
		}
		return result;
	}

	internal static ParameterCollection Create(DataSourceFile tdsFile)
	{
		var result = new ParameterCollection(tdsFile);
		IEnumerable<IGrouping<string, Physical.Column>> ffsXmlSets = from ds in tdsFile.DataSource.FfsXmlSet
																	 where ds.DataSourceDependencies != null
																	 from depd in ds.DataSourceDependencies
																	 where !depd.Column.IsNullOrEmpty()
																		&& depd.DataSource.ContainsValue(SeldavexConstants.ParametersDataSourceName, SeldavexConstants.CaseSensitiveStringComparer)
																	 from p in depd.Column!
																	 group p by p.Name.DefaultNonEmptyValue();

		foreach (IGrouping<string, Physical.Column> ffsXmlSet in ffsXmlSets)
		{
			Parameter p = ParameterFactory.Create(ffsXmlSet);
			result.Add(p);
		}
		return result;
	}

	/// <summary>
	/// Yields lazily; a null workbook or a workbook without data sources yields nothing.
	/// </summary>
	private static IEnumerable<Physical.WorkbookDataSources.DataSourceLocalType>? GetParametersDataSources(Physical.Workbook xWorkbook)
	{
		if (xWorkbook?.DataSources != null)
		{
			foreach (Physical.WorkbookDataSources x in xWorkbook.DataSources)
			{
				IEnumerable<Physical.WorkbookDataSources.DataSourceLocalType>? dses = x.FindAllByName(SeldavexConstants.ParametersDataSourceName);
				foreach (Physical.WorkbookDataSources.DataSourceLocalType ds in dses)
				{
					yield return ds;
				}
			}
		}
	}
}
