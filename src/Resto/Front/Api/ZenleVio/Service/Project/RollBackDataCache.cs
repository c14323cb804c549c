/*
 * Stores rollback data per payment id in an in-memory cache so it can be looked up later by that
 * id. Entries expire after five hours without access. A lookup that finds an entry holding null
 * throws instead of reporting a hit. Disposal disposes the injected cache.
 */
using System;
using Microsoft.Extensions.Caching.Memory;
using Resto.Front.Api.ZenleVio.Extension;
using Resto.Front.Api.ZenleVio.Interfaces;
using Resto.Front.Api.ZenleVio.Models;

namespace Resto.Front.Api.ZenleVio.Service.Project
{
    internal class RollBackDataCache : IDisposable, IRollBackDataCache
    {
        private readonly IMemoryCache _cache;
        private readonly ILog _log;

        public RollBackDataCache(IPluginContextWrapper pluginContext, IMemoryCache memoryCache)
        {
            _cache = memoryCache;
            _log = pluginContext.Log;
        }

        public void SetCache(Guid paymentId, RollbackData rollbackData)
        {
            _log.StartMethod($"paymentId is {paymentId}, rollbackData", rollbackData);
            // Sliding expiration restarts the five-hour window on each access, so entries that are
            // read regularly can outlive five hours.
            _cache.Set(
                paymentId,
                rollbackData,
                new MemoryCacheEntryOptions
                {
                    SlidingExpiration = TimeSpan.FromHours(5)
                }
            );
        }

        public bool TryGetValue(Guid paymentId, out RollbackData rollbackData)
        {
            _log.StartMethod($"paymentId is {paymentId}");
            var isExist = _cache.TryGetValue(paymentId, out rollbackData);
            // A hit whose value is null counts as a corrupt entry. It raises ArgumentException
            // rather than returning true with a null result.
            if (isExist && rollbackData == null)
            {
                _log.DebugError("Invalid element cache.  rollbackData is null");
                throw new ArgumentException("ERROR: Invalid element cache.");
            }

            _log.FinishMethod();
            return isExist;
        }

        public void Dispose()
        {
            _log.StartMethod();
            try
            {
                // A failure while disposing the cache is logged and not rethrown.
                _cache.Dispose();
            }
            catch (Exception e)
            {
                _log.DebugError(e);
            }

            _log.FinishMethod();
        }
    }
}
