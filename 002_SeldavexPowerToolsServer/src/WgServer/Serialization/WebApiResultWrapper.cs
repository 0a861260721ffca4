/*
 * Generic shape for replies whose payload sits under a single Result property.
 */
using System.Text.Json.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

public sealed class WebApiResultWrapper<TResult>
{
    public TResult Result { get; set; }
}
