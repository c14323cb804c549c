/*
 * Unit tests for the plug-in's models and helpers, run against real Newtonsoft serialization and a
 * real MemoryCache driven by a settable clock. They cover refund-data cache expiry, the JSON shape
 * of terminal requests, the parsing of terminal answers, rollback data stored through the payment
 * data context, and the enum text helpers.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Internal;
using Newtonsoft.Json;
using Resto.Front.Api.InMemory;
using Resto.Front.Api.ZenleVio.Enums;
using Resto.Front.Api.ZenleVio.Extension;
using Resto.Front.Api.ZenleVio.Models;
using Resto.Front.Api.ZenleVio.Service.Project;
using Xunit;

namespace Resto.Front.Api.ZenleVio.Tests
{
    public class ModelTests
    {
        [Fact]
        public void CacheKeepsRefundDataForFiveHoursAfterLastLookupAndRejectsStoredNull()
        {
            // The cache is built on a PluginContextWrapper, which reads this static, so it is set
            // before the cache exists.
            PluginContext.Log = new RecordingLog();
            var clock = new TestClock();
            // The cache takes its time from the test clock, so advancing UtcNow drives expiry
            // without waiting.
            var memoryCache = new MemoryCache(new MemoryCacheOptions { Clock = clock });
            var cache = new RollBackDataCache(new PluginContextWrapper(), memoryCache);
            Guid paymentId = Guid.NewGuid(), nullId = Guid.NewGuid();
            cache.SetCache(paymentId, RollbackData.Create("R1", "T1"));

            // Four hours after the write, then four more (eight since the write but four since the
            // last lookup), both hit. A gap of 5.1 hours then misses, so the five hours run from
            // each lookup and not from the write.
            clock.UtcNow += TimeSpan.FromHours(4);
            Assert.True(cache.TryGetValue(paymentId, out var found));
            Assert.Equal("T1", found.TransactionID);
            clock.UtcNow += TimeSpan.FromHours(4);
            Assert.True(cache.TryGetValue(paymentId, out _));
            clock.UtcNow += TimeSpan.FromHours(5.1);
            Assert.False(cache.TryGetValue(paymentId, out _));

            // Storing null succeeds; the throw comes only on the lookup that follows.
            cache.SetCache(nullId, null);
            Assert.Throws<ArgumentException>(() => cache.TryGetValue(nullId, out _));
        }

        [Fact]
        public void RequestBodyHasUpperCaseKeysWholeCentsAndLeavesOutEmptyFields()
        {
            // 12.349 gives 1234.9 cents, and the fraction is dropped rather than rounded, giving
            // 1234. The enum is written as its number, 0, and TransactionType.None adds no key.
            Assert.Equal("{\"PAYMENT_METHOD\":0,\"AMOUNT_CENTS\":1234}",
                JsonConvert.SerializeObject(Request.Create(PaymentMethodType.Card, TransactionType.None, 12.349m)));
            Assert.Equal("{\"PAYMENT_METHOD\":0,\"TRANSACTION_ID\":\"T1\",\"RECEIPT_NUMBER\":\"R1\"}",
                JsonConvert.SerializeObject(Request.Create(PaymentMethodType.Card, null, null, "T1", "R1")));
            Assert.Equal("{\"PAYMENT_METHOD\":0}", JsonConvert.SerializeObject(Request.Create(PaymentMethodType.Card)));
        }

        [Fact]
        public void ResponseParsesTheServiceAnswerAndTurnsFailuresIntoErrors()
        {
            // amount is text at the top level but a number inside receiptData, and
            // receiptData.transactionId is a number (7) while the top-level one is text.
            var response = Response.Create("{\"transactionId\":\"T1\",\"success\":true,\"amount\":\"10.50\","
                + "\"receiptData\":{\"authCode\":\"A1\",\"amount\":10.5,\"transactionId\":7}}");
            Assert.True(response.Success);
            Assert.Equal("T1", response.TransactionId);
            Assert.Equal("A1", response.ReceiptData.AuthCode);
            Assert.Equal(7, response.ReceiptData.TransactionId);

            // The error message outweighs the success flag: true plus an errorMessage still reads
            // as a failure.
            var declined = Response.Create("{\"success\":true,\"errorMessage\":\"Declined\"}");
            Assert.False(declined.Success);
            Assert.Equal("Declined", declined.ErrorMessage);

            var empty = Response.Create("");
            Assert.Equal("Response is null", empty.ErrorMessage);
            Assert.Equal(ResultCodeType.Error, empty.ResultCode);

            var unparsable = Response.Create("{bad");
            // The response carries the parser's own message, checked against a direct Newtonsoft
            // call on the same text.
            Assert.Equal(Assert.ThrowsAny<JsonException>(() => JsonConvert.DeserializeObject<Response>("{bad")).Message,
                unparsable.ErrorMessage);
            Assert.Equal(ResultCodeType.Error, unparsable.ResultCode);
            Assert.False(unparsable.Success);
        }

        [Fact]
        public void RollbackDataRoundTripsThroughThePaymentDataContext()
        {
            var context = new InMemoryPaymentDataContext();
            context.SetRollbackData(RollbackData.Create("R1", "T1"));
            // A null value is ignored, so the earlier R1/T1 entry survives, as the read below
            // shows.
            context.SetRollbackData<RollbackData>(null);
            var stored = context.GetRollbackData<RollbackData>();
            Assert.Equal("R1", stored.ReceiptNumber);
            Assert.Equal("T1", stored.TransactionID);

            // A null context gives null instead of throwing.
            Assert.Null(((IPaymentDataContext)null).GetRollbackData<RollbackData>());
            // A string binds to the context's own SetRollbackData and not to the generic
            // extension, so the raw text is stored; the read then fails to parse and gives null.
            context.SetRollbackData("not json");
            Assert.Null(context.GetRollbackData<RollbackData>());
        }

        [Fact]
        public void EnumHelpersReadEnumMemberValuesAndFallBackToDefault()
        {
            // 0 maps to Zero, whose EnumMember value is returned. Plain has no attribute, so its
            // name comes back. Unknown text falls back to the default member, Zero.
            Assert.Equal("zero-value", 0.GetEnumMemberValue<Sample>());
            Assert.Equal("Plain", "Plain".GetEnumMemberValue<Sample>());
            Assert.Equal("zero-value", "junk".GetEnumMemberValue<Sample>());

            // Matching ignores case; blank or unknown text gives the default, Zero.
            Assert.Equal(Sample.Plain, "PLAIN".ToEnum<Sample>());
            Assert.Equal(Sample.Zero, " ".ToEnum<Sample>());
            Assert.Equal(Sample.Zero, "junk".ToEnum<Sample>());
        }

        private enum Sample
        {
            [EnumMember(Value = "zero-value")]
            Zero,
            Plain
        }

        /// <summary>
        /// Clock for the MemoryCache, starting at the real current time and moved by hand.
        /// </summary>
        private sealed class TestClock : ISystemClock
        {
            public DateTimeOffset UtcNow { get; set; } = DateTimeOffset.UtcNow;
        }
    }
}
