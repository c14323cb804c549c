using System;
using Newtonsoft.Json;

namespace Resto.Front.Api.ZenleVio.Extension
{
    internal static class ExtensionJson
    {
        /// <summary>
        /// False for text that does not give an object, with the parser's message when it threw.
        /// </summary>
        public static bool TryParseJson<T>(this string json, out T result, out string errorMessage)
        {
            errorMessage = null;
            try
            {
                result = JsonConvert.DeserializeObject<T>(json);
                return result != null;
            }
            catch (Exception e)
            {
                result = default(T);
                errorMessage = e.Message;
                return false;
            }
        }
    }
}
