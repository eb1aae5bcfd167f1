using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using TordeNia.Common.Job;
using Xunit;

namespace ALROREN.Tests
{
    /// <summary>
    /// The centre heartbeat job as the client program runs it: built by JobManager from the "job" section and run, it posts
    /// the branch's signed heartbeat to the centre of the "c" section (here a listener on 127.0.0.1:18641), and a refusal
    /// from the centre shows in the job's status.
    /// </summary>
    // its job runs beside the park report jobs' threads: one at a time with them
    [Collection("ReportPlatform")]
    public class CenterJobTests
    {
        [Fact]
        public void HeartbeatJob_PostsTheSignedBranchHeartbeat_AndShowsTheCentresRefusal()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18641/");
            listener.Start();
            IJob job = JobManager.Instance.GetJobs().Single(j => j is ALROREN.Center.Jobs.HeartbeatJob);
            try
            {
                job.Run();

                var first = Answer(listener, true, null);
                Assert.Equal("/api.aspx/hb", first.Item1);
                var packet = ReqJsonPacket.Create(first.Item2);
                Assert.True(packet.Verify("centre-key"));
                Assert.Equal("B001", packet.BranchNo);
                Assert.Equal("127.0.0.1", (string)first.Item2["data"]["localip"]);
                Assert.Equal("branch-key", (string)first.Item2["data"]["pk"]);

                Answer(listener, false, "unknown branch");
                Answer(listener, true, null);
                Assert.StartsWith("unknown branch:", job.GetStatus());
            }
            finally
            {
                job.Stop();
                listener.Stop();
            }
        }

        internal static Tuple<string, JObject> Answer(HttpListener listener, bool status, string message, Action beforeReply = null)
        {
            var ctx = listener.GetContextAsync();
            Assert.True(ctx.Wait(10000), "no heartbeat reached the centre");
            beforeReply?.Invoke();
            string body;
            using (var r = new StreamReader(ctx.Result.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            byte[] reply = Encoding.UTF8.GetBytes(new JObject { ["status"] = status, ["message"] = message }.ToString());
            ctx.Result.Response.ContentType = "application/json";
            ctx.Result.Response.OutputStream.Write(reply, 0, reply.Length);
            ctx.Result.Response.Close();
            return Tuple.Create(ctx.Result.Request.Url.AbsolutePath, JObject.Parse(body));
        }
    }

    [Collection("ReportPlatform")]
    public class ReportHeartbeatJobTests
    {
        /// <summary>
        /// The report platform heartbeat job as JobManager builds and runs it: it posts the branch's heartbeat to
        /// ReportParkServerUri (a listener on 127.0.0.1:18642), takes the platform as down after more than three refusals
        /// in a row and as up again at the next accepted heartbeat.
        /// </summary>
        [Fact]
        public void ReportHeartbeatJob_MarksThePlatformDownAfterFourRefusals_AndUpAgainOnAnAcceptedHeartbeat()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18642/");
            listener.Start();
            IJob job = JobManager.Instance.GetJobs().Single(j => j is ALROREN.Center.Jobs.ParkReport.ReportParkHeartbeatJob);
            try
            {
                job.Run();

                var first = CenterJobTests.Answer(listener, false, "park offline");
                Assert.Equal("/rp/report/parkHeartbeat", first.Item1);
                Assert.Equal("B001", (string)first.Item2["branchno"]);
                Assert.Equal("test branch", (string)first.Item2["from"]);
                Assert.Empty(first.Item2["data"]);
                for (int i = 0; i < 3; i++) CenterJobTests.Answer(listener, false, "park offline");
                CenterJobTests.Answer(listener, true, "ok", () => Assert.False(ALROREN.Center.ReportData.ReportDataConfig.IsAlive));
                CenterJobTests.Answer(listener, true, "ok", () => Assert.True(ALROREN.Center.ReportData.ReportDataConfig.IsAlive));
            }
            finally
            {
                job.Stop();
                listener.Stop();
            }
        }
    }
}
