using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Repository.Tableau_2021_1;

namespace Seldavex.PowerTools.Repository
{
    public partial class ConnectionVerifier : IConnectionVerifier
    {
    }
}
