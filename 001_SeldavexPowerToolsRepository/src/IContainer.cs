/*
 * Describes a container record paired with IContainerContent through mutual generic constraints,
 * so ContainerContents holds the implementer's concrete content type and each content's
 * ContainerLu returns the concrete container type.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository
{
  internal interface IContainer<TContainer, TContainerContent>
    where TContainer : IContainer<TContainer, TContainerContent>
    where TContainerContent : IContainerContent<TContainerContent, TContainer>
  {
    int Id { get; }
    Guid Luid { get; }
    string Name { get; }
    Guid SiteLuid { get; }
    Guid OwnerLuid { get; }
    string Description { get; }
    string ContainerType { get; }
    DateTime CreatedAt { get; }
    DateTime UpdatedAt { get; }
    ICollection<TContainerContent> ContainerContents { get; }
  }
}
