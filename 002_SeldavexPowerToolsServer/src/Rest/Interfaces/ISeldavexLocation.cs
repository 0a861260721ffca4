/*
 * Mutable location reference made of a Guid and a content URL.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface ISeldavexLocation
    {
        Guid Id { get; set; }

        string ContentUrl { get; set; }
    }
}
