/*
 * Registers hosted services in a dependency injection container, then starts or stops every
 * registered one from the built provider. Stopping walks the services in reverse, so the last one
 * registered is the first one stopped.
 */
using Resto.Front.Api.ZenleVio.Interfaces;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using System;
using System.Linq;

namespace Resto.Front.Api.ZenleVio.Extension
{
    internal static class AppHostExtension
    {
        public static IServiceCollection AddHostedService<THostedService>(this IServiceCollection services)
            where THostedService : class, IHostedService
        {
            if (services == null) throw new ArgumentNullException();

            // TryAddEnumerable keeps one descriptor per implementation type, so a second call for
            // the same THostedService adds nothing.
            services.TryAddEnumerable(ServiceDescriptor.Singleton<IHostedService, THostedService>());
            return services;
        }

        public static void StartHost(this IServiceProvider services)
        {
            foreach (IHostedService service in services.GetServices<IHostedService>())
                service.Start();
        }

        public static void StopHost(this IServiceProvider services)
        {
            // Reverse undoes the start order: if A and then B were started, B stops before A.
            foreach (IHostedService service in services.GetServices<IHostedService>().Reverse())
                service.Stop();
        }
    }
}
