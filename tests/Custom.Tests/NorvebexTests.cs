using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.WSConsole;
using Tests.Shared;
using Xunit;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;

namespace Custom.Tests
{
    /// <summary>
    /// The console's Norvebex communicator (config.server.flag Norvebex): the Dortavia centre upload, record by record,
    /// with records the centre does not confirm marked failed for its retry thread.
    /// </summary>
    public class NorvebexTests
    {
        // an entry-record service that records the calls made to it and answers each with 1
        sealed class RecordingService<T> : RealProxy
        {
            public readonly List<string> Calls = new List<string>();
            public RecordingService() : base(typeof(T)) { }
            public T Service => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Add(call.MethodName + "(" + string.Join(",", call.InArgs) + ")");
                object ret = ((MethodInfo)call.MethodBase).ReturnType == typeof(int) ? (object)1 : null;
                return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
            }
        }

        static ClientCommunicator Create()
        {
            AppSettings.Set("config.server.flag", "Norvebex");
            try { return CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), ConsoleJoinTests.HeadlessLog()); }
            finally { AppSettings.Set("config.server.flag", ""); }
        }

        [Fact]
        public void FlagPicksTheNorvebexCommunicator()
        {
            Assert.IsType<ClientCommunicatorNorvebex>(Create());
        }

        // an entry the centre does not confirm (here: no connection to it) is marked failed, state 2, which the
        // retry thread's failed list reads; it is not counted as sent
        [Fact]
        public void UnconfirmedEntryIsMarkedFailed()
        {
            var c = Create();
            var records = new RecordingService<HstParkEnterService>();
            var upload = typeof(ClientCommunicatorNorvebex).GetMethod("UploadParkingEnter", BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(HstParkEnterService), typeof(HstParkEnterModel) }, null);

            int sent = (int)upload.Invoke(c, new object[] { records.Service, new HstParkEnterModel { AutoId = 7, Uid = "U7", CarNumber = "A12345" } });

            Assert.Equal(0, sent);
            Assert.Equal(new[] { "UpdateUploadStatus(7,2)" }, records.Calls.ToArray());
        }
    }
}
