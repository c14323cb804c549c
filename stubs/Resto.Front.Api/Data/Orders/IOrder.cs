// Stand-in for the host program's plugin API (the host is not available here): only what the plug-in calls.
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Payments;

namespace Resto.Front.Api.Data.Orders
{
    public interface IOrder
    {
        Guid Id { get; }
        IReadOnlyList<IPaymentItem> Payments { get; }
    }
}
