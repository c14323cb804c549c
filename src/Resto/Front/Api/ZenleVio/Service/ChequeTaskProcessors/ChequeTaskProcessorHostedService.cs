/*
 * Ties the cheque-task processor's registration to the plug-in's lifetime. Start hands the
 * singleton processor to the host's operation service and keeps the returned handle. Stop disposes
 * that handle, which removes the processor from the host, so Start must run before Stop.
 */
using System;
using Resto.Front.Api.ZenleVio.Interfaces;

namespace Resto.Front.Api.ZenleVio.Service.ChequeTaskProcessors
{
    /// <summary>
    /// Registers the cheque-task hook with the host while the plug-in runs.
    /// </summary>
    sealed class ChequeTaskProcessorHostedService : IHostedService
    {
        private readonly ChequeTaskProcessor _chequeTaskProcessor;
        private readonly IPluginContextWrapper _contextWrapper;
        private IDisposable _registration;

        public ChequeTaskProcessorHostedService(ChequeTaskProcessor chequeTaskProcessor, IPluginContextWrapper contextWrapper)
        {
            _chequeTaskProcessor = chequeTaskProcessor;
            _contextWrapper = contextWrapper;
        }

        public void Start()
        {
            // Operations is read through the wrapper at this moment, so PluginContext.Operations
            // must already be set when the plug-in starts its hosted services.
            _registration = _contextWrapper.Operations.RegisterChequeTaskProcessor(_chequeTaskProcessor);
        }

        public void Stop()
        {
            _registration.Dispose();
        }
    }
}
