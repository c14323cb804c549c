/*
 * Formats the plug-in's log lines and sends them to the host's ILog as Info or Error. Each line
 * starts with the calling member's name, which the compiler fills in through CallerMemberName.
 * Start and finish lines bracket a method, and the data overload adds a JSON dump of an object.
 */
using System;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Resto.Front.Api.ZenleVio.Extension
{
    /// <summary>
    /// One line to the host log for each call, named after the calling method.
    /// </summary>
    internal static class LogExtension
    {
        public static void StartMethod(this ILog log, string message = null, [CallerMemberName] string method = "")
        {
            log.Info($"{method} start. {message}");
        }

        public static void StartMethod(this ILog log, string message, object data, [CallerMemberName] string method = "")
        {
            // Newtonsoft serializes the data, so a null object logs as the text null.
            log.Info($"{method} start. {message}: {JsonConvert.SerializeObject(data)}");
        }

        public static void FinishMethod(this ILog log, [CallerMemberName] string method = "")
        {
            log.Info($"{method} finish.");
        }

        public static void DebugInfo(this ILog log, string message, [CallerMemberName] string method = "")
        {
            // Goes to Info; the host log has no separate debug level here.
            log.Info($"{method}: {message}");
        }

        public static void DebugError(this ILog log, string message, [CallerMemberName] string method = "")
        {
            log.Error($"{method}: {message}");
        }

        public static void DebugError(this ILog log, Exception exception, [CallerMemberName] string method = "")
        {
            // Uses the exception's ToString, so the text after the method name starts with the
            // exception's full type name, as in "AfterDoChequeAction: System.ArgumentException".
            log.Error($"{method}: {exception}");
        }
    }
}
