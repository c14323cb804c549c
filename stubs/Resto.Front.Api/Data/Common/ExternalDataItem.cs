// Stand-in for the host program's plugin API (the host is not available here): only what the plug-in calls.
namespace Resto.Front.Api.Data.Common
{
    public sealed class ExternalDataItem
    {
        public ExternalDataItem(string value, bool isPublic)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
