/*
 * Configures a sync communicator that forwards area stall counts, vehicle entries and vehicle
 * exits to JyService, with the upload intervals taken from JyConfig. The base raises the
 * subscribed handlers with the record in e.Request. Each handler converts that record to its Jy
 * model, uploads it and builds a fresh response. An HttpCode of exactly "200" gives code 200, and
 * anything else gives 500 with the service message.
 */
using tordenia.os.Custom.Jy;
using tordenia.os.Park.Area;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    public class ClientCommunicatorJy : ClientSyncCommunicator
    {
        public ClientCommunicatorJy(string ip, int port) : base(ip, port)
        {
        }

        protected override void InitHandler()
        {
            UploadParkingLotInfoInterval = JyConfig.UpdateParkingCountInterval;
            UploadParkingEnterInterval = JyConfig.UploadVehicleInInterval;
            UploadParkingLeaveInterval = JyConfig.UploadVehicleOutInterval;
            UploadParkingStateHandler += UpdateParkingCount;
            UploadCarInDataHandler += VehicleInIn;
            UploadCarOutDataHandler += VehicleOut;
        }

        /// <summary>
        /// The request must be an AreaRealtimeStallInfo, otherwise the cast throws.
        /// </summary>
        protected void UpdateParkingCount(object sender, ClientSyncCommunicatorEventArgs e)
        {
            JyParkingCountModel model = JyParkingCountModel.From((AreaRealtimeStallInfo)e.Request);
            JyService jyService = ObjectFactory.GetService<JyService>();
            JyResponse resData = jyService.UpdateParkingCount(model);
            e.Response = new ClientSyncCommunicatorResponse();
            // The code is compared as the text "200"; a failure keeps the remote message so the
            // base can see why it failed.
            if (resData.HttpCode == "200")
            {
                e.Response.Code = 200;
            }
            else
            {
                e.Response.Code = 500;
                e.Response.Msg = resData.Msg;
            }
        }

        /// <summary>
        /// Entry handler: the request must be an HstParkEnterModel.
        /// </summary>
        protected void VehicleInIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            JyVehicleInModel model = JyVehicleInModel.From((HstParkEnterModel)e.Request);
            JyService jyService = ObjectFactory.GetService<JyService>();
            JyResponse resData = jyService.UploadVehicleIn(model);
            e.Response = new ClientSyncCommunicatorResponse();
            if (resData.HttpCode == "200")
            {
                e.Response.Code = 200;
            }
            else
            {
                e.Response.Code = 500;
                e.Response.Msg = resData.Msg;
            }
        }

        /// <summary>
        /// Exit handler: the request must be an HstParkLeaveModel, and results are mapped the same
        /// way as for entries.
        /// </summary>
        protected void VehicleOut(object sender, ClientSyncCommunicatorEventArgs e)
        {
            JyVehicleOutModel model = JyVehicleOutModel.From((HstParkLeaveModel)e.Request);
            JyService jyService = ObjectFactory.GetService<JyService>();
            JyResponse resData = jyService.UploadVehicleOut(model);
            e.Response = new ClientSyncCommunicatorResponse();
            if (resData.HttpCode == "200")
            {
                e.Response.Code = 200;
            }
            else
            {
                e.Response.Code = 500;
                e.Response.Msg = resData.Msg;
            }
        }
    }
}
