// Stand-in for the host program's plugin API (the host is not available here): only what the plug-in calls.
using System;

namespace Resto.Front.Api.Data.Device.Tasks
{
    public sealed class ChequeTask
    {
        public ChequeTask(Guid orderId)
        {
            OrderId = orderId;
        }

        public Guid OrderId { get; }
    }

    public sealed class Ffd11CorrectionTask
    {
    }
}
