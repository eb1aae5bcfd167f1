/*
 * Sends signed JSON requests to a local HTTP API under /api.aspx and prints each raw reply to the
 * console, one static method per endpoint. Main first sets the host and port, then runs a Windows
 * Forms window. Every test method builds a ReqJsonPacket with the same From and BranchNo, puts an
 * endpoint-specific JObject in Data, signs it with pk, sends it through DefaultHttpCommunicate and
 * parses the reply with ResJsonPacket.Create. The map update test splits a Base64 image into
 * 10240-character chunks, each sent as its own request.
 */
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;


namespace ALROREN.Test
{
    class Program
    {

        /// <summary>
        /// Host placed into every request URL; it stays null until Init runs, so Init must come
        /// before any test method.
        /// </summary>
        private static string ip;

        /// <summary>
        /// Port placed into every request URL; it stays 0 until Init runs.
        /// </summary>
        private static int port;

        /// <summary>
        /// Sets the endpoint that all test methods share: port 9022 on the local machine.
        /// </summary>
        private static void Init()
        {
            ip = "localhost";
            port = 9022;
        }

        /// <summary>
        ///  应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Runs before the form starts, so any test started from the UI sees the host and port
            // already set.
            Init();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Blocks on the UI message loop until the window closes.
            Application.Run(new Main());
        }

        /// <summary>
        /// Passed to Signs on every request packet built in this class.
        /// </summary>
        static string pk = "UUUUUUU";

        /// <summary>
        /// Polls getstates forever with no Data attached, waiting 5 seconds before each request, so
        /// the first request goes out 5 seconds after the call.
        /// </summary>
        public static void TestGetStates()
        {
            while (true)
            {
                Thread.Sleep(5 * 1000);
                try
                {

                    // A new communicator is built on every pass, so changes to ip or port take
                    // effect on the next poll.
                    DefaultHttpCommunicate comm = new DefaultHttpCommunicate(String.Format("http://{0}:{1}/api.aspx/getstates", ip, port));


                    ReqJsonPacket requestPacket = new ReqJsonPacket();
                    requestPacket.From = "UT";
                    requestPacket.BranchNo = "1001";

                    requestPacket.Signs(pk);

                    var s = requestPacket.ToJObject();
                    // Waits up to 5000 ms for the reply.
                    var recv = comm.Send(s, 5000);
                    string strRecv = recv.ToString(Formatting.None);
                    var resultPacket = ResJsonPacket.Create(recv);

                    Console.WriteLine(strRecv);
                }
                catch (Exception e)
                {
                    // Errors are printed and the loop keeps going, so a server that is down
                    // produces one message per cycle.
                    Console.WriteLine(e.Message);
                }
            }
        }
        /// <summary>
        /// Queries the park endpoint forever with a fixed credential type and plate, sleeping 6
        /// seconds after each attempt, so the first request goes out at once.
        /// </summary>
        public static void TestMCardInfo()
        {
            while (true)
            {
                try
                {

                    DefaultHttpCommunicate comm = new DefaultHttpCommunicate(String.Format("http://{0}:{1}/api.aspx/park", ip, port));


                    ReqJsonPacket requestPacket = new ReqJsonPacket();
                    requestPacket.From = "UT";
                    requestPacket.BranchNo = "1001";

                    JObject jo = new JObject();
                    jo["credentialtype"] = "1";
                    jo["credential"] = "粤B11111";

                    requestPacket.Data = jo;

                    requestPacket.Signs(pk);

                    var s = requestPacket.ToJObject();
                    var recv = comm.Send(s, 5000);
                    string strRecv = recv.ToString(Formatting.None);
                    var resultPacket = ResJsonPacket.Create(recv);

                    Console.WriteLine(strRecv);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }

                // The sleep is outside the try, so the loop waits 6 seconds even after a failed
                // request.
                Thread.Sleep(6 * 1000);
            }
        }

        /// <summary>
        /// Sends one pls.map.info request for a fixed map number; any failure is printed, not
        /// rethrown.
        /// </summary>
        public static void TestPlsMapInfo()
        {
            try
            {

                DefaultHttpCommunicate comm = new DefaultHttpCommunicate(String.Format("http://{0}:{1}/api.aspx/pls.map.info", ip, port));


                ReqJsonPacket requestPacket = new ReqJsonPacket();
                requestPacket.From = "UT";
                requestPacket.BranchNo = "1001";

                JObject jo = new JObject();
                jo["no"]="MN000000000000000001";
                requestPacket.Data = jo;

                requestPacket.Signs(pk);

                var s = requestPacket.ToJObject();
                var recv = comm.Send(s, 5000);
                string strRecv = recv.ToString(Formatting.None);
                var resultPacket = ResJsonPacket.Create(recv);

                Console.WriteLine(strRecv);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            

             

        }

        /// <summary>
        /// Sends one entry record to cat.upload.indata; cardNo and bookingNo are sent as empty
        /// strings, not left out.
        /// </summary>
        public static void TestCatUploadInData()
        {
            try
            {

                DefaultHttpCommunicate comm = new DefaultHttpCommunicate(String.Format("http://{0}:{1}/api.aspx/cat.upload.indata", ip, port));


                ReqJsonPacket requestPacket = new ReqJsonPacket();
                requestPacket.From = "UT";
                requestPacket.BranchNo = "1001";

                JObject jo = new JObject();
                jo["areaId"] = "1";
                jo["cardInId"] = "8";
                jo["cardNo"] = "";
                jo["licensePlate"] = "湘A12345";
                jo["inDate"] = "2016-06-26 10:28:58";
                jo["bookingNo"] = "";
                requestPacket.Data = jo;

                requestPacket.Signs(pk);

                var s = requestPacket.ToJObject();
                var recv = comm.Send(s, 5000);
                string strRecv = recv.ToString(Formatting.None);
                var resultPacket = ResJsonPacket.Create(recv);

                Console.WriteLine(strRecv);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }




        }
        
        /// <summary>
        /// Sends one exit record to cat.upload.outdata for the same areaId and cardInId as the
        /// entry test.
        /// </summary>
        public static void TestCatUploadOutData()
        {
            try
            {

                DefaultHttpCommunicate comm = new DefaultHttpCommunicate(String.Format("http://{0}:{1}/api.aspx/cat.upload.outdata", ip, port));


                ReqJsonPacket requestPacket = new ReqJsonPacket();
                requestPacket.From = "UT";
                requestPacket.BranchNo = "1001";

                JObject jo = new JObject();
                jo["areaId"] = "1";
                jo["cardInId"] = "8";
                jo["outDate"] = "2016-06-26 11:28:58";

                requestPacket.Data = jo;

                requestPacket.Signs(pk);

                var s = requestPacket.ToJObject();
                var recv = comm.Send(s, 5000);
                string strRecv = recv.ToString(Formatting.None);
                var resultPacket = ResJsonPacket.Create(recv);

                Console.WriteLine(strRecv);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }




        }

        /// <summary>
        /// Uploads a Base64-encoded image to cat.pls.map.update, split across several requests when
        /// it is longer than 10240 characters.
        /// </summary>
        public static void TestCatUpdatePlsMap()
        {
            try
            {

                DefaultHttpCommunicate comm = new DefaultHttpCommunicate(String.Format("http://{0}:{1}/api.aspx/cat.pls.map.update", ip, port));


                ReqJsonPacket requestPacket = new ReqJsonPacket();
                requestPacket.From = "UT";
                requestPacket.BranchNo = "1001";

                // Reads a fixed image file next to the executable; if the file is missing, the
                // exception goes to the catch below and nothing is sent.
                string s64 = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"89e4daee-6cdb-4d4a-a8fa-9c4b9a910d94.jpg")));

                int imgSeqNo = 0;
                int previousSendedLength = 0;
                int sendedCount = 0;
                int rSendCount = 0;
                // A string of exactly 10240 characters, or an empty one, takes the single-request
                // path.
                if (!string.IsNullOrEmpty(s64) && s64.Length > 10240)
                {
                    imgSeqNo = GetNewSendSeqNo();

                    // Rounds up: a 25000-character string gives 25000 / 10240 = 2 with 4520 left
                    // over, so 3 requests.
                    rSendCount = s64.Length / 10240;
                    if (s64.Length % 10240 > 0)
                    {
                        rSendCount++;
                    }


                }else
                {
                    // A single-request upload keeps imgSeqNo at 0, because a new sequence number
                    // is only drawn for chunked uploads.
                    rSendCount = 1;
                }
                for (int i = 0; i < rSendCount; i++)
                {
                    JObject jo = new JObject();
                    jo["areaId"] = "1";
                    jo["mapNo"] = "map001";
                    jo["mapName"] = "mapName";
                    // Every chunk of one image carries the same imgSeqNo, and imgLength is the
                    // full Base64 length, not the chunk length.
                    jo["imgSeqNo"] = imgSeqNo.ToString();
                    jo["imgLength"] = s64.Length.ToString();
                    if (rSendCount == 1)
                    {
                        jo["imgData"] = s64;
                        sendedCount = s64.Length;
                    }
                    else
                    {
                        // Offset of this chunk's first character; for 25000 characters the offsets
                        // are 0, 10240 and 20480.
                        sendedCount = i * 10240;

                        // Full chunks take 10240 characters; the last one takes what is left, 4520
                        // in the 25000 example.
                        if (s64.Length - sendedCount > 10240)
                        {
                            jo["imgData"] = s64.Substring(sendedCount, 10240);
                        }
                        else
                        {
                            jo["imgData"] = s64.Substring(sendedCount);
                        }
                    }
                    // For chunks this is the number of characters sent before this chunk, so the
                    // first chunk reports 0; a single request reports the full length.
                    jo["sendedImgLength"] = sendedCount.ToString();

                    requestPacket.Data = jo;

                    // The same packet object is reused, so Signs is called again after each new
                    // Data is assigned.
                    requestPacket.Signs(pk);

                    var sCode = requestPacket.ToJObject();
                    // Chunks go out one after another with a 20000 ms wait each; an exception
                    // stops the rest of the upload.
                    var recv = comm.Send(sCode, 20000);
                    string strRecv = recv.ToString(Formatting.None);
                    var resultPacket = ResJsonPacket.Create(recv);

                    Console.WriteLine(strRecv);
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }




        }
        //发送临时序号
        private static int _sendSeqNo = 0;
        //发送临时序号线程锁
        private static object _lockSendSeqNo = new object();

        /// <summary>
        /// Returns values from 1 to 99999999 under a lock, so concurrent callers never get the same
        /// value; after 99999999 the counter resets and the next value is 1, never 0.
        /// </summary>
        private static int GetNewSendSeqNo()
        {
            lock (_lockSendSeqNo)
            {
                if (_sendSeqNo == 99999999)
                {
                    _sendSeqNo = 0;
                }
                _sendSeqNo++;
                return _sendSeqNo;
            }
        }
        /// <summary>
        /// Sends one cat.notice.unlockcar request for a plate in area 1 and prints the reply.
        /// </summary>
        public static void TestCatNoticeUnlockcar()
        {
            try
            {

                DefaultHttpCommunicate comm = new DefaultHttpCommunicate(String.Format("http://{0}:{1}/api.aspx/cat.notice.unlockcar", ip, port));


                ReqJsonPacket requestPacket = new ReqJsonPacket();
                requestPacket.From = "UT";
                requestPacket.BranchNo = "1001";

                JObject jo = new JObject();
                jo["areaId"] = "1";
                jo["licensePlate"] = "湘A12345";

                requestPacket.Data = jo;

                requestPacket.Signs(pk);

                var s = requestPacket.ToJObject();
                var recv = comm.Send(s, 5000);
                string strRecv = recv.ToString(Formatting.None);
                var resultPacket = ResJsonPacket.Create(recv);

                Console.WriteLine(strRecv);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }




        }

    }
}
