/*
 * Contract for a store of RollbackData keyed by payment Guid: one call sets an entry, and the
 * other looks one up and reports through a bool whether it was found.
 */
using System;
using Resto.Front.Api.ZenleVio.Models;

namespace Resto.Front.Api.ZenleVio.Interfaces
{
    internal interface IRollBackDataCache
    {
        void SetCache(Guid paymentId, RollbackData rollbackData);

        bool TryGetValue(Guid paymentId, out RollbackData rollbackData);

    }
}
