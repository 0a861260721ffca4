using System.Collections.Generic;
using System.Threading.Tasks;
using Seldavex.PowerTools.Repository.Models;

namespace Seldavex.PowerTools.Repository
{
  /// <summary>
  /// Reads extracts by their descriptors, with the data source or workbook each belongs to.
  /// </summary>
  public interface IExtractRepository : ITableauRepository
  {
    Task<List<ExtractModel>> GetByDescriptors(IEnumerable<string> descriptors);
  }
}
