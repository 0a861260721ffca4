/*
 * Describes one connection type: its display and token names, an OLAP flag, which relation name
 * parts it supports, its group and subtype; types compare through IEquatable.
 */
using System;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.Connections;

public interface IConnectionType : IEquatable<IConnectionType>
{
    string FriendlyName { get; }
    string Token { get; }
    string FullToken { get; }
    bool IsOlapCube { get; }
    RelationParts SupportedRelationParts { get; }
    IConnectionTypeGroup Group { get; }
    IConnectionType SubType { get; }
}
