/*
 * Holds the receipt number and transaction id saved so a payment can be rolled back. Both are
 * written as JSON under upper-case keys.
 */
using Newtonsoft.Json;

namespace Resto.Front.Api.ZenleVio.Models
{
    internal class RollbackData
    {
        [JsonProperty("RECEIPT_NUMBER")]
        internal string ReceiptNumber { get; private set; }
        [JsonProperty("TRANSACTION_ID")]
        internal string TransactionID { get; private set; }

        [JsonConstructor]
        private RollbackData(string receiptNumber, string transactionID)
        {
            ReceiptNumber = receiptNumber;
            TransactionID = transactionID;
        }

        internal static RollbackData Create(string receiptNumber, string transactionID)
        {
            return new RollbackData(receiptNumber, transactionID);
        }

        /// <summary>
        /// The order's external data keeps the transaction id alone.
        /// </summary>
        internal void CleanReceiptNumberForExternalData()
        {
            // Since this property has no Ignore setting, the key is still written afterwards, with
            // the value null: "RECEIPT_NUMBER": null.
            ReceiptNumber = null;
        }
    }
}
