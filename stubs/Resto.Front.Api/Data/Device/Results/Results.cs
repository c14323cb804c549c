// Stand-in for the host program's plugin API (the host is not available here): only what the plug-in calls.
namespace Resto.Front.Api.Data.Device.Results
{
    /// <summary>
    /// Result of a cash-register action, handed to the After… calls.
    /// </summary>
    public sealed class PostResult
    {
    }

    public sealed class BeforeDoChequeActionResult
    {
    }
}
