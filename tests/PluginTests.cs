/*
 * Tests the plug-in against the in-memory host. Loading and unloading the plug-in registers and
 * then removes its cheque-task processor. The hosted-service helpers start each service type once
 * and stop the services in reverse order. A printed receipt writes the order's cached refund data
 * under the pinpad key. Each test instance sets the static PluginContext in its constructor, which
 * is why parallel runs are switched off.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.InMemory;
using Resto.Front.Api.ZenleVio.Extension;
using Resto.Front.Api.ZenleVio.Interfaces;
using Resto.Front.Api.ZenleVio.Models;
using Resto.Front.Api.ZenleVio.Service.ChequeTaskProcessors;
using Resto.Front.Api.ZenleVio.Service.Project;
using Xunit;

// The tests set the host's static PluginContext, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Resto.Front.Api.ZenleVio.Tests
{
    public class PluginTests
    {
        private readonly InMemoryOperationService _host = new InMemoryOperationService();
        private readonly RecordingLog _log = new RecordingLog();

        public PluginTests()
        {
            PluginContext.Log = _log;
            PluginContext.Operations = _host;
        }

        [Fact]
        public void PluginRegistersItsChequeTaskProcessorUntilDisposed()
        {
            var orderId = Guid.NewGuid();
            _host.AddOrder(orderId, Guid.NewGuid());

            // Creating the plug-in starts its hosted service at once, so the processor is
            // registered before any receipt is printed.
            var plugin = new ZenleVioPlugin();
            Assert.Equal(1, _host.ChequeTaskProcessorCount);
            _host.PrintCheque(orderId);
            // The order's only payment has no cached refund data, yet an empty JSON array is still
            // written.
            Assert.Equal("[]", _host.GetOrderExternalData(orderId, "pinpad"));

            plugin.Dispose();
            Assert.Equal(0, _host.ChequeTaskProcessorCount);
        }

        [Fact]
        public void HostedServicesStartOnceAndStopInReverseOrder()
        {
            var calls = new List<string>();
            // FirstService is added twice, but the expected calls show one start and one stop for
            // it.
            var services = new ServiceCollection().AddSingleton(calls)
                .AddHostedService<FirstService>().AddHostedService<SecondService>().AddHostedService<FirstService>();
            using (var provider = services.BuildServiceProvider())
            {
                provider.StartHost();
                provider.StopHost();
            }

            Assert.Equal(new[] { "Start FirstService", "Start SecondService", "Stop SecondService", "Stop FirstService" }, calls);
        }

        [Fact]
        public void ChequeWritesCachedRefundDataOfTheOrdersPayments()
        {
            var wrapper = new PluginContextWrapper();
            var memoryCache = new MemoryCache(new MemoryCacheOptions());
            var cache = new RollBackDataCache(wrapper, memoryCache);
            // The handle is dropped; the processor stays on this test's own host, which xUnit
            // creates anew for each test instance.
            _host.RegisterChequeTaskProcessor(new ChequeTaskProcessor(cache, wrapper));
            Guid orderId = Guid.NewGuid(), cachedPayment = Guid.NewGuid(), emptyOrderId = Guid.NewGuid();
            _host.AddOrder(orderId, cachedPayment, Guid.NewGuid());
            // This order has no payments; the third cheque below names an order the host does not
            // hold.
            _host.AddOrder(emptyOrderId);
            cache.SetCache(cachedPayment, RollbackData.Create("R1", "T1"));

            _host.PrintCheque(orderId);
            _host.PrintCheque(emptyOrderId);
            _host.PrintCheque(Guid.NewGuid());

            // Only the payment with cached refund data appears in the array; the order's other
            // payment is left out.
            Assert.Equal("[{\"RECEIPT_NUMBER\":null,\"TRANSACTION_ID\":\"T1\"}]", _host.GetOrderExternalData(orderId, "pinpad"));
            // An order with no payments gets no pinpad entry at all, unlike the earlier order
            // whose payment had no cached data and got [].
            Assert.Null(_host.GetOrderExternalData(emptyOrderId, "pinpad"));
            // The cheque for an unknown order logged no error.
            Assert.Empty(_log.Errors);

            // A null placed straight into the memory cache makes the next lookup throw. The
            // processor catches that, and the error is logged under AfterDoChequeAction while the
            // test carries on.
            memoryCache.Set<RollbackData>(cachedPayment, null);
            _host.PrintCheque(orderId);
            Assert.StartsWith("AfterDoChequeAction: System.ArgumentException", _log.Errors[_log.Errors.Count - 1]);
        }

        /// <summary>
        /// Records each start and stop under the concrete type name, so the order of calls can be
        /// checked.
        /// </summary>
        private abstract class RecordingService : IHostedService
        {
            private readonly List<string> _calls;

            protected RecordingService(List<string> calls)
            {
                _calls = calls;
            }

            public void Start() => _calls.Add("Start " + GetType().Name);

            public void Stop() => _calls.Add("Stop " + GetType().Name);
        }

        private sealed class FirstService : RecordingService
        {
            public FirstService(List<string> calls) : base(calls) { }
        }

        private sealed class SecondService : RecordingService
        {
            public SecondService(List<string> calls) : base(calls) { }
        }
    }

    /// <summary>
    /// Keeps only error lines; info lines are dropped.
    /// </summary>
    internal sealed class RecordingLog : ILog
    {
        public List<string> Errors { get; } = new List<string>();

        public void Info(string message)
        {
        }

        public void Error(string message)
        {
            Errors.Add(message);
        }
    }
}
