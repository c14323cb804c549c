/*
 * Stores an object as JSON in a payment context's rollback slot and reads it back as the same
 * type, giving null when the context is missing or the stored text does not parse.
 */
using Newtonsoft.Json;

namespace Resto.Front.Api.ZenleVio.Extension
{
    internal static class SetRollbackDataExtension
    {
        public static void SetRollbackData<T>(this IPaymentDataContext context, T data) where T : class
        {
            // Null data leaves whatever rollback data the context already holds untouched.
            if (data == null) return;
            string jsonData = JsonConvert.SerializeObject(data);
            context.SetRollbackData(jsonData);
        }

        public static T GetRollbackData<T>(this IPaymentDataContext context) where T : class
        {
            if (context == null) return default(T);
            if (!context.GetRollbackData().TryParseJson(out T result, out string _))
                return default(T);
            return result;
        }

    }
}
