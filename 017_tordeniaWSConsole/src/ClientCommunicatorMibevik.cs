/*
 * Turns park-area events into uploads for the MIBEVIK platform, on top of the synchronous client
 * communicator. InitHandler runs once to set up this platform. It registers the configured app
 * credentials, copies the three upload intervals from MibevikConfig and subscribes one handler
 * each for parking-space state, car entry and car exit. Each handler casts e.Request to its model,
 * converts it with the matching From method, sends it through MibevikService and writes the
 * service reply back into e.Response. A reply code of 0 is rewritten to 200, so the base class
 * sees one success code.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Custom.MIBEVIK;
using tordenia.os.CATone;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using Newtonsoft.Json.Linq;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 湖州招投城管客户端通讯器
    /// </summary>
    public class ClientCommunicatorMibevik : ClientSyncCommunicator
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public ClientCommunicatorMibevik(string ip, int port) : base(ip, port)
        {
        }


        /// <summary>
        /// 初始化事件处理方法
        /// </summary>
        protected override void InitHandler()
        {
            #region 湖州智慧城管分平台用的票据id固定，需通过附加码区分停车场
            // Turned off because the region's note says this platform uses a fixed ticket id and
            // tells parks apart by an extra code.
            CheckHZuIdOnUploadParkingLeave = false;
            // Uses ||, so the credentials are registered when either the number or the secret is
            // set, even if the other is null.
            if (MibevikConfig.Pno != null || MibevikConfig.Secret != null)
            {
                AppUserInfo appUserInfo = new AppUserInfo(MibevikConfig.Pno, MibevikConfig.Secret);

                // The indexer assignment replaces any entry with the same AppKey instead of
                // throwing, so running InitHandler again is harmless.
                MibevikUtil.AppList[appUserInfo.AppKey] = appUserInfo;
            }
            #endregion

            //upload park space interval
            UploadParkingStateInterval = MibevikConfig.UploadParkSpaceInterval;

            //upload park in interval
            UploadParkingEnterInterval = MibevikConfig.UploadParkingEnterInterval;

            //upload park out interval
            UploadParkingLeaveInterval = MibevikConfig.UploadParkingLeaveInterval;

            //上传泊位实时信息 
            UploadParkingStateHandler += UploadParkingState;

            //上传入场数据
            UploadCarInDataHandler += UploadParkIn;

            //上传出场数据
            UploadCarOutDataHandler += UploadParkingLeave;
        }

        /// <summary>
        /// 上传泊位实时信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UploadParkingState(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var request = new MibevikParkSpaceRequest();
            // The cast throws InvalidCastException if the event carries some other model type.
            request.DataItems = MibevikParkSpaceRequest.From((AreaRealtimeStallInfo)e.Request);
            ((MibevikRequest)request).Sign = "";

            var service = ObjectFactory.GetService<MibevikService>();
            e.Response = (ClientSyncCommunicatorResponse)service.UploadParkingSpace(request);

            #region 返回码统一
            // Only 0 is changed to 200; any other code from the service is passed back unchanged.
            if (e.Response.Code == 0)
                e.Response.Code = 200;
            #endregion
        }

        /// <summary>
        /// 上传进场数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var request = new MibevikParkInRequest();
            var parkInData = MibevikParkInRequest.From((HstParkEnterModel)e.Request);
            // A null conversion is treated as done: the existing e.Response gets code 200 and
            // nothing is sent, so e.Response must already be non-null here.
            if (parkInData == null)
            {
                e.Response.Code = 200;
                return;
            }
            // Only the first item is checked. A record with no equipment name is reported with
            // code 200 and a warning, and it is never uploaded.
            if (string.IsNullOrEmpty(parkInData[0].EquipName))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, $"{parkInData[0].CarNumber}异常车辆，不需要上传");
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            request.DataItems = parkInData;
            ((MibevikRequest)request).Sign = "";

            var service = ObjectFactory.GetService<MibevikService>();
            e.Response = (ClientSyncCommunicatorResponse)service.UploadCarInData(request);
            #region 返回码统一
            if (e.Response.Code == 0)
                e.Response.Code = 200;
            #endregion
        }

        /// <summary>
        /// 上传出场数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var request = new MibevikParkOutRequest();
            var parkOutData = MibevikParkOutRequest.From((HstParkLeaveModel)e.Request);
            if (parkOutData == null)
            {
                e.Response.Code = 200;
                return;
            }
            // Exit records need both the entry and the exit equipment names. If either is empty,
            // the record is handled like the entry case above.
            if (string.IsNullOrEmpty(parkOutData[0].InEquipName) || string.IsNullOrEmpty(parkOutData[0].OutEquipName))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, $"{parkOutData[0].CarNumber}异常车辆，不需要上传");
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            request.DataItems = parkOutData;
            ((MibevikRequest)request).Sign = "";

            var service = ObjectFactory.GetService<MibevikService>();
            e.Response = (ClientSyncCommunicatorResponse)service.UploadCarOutData(request);
            #region 返回码统一
            if (e.Response.Code == 0)
                e.Response.Code = 200;
            #endregion
        }
    }
}
