using System;
using Microsoft.Extensions.DependencyInjection;

namespace Seldavex.PowerTools.Server.Common
{
    public sealed class TypeFactory : ITypeFactory
    {
        private readonly IServiceProvider _services;

        public TypeFactory(IServiceProvider services)
        {
            _services = services;
        }

        /// <summary>
        /// A registered service of type <typeparamref name="T"/>, else a new instance built from the services.
        /// </summary>
        public T Create<T>() where T : class => _services.GetService<T>() ?? ActivatorUtilities.CreateInstance<T>(_services);
    }
}
