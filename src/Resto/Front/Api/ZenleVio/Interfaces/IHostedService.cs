namespace Resto.Front.Api.ZenleVio.Interfaces
{
    /// <summary>
    /// Service started with the plug-in and stopped when it is unloaded.
    /// </summary>
    internal interface IHostedService
    {
        void Start();

        void Stop();
    }
}
