/*
 * Connects the base sync communicator's upload events to a Galdario service. InitHandler runs
 * first: it copies the enter and leave upload intervals from GaldarioConfig and subscribes
 * UploadCarIn and UploadCarOut. After that, each raised event has its stored record in e.Request
 * converted to a Galdario request and sent through GaldarioService. The outcome is written back on
 * the same event args as a 200 or 500 response.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.GALDARIO;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    public class ClientCommunicatorGaldario : ClientSyncCommunicator
    {
        public ClientCommunicatorGaldario(string ip ,int port) : base(ip, port)
        {
        }

        protected override void InitHandler()
        {
            // Clears the base class's CheckHZuIdOnUploadParkingLeave flag before any leave upload
            // runs.
            CheckHZuIdOnUploadParkingLeave = false;
            UploadParkingEnterInterval = GaldarioConfig.UploadCarInInterval;
            UploadParkingLeaveInterval = GaldarioConfig.UploadCarOutInterval;
            // Subscribing with += means InitHandler must run only once, because a second call
            // would attach each handler twice.
            UploadCarInDataHandler += UploadCarIn;
            UploadCarOutDataHandler += UploadCarOut;
        }

        protected void UploadCarIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var req = new GaldarioParkInRequest();
            req = (GaldarioParkInRequest.From((HstParkEnterModel)e.Request));
            var service = ObjectFactory.GetService<GaldarioService>();
            var res = service.CarIn(req);
            // Only a zero ResultCode together with Success gives 200. Any other mix, such as
            // Success true with ResultCode 1, gives 500, and the service message is passed along
            // either way.
            if (res.ResultCode == 0 && res.Success)
            {
                e.Response = new ClientSyncCommunicatorResponse(200, res.Msg);
            }
            else
            {
                e.Response = new ClientSyncCommunicatorResponse(500, res.Msg);
            }
        }

        protected void UploadCarOut(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var req = new GaldarioParkOutRequest();
            req = (GaldarioParkOutRequest.From((HstParkLeaveModel) e.Request));
            var service = ObjectFactory.GetService<GaldarioService>();
            var res = service.CarOut(req);
            if (res.ResultCode == 0 && res.Success)
            {
                e.Response = new ClientSyncCommunicatorResponse(200, res.Msg);
            }
            else
            {
                e.Response = new ClientSyncCommunicatorResponse(500, res.Msg);
            }
        }
    }
}
