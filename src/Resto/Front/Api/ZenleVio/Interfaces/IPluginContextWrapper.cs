namespace Resto.Front.Api.ZenleVio.Interfaces
{
    /// <summary>
    /// The host's plugin context as the plug-in's services take it.
    /// </summary>
    internal interface IPluginContextWrapper
    {
        ILog Log { get; }

        IOperationService Operations { get; }
    }
}
