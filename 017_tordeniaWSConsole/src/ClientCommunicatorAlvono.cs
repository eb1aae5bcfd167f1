/*
 * Uploads entry and exit records of fixed, monthly-certificate vehicles to the Alvono service as a
 * sync communicator. InitHandler sets both upload intervals from AlvonoConfig and attaches the two
 * handlers to the base class's car-in and car-out handlers. Each handler casts the request,
 * answers with code 200 without uploading when the record has no monthly certificate number, and
 * otherwise makes one UploadParkInOut call whose result becomes the response.
 */
using tordenia.os.Custom.Alvono;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 固定车辆进出场上传接口
    /// </summary>
    public class ClientCommunicatorAlvono : ClientSyncCommunicator
    {
        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public ClientCommunicatorAlvono(string ip, int port) : base(ip, port)
        {
        }

        protected override void InitHandler()
        {
            CheckHZuIdOnUploadParkingLeave = false;

            // Entry and exit share one configured interval, so changing UploadParkInOutInterval
            // affects both.
            UploadParkingEnterInterval = AlvonoConfig.UploadParkInOutInterval;
            UploadParkingLeaveInterval = AlvonoConfig.UploadParkInOutInterval;
            // Handlers are added with +=, so each extra call of InitHandler would register them
            // again and upload each record more than once.
            UploadCarInDataHandler += UploadParkIn;
            UploadCarOutDataHandler += UploadParkingLeave;
        }

        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var info = (HstParkEnterModel)e.Request;

            // A null or empty certificate number marks a non-fixed vehicle, so the response gets
            // code 200 and the service is not called.
            if (string.IsNullOrEmpty(info.MonthlyCertNumber))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}非固定车辆，不需要上传", info.CarNumber));
                Logger.GetRoot().Warn(e.Response.Msg);
            }
            else
            {
                var alvonoService = ObjectFactory.GetService<AlvonoService>();
                // The last argument is 1 for entry, while UploadParkingLeave makes the same call
                // with 0.
                var res = alvonoService.UploadParkInOut("N", info.CarNumber, DateUtil.FromLongText(info.ActTime), info.HZgateNo, 1);
                e.Response = ClientSyncCommunicatorResponse.From(res);
            }
        }

        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var info = (HstParkLeaveModel)e.Request;

            if (string.IsNullOrEmpty(info.MonthlyCertNumber))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}非固定车辆，不需要上传", info.CarNumber));
                Logger.GetRoot().Warn(e.Response.Msg);
            }
            else
            {
                var alvonoService = ObjectFactory.GetService<AlvonoService>();
                var res = alvonoService.UploadParkInOut("N", info.CarNumber, DateUtil.FromLongText(info.ActTime), info.HZgateNo, 0);
                e.Response = ClientSyncCommunicatorResponse.From(res);
            }
        }
    }
}
