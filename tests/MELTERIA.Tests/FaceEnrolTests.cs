/*
 * Checks face enrolment from end to end. Saving a face queues it for download on every face
 * terminal of its module and leaves an attendance row for the person. A second face holding the
 * same card is refused, grant start times are kept, and a camera snap reply without a picture
 * counts as a failure. Face builds one enrolment with a single all-access grant whose UUID and
 * UserID match the face, and the tests vary only the ids and the card. The snap test answers
 * through a one-shot local HTTP listener that plays the device.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>A face enrolled through Pub_FaceEnroll: the download queue per face terminal and the card check, on the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class FaceEnrolTests
    {
        public FaceEnrolTests(SqlServerFixture fixture) { }

        static MELTERIA.Entity.Pub_FaceEnroll Face(string uuid, string userNo, string cardId)
        {
            return new MELTERIA.Entity.Pub_FaceEnroll
            {
                UUID = uuid, UserNo = userNo, RegisterTime = DateTime.Now, CardType = 0, CardID = cardId, CertificationType = 1, Status = 1,
                IsGuest = false, EnableStudentAttendanceTotal = true, COperID = 1, LMOperID = 1, FaceImgData = "aW1n",
                Grants = new List<MELTERIA.Entity.Pub_FaceGrant> { new MELTERIA.Entity.Pub_FaceGrant { UUID = uuid, UserID = uuid, ModuleType = "171", AllGrant = true } }
            };
        }

        [Fact]
        public void EnrolledFace_IsQueuedForEveryTerminal_AndItsCardCannotBeEnrolledTwice()
        {
            // Both terminals share the grant's module type. V0009 has no row, so only these two
            // should come back as not yet downloaded.
            foreach (var no in new[] { "V0001", "V0002" })
                DbHelperMSSQL.ExecuteSql("insert into Pub_VideoCtrl(ControllerNo,FullName,Vendor,Address,PortNo,ModuleType) values(@No,@No,'HQ','127.0.0.1',80,'171')", new SqlParameter("@No", no));
            var bll = new MELTERIA.BLL.Pub_FaceEnroll();
            string error = null;

            Assert.True(bll.Save(Face("F-1", "P001", "CARD77"), true, ref error));
            Assert.Equal(new[] { "V0001", "V0002" }, bll.GetUnDownloadControllerList(new List<string> { "V0001", "V0002", "V0009" }, false).ToArray());
            Assert.Equal("P001", bll.GetModel("F-1").UserNo);
            // After the save, Pub_HR_Attendance holds status 1 for the user number.
            Assert.Equal(1, Convert.ToInt32(DbHelperMSSQL.GetSingle("select AttendStatus from Pub_HR_Attendance where UserNo='P001'")));

            // The face and user differ but the card id is the same, so Save returns false and
            // names the card in the error text.
            Assert.False(bll.Save(Face("F-2", "P002", "CARD77"), true, ref error));
            Assert.Contains("CARD77", error);
        }

        [Fact]
        public void EnrolledFace_KeepsItsGrantStartTime()
        {
            var face = Face("F-3", "P003", "CARD78");
            face.Grants[0].StartTime = new DateTime(2024, 5, 1, 8, 0, 0);
            string error = null;

            Assert.True(new MELTERIA.BLL.Pub_FaceEnroll().Save(face, true, ref error));
            Assert.Equal(new DateTime(2024, 5, 1, 8, 0, 0), Convert.ToDateTime(DbHelperMSSQL.GetSingle("select StartTime from Pub_FaceGrant where UUID='F-3'")));
        }

        [Fact]
        public void HkFaceSnap_WhoseReplyHoldsNoPicture_IsAFailure()
        {
            // Binding port 0 lets the OS pick a free port, which is read and released so the
            // HttpListener can bind it.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var device = new System.Net.HttpListener();
            device.Prefixes.Add("http://127.0.0.1:" + port + "/");
            device.Start();
            try
            {
                // The callback answers the single request with JSON that has code 200 and no
                // picture field.
                device.BeginGetContext(r =>
                {
                    var ctx = device.EndGetContext(r);
                    byte[] body = System.Text.Encoding.UTF8.GetBytes("{\"operator\":\"FrontalFaceSnap\",\"code\":200}");
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }, null);

                var snap = new MELTERIA.BLL.SDK.HKFaceService().Snap(new MELTERIA.BLL.SDK.FaceSnapRequest("1", "127.0.0.1", port, "pwd", 0));
                // Even though the reply says code 200, Snap reports a non-zero code and no
                // picture.
                Assert.NotEqual(0, snap.Code);
                Assert.Null(snap.FacePic);
            }
            finally { device.Close(); }
        }
    }
}
