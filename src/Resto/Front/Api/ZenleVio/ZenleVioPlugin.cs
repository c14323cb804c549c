using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.ZenleVio.Extension;
using Resto.Front.Api.ZenleVio.Interfaces;
using Resto.Front.Api.ZenleVio.Service.ChequeTaskProcessors;
using Resto.Front.Api.ZenleVio.Service.Project;

namespace Resto.Front.Api.ZenleVio
{
    /// <summary>
    /// The class the host creates when it loads the plug-in and disposes when it unloads it.
    /// </summary>
    public sealed class ZenleVioPlugin : IFrontPlugin
    {
        private readonly ServiceProvider _serviceProvider;

        public ZenleVioPlugin()
        {
            var services = new ServiceCollection();
            services.AddSingleton<IPluginContextWrapper, PluginContextWrapper>();
            services.AddMemoryCache();
            services.AddSingleton<IRollBackDataCache, RollBackDataCache>();
            services.AddSingleton<ChequeTaskProcessor>();
            services.AddHostedService<ChequeTaskProcessorHostedService>();

            _serviceProvider = services.BuildServiceProvider();
            _serviceProvider.StartHost();
        }

        /// <summary>
        /// Stops the hosted services, then disposes the services, the refund-data cache among them.
        /// </summary>
        public void Dispose()
        {
            _serviceProvider.StopHost();
            _serviceProvider.Dispose();
        }
    }
}
