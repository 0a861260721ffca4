/*
 * A view with its id, name and content URL, plus the ids of its workbook and owner.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IView
    {
        string ContentUrl { get; }

        Guid Id { get; }

        Guid WorkbookId { get; }

        Guid OwnerId { get; }

        string Name { get; }
    }
}
