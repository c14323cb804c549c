// Stand-in for the host program's plugin API (the host is not available here): only what the plug-in calls.
using System;

namespace Resto.Front.Api.Data.Payments
{
    public interface IPaymentItem
    {
        Guid Id { get; }
    }
}
