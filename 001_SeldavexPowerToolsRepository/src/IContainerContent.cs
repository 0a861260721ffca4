/*
 * Describes a content record that is the partner of IContainer: its constraints mirror
 * IContainer's, so the two must be implemented as a matching pair of classes.
 */
using System;

namespace Seldavex.PowerTools.Repository
{
  internal interface IContainerContent<TContainerContent, TContainer>
    where TContainerContent : IContainerContent<TContainerContent, TContainer>
    where TContainer : IContainer<TContainer, TContainerContent>
  {
    int Id { get; }
    Guid ContentLuid { get; }
    string ContentType { get; }
    Guid ContainerLuid { get; }
    Guid SiteLuid { get; }
    string Name { get; }
    TContainer ContainerLu { get; }
  }
}
