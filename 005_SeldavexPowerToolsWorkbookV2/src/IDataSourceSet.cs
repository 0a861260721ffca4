/*
 * A datasource set with an editable caption and hidden flag, backed by raw group elements.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDataSourceSet : IFieldInfo
    {
        string Caption { get; set; }

        bool IsHidden { get; set; }

        bool GetIsUserFilter();

        IEnumerable<Physical.Group> Raw { get; }
    }
}
