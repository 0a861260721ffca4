/*
 * A group of connection types, identified by a token and equatable.
 */
using System;

namespace Seldavex.PowerTools.Workbook.Connections;

public interface IConnectionTypeGroup : IEquatable<IConnectionTypeGroup>
{
    string Token { get; }
}
