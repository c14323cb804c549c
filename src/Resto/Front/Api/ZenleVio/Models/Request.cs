/*
 * Builds the JSON request for a payment operation. Create turns a decimal amount into whole cents
 * and turns empty optional values into null, so that NullValueHandling.Ignore leaves those keys
 * out of the JSON. The one-argument Create produces a request holding only the payment method.
 */
using System.Diagnostics;

using Resto.Front.Api.ZenleVio.Enums;

using Newtonsoft.Json;

namespace Resto.Front.Api.ZenleVio.Models
{
    [DebuggerDisplay("AmountCents {AmountCents}: TransactionType {Transaction}: TransactionId {TransactionId}")]
    internal class Request
    {
        /// <summary>
        /// This key has no Ignore setting, so every request carries it.
        /// </summary>
        [JsonProperty("PAYMENT_METHOD")]
        internal PaymentMethodType PaymentMethod { get; private set; }
        [JsonProperty("TRANSACTION_TYPE", NullValueHandling = NullValueHandling.Ignore)]
        internal TransactionType? Transaction { get; private set; }
        [JsonProperty("AMOUNT_CENTS", NullValueHandling = NullValueHandling.Ignore)]
        internal int? AmountCents { get; private set; }
        [JsonProperty("TRANSACTION_ID", NullValueHandling = NullValueHandling.Ignore)]
        internal string TransactionId { get; private set; }
        [JsonProperty("RECEIPT_NUMBER", NullValueHandling = NullValueHandling.Ignore)]
        internal string ReceiptNumber { get; private set; }

        [JsonConstructor]
        private Request(PaymentMethodType paymentMethod, TransactionType? transactionType,
            int? amountCents, string transactionId, string receiptNumber)
        {
            PaymentMethod = paymentMethod;
            Transaction = transactionType;
            AmountCents = amountCents;
            TransactionId = transactionId;
            ReceiptNumber = receiptNumber;
        }

        internal static Request Create(PaymentMethodType paymentMethodType, TransactionType? transactionType,
            decimal? amount = null, string transactionId = "", string receiptNumber = "")
        {
            int AmountCentsMultiplier = 100;

            // The cast drops the fractional part rather than rounding it: 10.50 becomes 1050 and
            // 12.345 becomes 1234. An amount above 21474836.47 goes past int.MaxValue cents, and
            // the conversion throws OverflowException.
            int? amountCents = amount != null ? (int)(amount * AmountCentsMultiplier) : null;

            // Топ-ап транзакции не имеют типа. Меняем тип транзакции на null, чтобы поле не было публиковано
            // пустое поле поломает логику на стороне пеймоба
            if (transactionType != null && transactionType == TransactionType.None) transactionType = null;

            // The parameters default to "", which this step turns into null, so an id or receipt
            // number that was not supplied is left out of the JSON instead of being sent as an
            // empty string.
            if (string.IsNullOrEmpty(transactionId)) transactionId = null;
            if (string.IsNullOrEmpty(receiptNumber)) receiptNumber = null;

            return new Request(paymentMethodType, transactionType, amountCents, transactionId, receiptNumber);
        }

        internal static Request Create(PaymentMethodType paymentMethodType)
        {
            return new Request(paymentMethodType, null, null, null, null);
        }
    }
}
