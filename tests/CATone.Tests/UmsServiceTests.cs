/*
 * Checks the payment adapters in four ways. A no-password pay request signed with one key
 * validates only with that key, through both the Ums and the UmsSz utilities. A SandPay trade
 * query answer is read from JSON. The PosC2B no-order code does not map to success. Both signing
 * tests use SignOf to cut the bare signature out of the signed body and set it back on the request
 * before validating.
 */
using System;
using tordenia.UmsService;
using tordenia.UmsService.PosC2B;
using tordenia.UmsService.SandPay;
using tordenia.UmsService.Ums;
using tordenia.UmsService.UmsSz;
using tordenia.Util;
using Xunit;

namespace CATone.Tests
{
    // the UnionPay and SandPay adapters the CATone site calls for no-password pay, QR pay and trade queries
    public class UmsServiceTests
    {
        // the bare signature, as the gateway sends it in the request's sign field
        static string SignOf(string signedBody, string marker)
        {
            // LastIndexOf takes the last occurrence of the marker, so a field value containing the
            // marker cannot cut the body short; for example "a=1&sign=XYZ" with "&sign=" gives
            // "XYZ".
            return signedBody.Substring(signedBody.LastIndexOf(marker, StringComparison.Ordinal) + marker.Length);
        }

        [Fact]
        public void UmsNoPswPayRequestWithItsOwnSignatureValidates()
        {
            var request = new UmsNoPswPayCarQueryRequest("P001", "R20240105", "粤B12345", new DateTime(2024, 1, 5, 8, 30, 0));
            // The Ums body uses a lower-case "&sign=" marker, while the UmsSz body at the next
            // test uses "&Sign=".
            string sign = SignOf(UmsTradeUtil.GenerateSign("k3y", request), "&sign=");
            request.Sign = sign;

            Assert.True(UmsTradeUtil.ValidateSign("k3y", request, sign));
            // A second key must fail, which shows the check depends on the key as well as on the
            // request's fields.
            Assert.False(UmsTradeUtil.ValidateSign("other", request, sign));
        }

        [Fact]
        public void UmsSzNoPswPayRequestWithItsOwnSignatureValidates()
        {
            var request = new UmsSzNoPswPayCarQueryRequest { MerCode = "M01", CarNo = "粤B12345", ParkCode = "P001" };
            string sign = SignOf(UmsSzTradeUtil.GenerateSign("k3y", request), "&Sign=");
            request.Sign = sign;

            Assert.True(UmsSzTradeUtil.ValidateSign("k3y", request, sign));
            Assert.False(UmsSzTradeUtil.ValidateSign("other", request, sign));
        }

        [Fact]
        public void SandPayQueryAnswerWithTextInTheMerchantFieldIsRead()
        {
            // The req_reserved field carries plain text; deserialising must still succeed and fill
            // the other fields.
            var answer = ObjectFactory.JsonDeserialize<SandPayTradeQueryResponse>(
                "{\"sub_code\":\"SUCCESS\",\"out_order_no\":\"12A0001\",\"total_amount\":5.25,\"req_reserved\":\"park 12\"}");

            Assert.Equal("SUCCESS", answer.SubCode);
            Assert.Equal("12A0001", answer.OutOrderNo);
            Assert.Equal(5.25, answer.TotalAmount);
        }

        [Fact]
        public void PosC2BNoOrderIsNotSuccess()
        {
            // NO_ORDER must map to something other than SUCCESS, so a missing order is never
            // treated as a completed one.
            Assert.NotEqual(UmsResCode.SUCCESS, PosC2BResCode.ToSystemCode(PosC2BResCode.NO_ORDER));
            Assert.Equal(UmsResCode.SUCCESS, PosC2BResCode.ToSystemCode(PosC2BResCode.SUCCESS));
        }
    }
}
