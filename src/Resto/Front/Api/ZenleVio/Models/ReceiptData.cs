/*
 * An immutable card-payment receipt read from JSON. Newtonsoft builds it through the private
 * constructor marked JsonConstructor, passing each JSON value to the parameter of the same name.
 * The private setters keep every value fixed after that. Dates, times, amounts of money as text,
 * and identifiers are all stored exactly as received, with no parsing or checking.
 */
using Newtonsoft.Json;

namespace Resto.Front.Api.ZenleVio.Models
{
    internal class ReceiptData
    {
        /// <summary>
        /// The members are internal, yet the JsonProperty attribute makes Newtonsoft read and write
        /// them. The Ignore setting drops a null string key when the object is written.
        /// </summary>
        [JsonProperty("aid", NullValueHandling = NullValueHandling.Ignore)]
        internal string Aid { get; private set; }
        /// <summary>
        /// Amount is a double, so it is never null and the Ignore setting never drops it. If the
        /// key is missing from the JSON, the value reaches the constructor as 0.
        /// </summary>
        [JsonProperty("amount", NullValueHandling = NullValueHandling.Ignore)]
        internal double Amount { get; private set; }
        [JsonProperty("authCode", NullValueHandling = NullValueHandling.Ignore)]
        internal string AuthCode { get; private set; }
        [JsonProperty("authDate", NullValueHandling = NullValueHandling.Ignore)]
        internal string AuthDate { get; private set; }
        [JsonProperty("authTime", NullValueHandling = NullValueHandling.Ignore)]
        internal string AuthTime { get; private set; }
        [JsonProperty("bankName", NullValueHandling = NullValueHandling.Ignore)]
        internal string BankName { get; private set; }
        [JsonProperty("batchNumber", NullValueHandling = NullValueHandling.Ignore)]
        internal string BatchNumber { get; private set; }
        [JsonProperty("cardNumber", NullValueHandling = NullValueHandling.Ignore)]
        internal string CardNumber { get; private set; }
        [JsonProperty("currency", NullValueHandling = NullValueHandling.Ignore)]
        internal string Currency { get; private set; }
        [JsonProperty("entryMode", NullValueHandling = NullValueHandling.Ignore)]
        internal string EntryMode { get; private set; }
        [JsonProperty("merchantAddress", NullValueHandling = NullValueHandling.Ignore)]
        internal string MerchantAddress { get; private set; }
        [JsonProperty("merchantId", NullValueHandling = NullValueHandling.Ignore)]
        internal string MerchantId { get; private set; }
        [JsonProperty("merchantName", NullValueHandling = NullValueHandling.Ignore)]
        internal string MerchantName { get; private set; }
        [JsonProperty("mid", NullValueHandling = NullValueHandling.Ignore)]
        internal string Mid { get; private set; }
        [JsonProperty("orderId", NullValueHandling = NullValueHandling.Ignore)]
        internal string OrderId { get; private set; }
        [JsonProperty("referenceNumber", NullValueHandling = NullValueHandling.Ignore)]
        internal string ReferenceNumber { get; private set; }
        [JsonProperty("schemeName", NullValueHandling = NullValueHandling.Ignore)]
        internal string SchemeName { get; private set; }
        [JsonProperty("terminalId", NullValueHandling = NullValueHandling.Ignore)]
        internal string TerminalId { get; private set; }
        [JsonProperty("tid", NullValueHandling = NullValueHandling.Ignore)]
        internal string Tid { get; private set; }
        [JsonProperty("traceNumber", NullValueHandling = NullValueHandling.Ignore)]
        internal string TraceNumber { get; private set; }
        /// <summary>
        /// Here the id is an int, while Request and Response carry their transaction ids as
        /// strings. A JSON string such as "123" still converts, but text that is not numeric makes
        /// the read fail.
        /// </summary>
        [JsonProperty("transactionId", NullValueHandling = NullValueHandling.Ignore)]
        internal int TransactionId { get; private set; }
        [JsonProperty("transactionType", NullValueHandling = NullValueHandling.Ignore)]
        internal string TransactionType { get; private set; }
        /// <summary>
        /// Newtonsoft binds each parameter to the JSON property whose name matches it, ignoring
        /// case, for example authCode to "authCode". If a parameter is renamed so it no longer
        /// matches, that value is left at its default.
        /// </summary>
        [JsonConstructor]
        private ReceiptData(string aid, double amount, string authCode, string authDate, string authTime,
            string bankName, string batchNumber, string cardNumber, string currency, string entryMode,
            string merchantAddress, string merchantId, string merchantName, string mid, string orderId,
            string referenceNumber, string schemeName, string terminalId, string tid, string traceNumber,
            int transactionId, string transactionType)
        {
            Aid = aid;
            Amount = amount;
            AuthCode = authCode;
            AuthDate = authDate;
            AuthTime = authTime;
            BankName = bankName;
            BatchNumber = batchNumber;
            CardNumber = cardNumber;
            Currency = currency;
            EntryMode = entryMode;
            MerchantAddress = merchantAddress;
            MerchantId = merchantId;
            MerchantName = merchantName;
            Mid = mid;
            OrderId = orderId;
            ReferenceNumber = referenceNumber;
            SchemeName = schemeName;
            TerminalId = terminalId;
            Tid = tid;
            TraceNumber = traceNumber;
            TransactionId = transactionId;
            TransactionType = transactionType;
        }
    }
}
