/*
 * Immutable pair of token and friendly name, built from two strings or copied from a library
 * connection type.
 */
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Server.Data.Models;

public class DisplayableConnectionType : IDisplayableConnectionType
{
    public DisplayableConnectionType(string token, string friendlyName)
    {
        Token = token;
        FriendlyName = friendlyName;
    }

    /// <summary>
    /// A null connectionType throws at the first member access.
    /// </summary>
    public DisplayableConnectionType(IConnectionType connectionType)
    {
        FriendlyName = connectionType.FriendlyName;
        Token = connectionType.Token;
    }

    public string FriendlyName { get; }

    public string Token { get; }

    /// <summary>
    /// String conversion yields the friendly name, not the token.
    /// </summary>
    public override string ToString() => FriendlyName;
}
