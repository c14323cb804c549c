// Stand-in for the host program (not available here): a plain in-memory host that holds orders
// and their external data, keeps registered cheque-task processors and runs a receipt through them.
using System;
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Device.Results;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Devices;
using Resto.Front.Api.Extensions;

namespace Resto.Front.Api.InMemory
{
    public sealed class InMemoryOperationService : IOperationService
    {
        private readonly Dictionary<Guid, Order> _orders = new Dictionary<Guid, Order>();
        private readonly List<IChequeTaskProcessor> _processors = new List<IChequeTaskProcessor>();

        public int ChequeTaskProcessorCount => _processors.Count;

        public void AddOrder(Guid orderId, params Guid[] paymentIds)
        {
            _orders[orderId] = new Order(orderId, paymentIds.Select(id => (IPaymentItem)new PaymentItem(id)).ToList());
        }

        /// <summary>
        /// The text written under the key, or null when the order has none.
        /// </summary>
        public string GetOrderExternalData(Guid orderId, string key)
        {
            return _orders[orderId].ExternalData.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>
        /// Does what the host does when it prints a receipt for the order: each registered processor
        /// is called before the receipt and then after it with a successful result.
        /// </summary>
        public void PrintCheque(Guid orderId)
        {
            var chequeTask = new ChequeTask(orderId);
            foreach (var processor in _processors.ToList())
            {
                processor.BeforeDoChequeAction(chequeTask, null, new CashRegisterChequeExtensions(), null);
                processor.AfterDoChequeAction(chequeTask, new PostResult(), null, this, null);
            }
        }

        public IOrder TryGetOrderById(Guid orderId)
        {
            return _orders.TryGetValue(orderId, out var order) ? order : null;
        }

        public void AddOrderExternalData(string key, ExternalDataItem item, IOrder order, ICredentials credentials)
        {
            _orders[order.Id].ExternalData[key] = item.Value;
        }

        public ICredentials GetDefaultCredentials()
        {
            return new Credentials();
        }

        public IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor processor)
        {
            _processors.Add(processor);
            return new Registration(() => _processors.Remove(processor));
        }

        private sealed class Order : IOrder
        {
            public Order(Guid id, IReadOnlyList<IPaymentItem> payments)
            {
                Id = id;
                Payments = payments;
            }

            public Guid Id { get; }
            public IReadOnlyList<IPaymentItem> Payments { get; }
            public Dictionary<string, string> ExternalData { get; } = new Dictionary<string, string>();
        }

        private sealed class PaymentItem : IPaymentItem
        {
            public PaymentItem(Guid id)
            {
                Id = id;
            }

            public Guid Id { get; }
        }

        private sealed class Credentials : ICredentials
        {
        }

        private sealed class Registration : IDisposable
        {
            private readonly Action _remove;

            public Registration(Action remove)
            {
                _remove = remove;
            }

            public void Dispose()
            {
                _remove();
            }
        }
    }

    public sealed class InMemoryPaymentDataContext : IPaymentDataContext
    {
        private string _rollbackData;

        public void SetRollbackData(string data)
        {
            _rollbackData = data;
        }

        public string GetRollbackData()
        {
            return _rollbackData;
        }
    }

    public sealed class ConsoleLog : ILog
    {
        public void Info(string message)
        {
            Console.WriteLine(message);
        }

        public void Error(string message)
        {
            Console.WriteLine("ERROR " + message);
        }
    }
}
