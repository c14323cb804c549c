using Resto.Front.Api.ZenleVio.Interfaces;

namespace Resto.Front.Api.ZenleVio.Service.Project
{
    /// <summary>
    /// Reads the host's static plugin context, which the host sets before it creates the plug-in.
    /// </summary>
    internal class PluginContextWrapper : IPluginContextWrapper
    {
        public ILog Log => PluginContext.Log;

        public IOperationService Operations => PluginContext.Operations;
    }
}
