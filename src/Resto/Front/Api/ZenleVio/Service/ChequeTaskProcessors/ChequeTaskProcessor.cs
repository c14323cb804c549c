/*
 * Hooks into cash-register cheque processing and attaches a JSON list of rollback data for an
 * order's payments once AfterDoChequeAction runs. The constructor takes the rollback cache and the
 * plugin log. AfterDoChequeAction resolves the order, and GetValueExternalData collects each
 * payment's cached RollbackData, calls CleanReceiptNumberForExternalData on it and serializes the
 * list. The result is stored on the order under the "pinpad" external-data key. Exceptions from
 * these steps are logged and not rethrown. Every other hook of the interface is empty, and the two
 * Before cheque hooks return a new default result.
 */
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Device;
using Resto.Front.Api.Data.Device.Results;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.ZenleVio.Extension;
using Resto.Front.Api.ZenleVio.Interfaces;
using Newtonsoft.Json;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Devices;
using Resto.Front.Api.Extensions;
using Resto.Front.Api.ZenleVio.Models;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.ZenleVio.Service.ChequeTaskProcessors
{
    sealed class ChequeTaskProcessor : IChequeTaskProcessor
    {
        /// <summary>
        /// Key under which AfterDoChequeAction stores the JSON on the order, so every cheque for
        /// the same order writes to the same entry.
        /// </summary>
        private const string _externalDataKey = "pinpad";
        /// <summary>
        /// This class only reads from the cache, through TryGetValue, and never calls SetCache.
        /// </summary>
        private readonly IRollBackDataCache _rollBackDataCache;
        private readonly ILog _log;

        public void AfterDoChequeAction(ChequeTask chequeTask, PostResult result, ICashRegisterInfo device, IOperationService os,
            IViewManager viewManager)
        {
            _log.StartMethod();
            try
            {
                // When the order can't be resolved, the method returns and nothing is written.
                var order = os.TryGetOrderById(chequeTask.OrderId);
                if (order == null)
                    return;

                // Without this check an order with no payments would still get an entry holding
                // the empty JSON array "[]".
                if (order.Payments.Count == 0)
                    return;

                // Example: with two payments of which only the second is cached, this is a
                // one-element JSON array; if neither is cached it is "[]", and that is still
                // written.
                var dataExternalData = GetValueExternalData(order.Payments);

                _log.DebugInfo($"AddOrderExternalData({_externalDataKey},{dataExternalData},true),{order.Id}");

                // Any exception from the lookup, the serialization or this write lands in the
                // catch below, where it is only logged.
                os.AddOrderExternalData(_externalDataKey, new ExternalDataItem(dataExternalData, true), order,
                    os.GetDefaultCredentials());
            }
            catch (Exception e)
            {
                _log.DebugError(e);
            }
            _log.FinishMethod();
        }

        /// <summary>
        /// Keeps the order of the payments list and skips any payment whose id has no cache entry,
        /// so the array can be shorter than the payments list.
        /// </summary>
        private string GetValueExternalData(IReadOnlyList<IPaymentItem> payments)
        {
            var rollbackData = new List<RollbackData>();

            foreach (var paymentItem in payments)
            {
                if (_rollBackDataCache.TryGetValue(paymentItem.Id, out var rollbackItemData))
                {
                    // The extension call runs on the instance returned by the cache before it is
                    // added for serialization.
                    rollbackItemData.CleanReceiptNumberForExternalData();
                    
                    rollbackData.Add(rollbackItemData);
                }
            }

            return JsonConvert.SerializeObject(rollbackData);
        }

        /// <summary>
        /// Both dependencies are stored without checks, so a null cache only shows up as a logged
        /// exception in AfterDoChequeAction for an order that has payments.
        /// </summary>
        public ChequeTaskProcessor(IRollBackDataCache rollBackDataCache, IPluginContextWrapper contextWrapper)
        {
            _rollBackDataCache = rollBackDataCache;
            _log = contextWrapper.Log;
        }
        
        


        #region Implementation of IChequeTaskProcessor

        public bool IsPrimary => false;

        /// <summary>
        /// This hook and the remaining void hooks below are empty, so correction, session, pay-in,
        /// pay-out and report events get no extra handling from this processor.
        /// </summary>
        public void AfterDoFfd11CorrectionOnPaymentOrderAction(Ffd11CorrectionTask correctionTask, PostResult result, ICashRegisterInfo device,
            IOperationService operationService, IViewManager viewManager)
        {
            
        }

        public void AfterOpenSession(ICashRegisterInfo device, PostResult result, IViewManager viewManager)
        {
        }

        public void AfterPayIn(ICashRegisterInfo device, decimal sum, PostResult result, IViewManager viewManager)
        {
        }

        public void AfterPayOut(ICashRegisterInfo device, decimal sum, PostResult result, IViewManager viewManager)
        {
        }

        public void AfterXReport(ICashRegisterInfo device, PostResult result, IViewManager viewManager)
        {
        }

        public void AfterZReport(ICashRegisterInfo device, PostResult result, IUser authUser, IViewManager viewManager)
        {
        }

        /// <summary>
        /// Ignores the task and chequeExtensions and returns a new result in its default state.
        /// </summary>
        public BeforeDoChequeActionResult BeforeDoChequeAction(ChequeTask chequeTask, ICashRegisterInfo device, CashRegisterChequeExtensions chequeExtensions,
            IViewManager viewManager)
        {
            return new BeforeDoChequeActionResult();
        }

        public BeforeDoChequeActionResult BeforeDoFfd11CorrectionOnPaymentOrderAction(Ffd11CorrectionTask correctionTask, ICashRegisterInfo device,
            IViewManager viewManager)
        {
            return new BeforeDoChequeActionResult();
        }

        public void BeforeOpenSession(ICashRegisterInfo device, IUser authUser, IViewManager viewManager)
        {
        }

        public void BeforePayIn(ICashRegisterInfo device, decimal sumToPayIn, bool isCloseSession, IUser cashier, IViewManager viewManager)
        {
        }

        /// <summary>
        /// The ref sumToPayOut is never assigned here, so the caller keeps the amount it passed in.
        /// </summary>
        public void BeforePayOut(ICashRegisterInfo device, decimal availableSum, ref decimal sumToPayOut, bool isCloseSession, IUser cashier,
            IViewManager viewManager)
        {
        }

        public void BeforeXReport(ICashRegisterInfo device, IUser authUser, IViewManager viewManager)
        {
        }

        public void BeforeZReport(ICashRegisterInfo device, decimal cashRest, IUser authUser, IViewManager viewManager)
        {
        }

        #endregion
    }
}
