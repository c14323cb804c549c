/*
 * Turns the raw reply text into a Response. An empty reply, or one that fails to parse, becomes a
 * failed Response with ResultCodeType.Error and a message, so callers get an object even then.
 */
using System.Diagnostics;
using Resto.Front.Api.ZenleVio.Enums;
using Resto.Front.Api.ZenleVio.Extension;
using Newtonsoft.Json;

namespace Resto.Front.Api.ZenleVio.Models
{
    [DebuggerDisplay("ErrorMessage {ErrorMessage}: Success {Success}: TransactionId {TransactionId}")]
    internal class Response
    {
        [JsonProperty("transactionId", NullValueHandling = NullValueHandling.Ignore)]
        internal string TransactionId { get; private set; }
        [JsonProperty("errorMessage", NullValueHandling = NullValueHandling.Ignore)]
        internal string ErrorMessage { get; private set; }
        [JsonProperty("resultCode", NullValueHandling = NullValueHandling.Ignore)]
        internal ResultCodeType? ResultCode { get; private set; }
        [JsonProperty("success", NullValueHandling = NullValueHandling.Ignore)]
        internal bool? Success { get; private set; }
        /// <summary>
        /// Amount, FinalAmount and Discount are kept as the text received; nothing here converts
        /// them to numbers.
        /// </summary>
        [JsonProperty("amount", NullValueHandling = NullValueHandling.Ignore)]
        internal string Amount { get; private set; }
        [JsonProperty("finalAmount", NullValueHandling = NullValueHandling.Ignore)]
        internal string FinalAmount { get; private set; }
        [JsonProperty("discount", NullValueHandling = NullValueHandling.Ignore)]
        internal string Discount { get; private set; }
        [JsonProperty("receiptData", NullValueHandling = NullValueHandling.Ignore)]
        internal ReceiptData ReceiptData { get; set; }

        [JsonConstructor]
        private Response(string transactionId, string errorMessage, ResultCodeType? resultCode, bool? success,
            string amount = "", string finalAmount = "", string discount = "", ReceiptData receiptData = null)
        {
            // Any non-empty errorMessage forces Success to false, whatever the success field says.
            // For example, {"success":true,"errorMessage":"x"} reads as failed. With no error
            // message, Success stays as sent, and is null when the key is absent.
            Success = string.IsNullOrEmpty(errorMessage) ? success : false;
            TransactionId = transactionId;
            ErrorMessage = errorMessage;
            ResultCode = resultCode;
            Amount = amount;
            FinalAmount = finalAmount;
            Discount = discount;
            ReceiptData = receiptData;
        }

        internal static Response Create(string responseString)
        {
            if (!string.IsNullOrEmpty(responseString))
            {
                if (!ExtensionJson.TryParseJson(responseString, out Response response, out string errorMessage))
                    return new Response(string.Empty, errorMessage, ResultCodeType.Error, false);
                return response;
            }

            return new Response(string.Empty, "Response is null", ResultCodeType.Error, false);
        }
    }
}
