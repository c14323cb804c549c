// Stand-in for the host program's plugin API (the host is not available here): only what the plug-in calls.
using System;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Devices;

namespace Resto.Front.Api
{
    /// <summary>
    /// A plug-in class the host creates when it loads the plug-in and disposes on unload.
    /// </summary>
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary>
    /// What the host hands to plug-ins; the host sets it before it creates a plug-in.
    /// </summary>
    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
    }

    public interface ILog
    {
        void Info(string message);
        void Error(string message);
    }

    public interface IPaymentDataContext
    {
        void SetRollbackData(string data);
        string GetRollbackData();
    }

    public interface IOperationService
    {
        IOrder TryGetOrderById(Guid orderId);
        void AddOrderExternalData(string key, ExternalDataItem item, IOrder order, ICredentials credentials);
        ICredentials GetDefaultCredentials();
        /// <summary>
        /// Disposing the returned registration removes the processor again.
        /// </summary>
        IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor processor);
    }
}
