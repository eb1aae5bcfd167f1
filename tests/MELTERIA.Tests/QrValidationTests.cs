/*
 * Checks ValidateCard against visitor orders and issued cards that are put straight into the
 * database, using both QR-derived and plain card ids. It also checks that the Haiqing face service
 * reads a QR report from a JSON POST without changing it. A visitor code is built and read back
 * with the static Pub_CardInfo helpers. ValidateCard then turns that card id back into the order
 * number through its ref argument and returns the order and the host's card. JsonPost feeds a
 * fixed body to a real HttpContext, so the request parser runs without a web server.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using TordeNia.CardSystem.Function;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>A reader's QR code checked by Pub_CardInfo.ValidateCard, as the monitor servers call it, on the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class QrValidationTests
    {
        public QrValidationTests(SqlServerFixture fixture) { }

        /// <summary>
        /// Inserts one visitor order that is valid between from and to for the given applying
        /// person, with company, callback state and use count all 0.
        /// </summary>
        static void AddVisitorOrder(string audioNo, DateTime from, DateTime to, int applyPersonId)
        {
            DbHelperMSSQL.ExecuteSql(
                "insert into Pub_ExamineOrder(AudioNo,UsefulDate,InvaliDate,ApplyPersonID,ExamineCompanyID,CallBackState,UseCount) values(@AudioNo,@From,@To,@Person,0,0,0)",
                new SqlParameter("@AudioNo", audioNo), new SqlParameter("@From", from), new SqlParameter("@To", to), new SqlParameter("@Person", applyPersonId));
        }

        [Fact]
        public void VisitorQrCode_InItsTimeWindow_PassesWithTheHostsCard_AndOutsideItFails()
        {
            // User id 41 links this card to the applying person on the orders below.
            DbHelperMSSQL.ExecuteSql(
                "insert into VW_CardInfoAll(CardNo,CardID,CardStatus,UserID,UserNo,FstName) values(@CardNo,@CardID,3,@UserID,@UserNo,@Name)",
                new SqlParameter("@CardNo", "C0001"), new SqlParameter("@CardID", "00A1B2C3"), new SqlParameter("@UserID", 41),
                new SqlParameter("@UserNo", "U0041"), new SqlParameter("@Name", "Host"));
            int year = DateTime.Now.Year;
            AddVisitorOrder(year + "00000123", DateTime.Now.AddHours(-1), DateTime.Now.AddHours(2), 41);
            // The second order's window ended a day ago, so its code must fail.
            AddVisitorOrder(year + "00000124", DateTime.Now.AddDays(-2), DateTime.Now.AddDays(-1), 41);
            var bll = MELTERIA.BLL.Pub_CardInfo.Instance();

            string cardId = MELTERIA.BLL.Pub_CardInfo.GetCardIDByQrData(MELTERIA.BLL.Pub_CardInfo.Get8QrData4GuestOrderNo(year + "00000123", false), false);
            // The overload with out arguments and a trailing true returns the order and the host's
            // card, and it rewrites cardId to the order number.
            Assert.True(bll.ValidateCard(ref cardId, out MELTERIA.Entity.Pub_ExamineOrder order, out MELTERIA.Entity.VW_CardInfoAll card, out int allowed, true));
            Assert.Equal(year + "00000123", cardId);
            Assert.Equal(41, order.ApplyPersonID);
            Assert.Equal("C0001", card.CardNo);

            string expired = MELTERIA.BLL.Pub_CardInfo.GetCardIDByQrData(MELTERIA.BLL.Pub_CardInfo.Get8QrData4GuestOrderNo(year + "00000124", false), false);
            Assert.False(bll.ValidateCard(ref expired));

            // A card id of the same shape but with no matching order also fails.
            string unknown = "000000001F0003E7";
            Assert.False(bll.ValidateCard(ref unknown));
        }

        [Fact]
        public void IssuedCard_PassesByItsCardId()
        {
            DbHelperMSSQL.ExecuteSql(
                "insert into VW_CardInfoAll(CardNo,CardID,CardStatus,UserID) values(@CardNo,@CardID,3,@UserID)",
                new SqlParameter("@CardNo", "C0002"), new SqlParameter("@CardID", "11223344"), new SqlParameter("@UserID", 42));

            string cardId = "11223344";
            Assert.True(MELTERIA.BLL.Pub_CardInfo.Instance().ValidateCard(ref cardId));
        }

        /// <summary>A device's POST with a JSON body, as the face readers send their reports.</summary>
        class JsonPost : SimpleWorkerRequest
        {
            readonly byte[] body;
            /// <summary>
            /// Uses the root path /, the temp folder as the physical path, report.ashx as the page
            /// and an empty query; output goes to a discarded StringWriter.
            /// </summary>
            public JsonPost(string json) : base("/", Path.GetTempPath(), "report.ashx", "", new StringWriter()) { body = Encoding.UTF8.GetBytes(json); }
            public override string GetHttpVerbName() => "POST";
            /// <summary>
            /// Content-Length and Content-Type are answered from the body so that ASP.NET reads the
            /// preloaded bytes as JSON; all other headers fall back to the base request.
            /// </summary>
            public override string GetKnownRequestHeader(int index) =>
                index == HeaderContentLength ? body.Length.ToString() : index == HeaderContentType ? "application/json" : base.GetKnownRequestHeader(index);
            public override byte[] GetPreloadedEntityBody() => body;
            public override bool IsEntireEntityBodyIsPreloaded() => true;
        }

        [Fact]
        public void QrReport_WithPlusAndPercentInItsJson_KeepsTheCodeAsSent()
        {
            var request = new MELTERIA.BLL.SDK.HaiqingFaceService().ParseQrcodeRequest(
                new HttpContext(new JsonPost("{\"info\":{\"DeviceID\":\"D1\",\"QRcodeInfo\":\"ab+cd%2B==\"}}")));
            // The plus and percent signs come back exactly as sent, so the code is not URL-decoded
            // on the way through.
            Assert.Equal("ab+cd%2B==", request.Qrcode);
        }
    }
}
