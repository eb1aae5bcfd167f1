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
                JobManager.Instance.Run();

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

        static Tuple<string, JObject> Answer(HttpListener listener, bool status, string message)
        {
            var ctx = listener.GetContextAsync();
            Assert.True(ctx.Wait(10000), "no heartbeat reached the centre");
            string body;
            using (var r = new StreamReader(ctx.Result.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            byte[] reply = Encoding.UTF8.GetBytes(new JObject { ["status"] = status, ["message"] = message }.ToString());
            ctx.Result.Response.ContentType = "application/json";
            ctx.Result.Response.OutputStream.Write(reply, 0, reply.Length);
            ctx.Result.Response.Close();
            return Tuple.Create(ctx.Result.Request.Url.AbsolutePath, JObject.Parse(body));
        }
    }
}
