using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// The data sources, fields and sets something depends on.
    /// </summary>
    public interface IDependencies
    {
        ISet<IDataSource> DataSources { get; }

        ISet<IFieldInfo> Fields { get; }

        ISet<IDataSourceSet> Sets { get; }
    }
}
