using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Models
{
    /// <summary>
    /// Empty model types; they carry no columns here and serve only as named types.
    /// </summary>
    public class DatasourceModel
    {
    }

    public class ExtractModel
    {
    }

    public class SiteModel
    {
    }

    public class WorkbookModel
    {
    }
}
