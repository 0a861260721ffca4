/*
 * View model for an environment server that reuses EnvironmentServerBase and takes display and
 * validation metadata from the data-layer Server model.
 */
using Microsoft.AspNetCore.Mvc;

using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Mvc.ViewModels
{
    [ModelMetadataType(typeof(Seldavex.PowerTools.Server.Data.Models.Server))]
    public class EnvironmentServerViewModel : EnvironmentServerBase
    {
        public EnvironmentServerViewModel(IServer server)
            : base(server)
        { }

        public EnvironmentServerViewModel()
        { }
    }
}
