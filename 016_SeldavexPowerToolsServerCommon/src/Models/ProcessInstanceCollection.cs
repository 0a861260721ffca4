using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// The processes of one server.
    /// </summary>
    public class ProcessInstanceCollection : List<ProcessInstance>
    {
    }
}
