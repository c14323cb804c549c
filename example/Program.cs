// Does the host's part, with the in-memory stand-in host: loads the plug-in, prints receipts, unloads it.
using System;
using Resto.Front.Api;
using Resto.Front.Api.InMemory;
using Resto.Front.Api.ZenleVio;

static class Program
{
    static void Main()
    {
        var host = new InMemoryOperationService();
        PluginContext.Log = new ConsoleLog();
        PluginContext.Operations = host;

        var plugin = new ZenleVioPlugin();
        var orderId = Guid.NewGuid();
        host.AddOrder(orderId, Guid.NewGuid(), Guid.NewGuid());
        host.PrintCheque(orderId);
        Console.WriteLine($"Order pinpad data: {host.GetOrderExternalData(orderId, "pinpad")}");
        host.PrintCheque(Guid.NewGuid());

        plugin.Dispose();
        Console.WriteLine($"Cheque-task processors registered after unload: {host.ChequeTaskProcessorCount}");
    }
}
