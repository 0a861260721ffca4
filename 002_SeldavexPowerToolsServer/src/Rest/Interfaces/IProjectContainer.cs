/*
 * Minimal project reference holding only an id and a name.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IProjectContainer
    {
        Guid Id { get; }

        string Name { get; }
    }
}
