using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// The processes a node runs, as an agent reports them.
    /// </summary>
    public class ProcessInstanceCollection : List<ProcessInstance>
    {
        public ProcessInstanceCollection()
        {
        }

        public ProcessInstanceCollection(IEnumerable<ProcessInstance> processes)
            : base(processes ?? Array.Empty<ProcessInstance>())
        {
        }
    }
}
