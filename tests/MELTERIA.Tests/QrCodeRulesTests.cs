/*
 * Checks the static QR helpers of Pub_CardInfo without a database. It covers a visitor order
 * number turned into a QR string and back, a card id written with its bytes reversed, and the
 * inputs that are rejected. Each test builds a code, reads the card id back with GetCardIDByQrData
 * using the same reversed flag, and compares.
 */
using System;
using MELTERIA.BLL;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>QR-code rules of the card BLL (no database): the codes the readers scan and the card numbers read back.</summary>
    public class QrCodeRulesTests
    {
        [Fact]
        public void VisitorQrCode_ReadBack_GivesTheVisitorOrderNumberOfThisYear()
        {
            string qr = Pub_CardInfo.Get8QrData4GuestOrderNo("2026000123", false);

            Assert.StartsWith(Pub_DynamicQRCode.QRCodePrefix4 + "000000001F00007B", qr);
            string cardId = Pub_CardInfo.GetCardIDByQrData(qr, false);
            Assert.Equal("000000001F00007B", cardId);
            // The card id maps back to the current year followed by the eight-digit sequence,
            // whatever year the order number began with.
            Assert.Equal(DateTime.Now.Year + "00000123", Pub_CardInfo.ConvertCardIDToGuestOrderNo(cardId));
        }

        [Fact]
        public void ReversedCardQrCode_SwapsTheCardBytes_AndReadsBackTheCard()
        {
            string qr = Pub_CardInfo.GetQrData("0011223344556677", true);

            // With reversed set, the card bytes 00 11 22 33 44 55 66 77 follow the four-character
            // prefix as 77 66 55 44 33 22 11 00.
            Assert.Equal("26187766554433221100", qr.Substring(0, 20));
            Assert.Equal("0011223344556677", Pub_CardInfo.GetCardIDByQrData(qr, true));
        }

        [Fact]
        public void QrData_WithoutThePrefix_IsRejected_ButAnEightDigitCardPassesAsItIs()
        {
            Assert.Throws<Exception>(() => Pub_CardInfo.GetCardIDByQrData("99990011223344556677FFFF", false));
            // This input begins with the same four characters as the reversed code above, yet it
            // still throws.
            Assert.Throws<Exception>(() => Pub_CardInfo.GetCardIDByQrData("2618001122", false));
            Assert.Equal("1234ABCD", Pub_CardInfo.GetCardIDByQrData("1234ABCD", false));
        }
    }
}
