/*
 * A select list offering the three TLS connection modes: Disable, Prefer and Require.
 */
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Mvc
{
    public class TlsConnectionModeSelectList : EnumSelectList
    {
        public TlsConnectionModeSelectList() : base(TlsConnectionMode.Disable, TlsConnectionMode.Prefer, TlsConnectionMode.Require)
        {
        }
    }
}
