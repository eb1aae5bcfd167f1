/*
 * Uploads parking data to the Ixvofen platform by hooking five handlers into the events of the
 * ClientSyncCommunicator base. InitHandler takes each upload interval from IxvofenConfig and
 * subscribes the handlers. The base then raises them with a ClientSyncCommunicatorEventArgs whose
 * Request holds a stall-info, upload, car, entry or leave model. Each handler turns that model
 * into a request with a From factory, sends it through the IxvofenService taken from
 * ObjectFactory, and writes the result to e.Response: 200 when ErrCode equals
 * IxvofenConfig.SUCCESS, otherwise 500 with ErrMsg. Records that cannot or need not be sent are
 * answered early with a logged warning, and Close stops IxvofenAccessTokenManager before the base
 * class closes.
 */
using System;
using tordenia.os.Acss;
using tordenia.os.Park;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Custom.Ixvofen;
using tordenia.os.Pub.Upload;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Park.Area;
using tordenia.os.Park.Car;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 第三方平台同步通讯器
    /// </summary>
    public class ClientCommunicatorIxvofen : ClientSyncCommunicator
    {
        /// <summary>
        /// Only passes ip and port to the base class; all handler wiring happens in InitHandler.
        /// </summary>
        public ClientCommunicatorIxvofen(string ip, int port) : base(ip, port)
        {

        }

        /// <summary>
        /// 初始化代理句柄。
        /// </summary>
        protected override void InitHandler()
        {
            // Cleared before any handler is subscribed; the property belongs to the base class.
            this.CheckHZuIdOnUploadParkingLeave = false;

            this.UploadParkingStateInterval = IxvofenConfig.ParkingIotInfoInterval;
            this.UploadDeviceInfoInterval = IxvofenConfig.ParkingPassageInfoInterval;
            this.UploadCarInfoInterval = IxvofenConfig.LicensePlateInfoInterval;
            // Entry and leave both use VehicleRecordInterval, matching the single UpLoadRecord
            // call that UploadParkIn and UploadParkingLeave share.
            this.UploadParkingEnterInterval = IxvofenConfig.VehicleRecordInterval;
            this.UploadParkingLeaveInterval = IxvofenConfig.VehicleRecordInterval;

            // Each += links one base event to one handler below; the base class decides when this
            // override runs, and subscribing twice would make every record be sent twice.
            this.UploadParkingStateHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(this.UploadParkingLotInfo);
            this.UploadDeviceInfoHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(this.UploadDeviceInfo);
            this.UploadCarInfoHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(this.UploadCarInfo);
            this.UploadCarInDataHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(this.UploadParkIn);
            this.UploadCarOutDataHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(this.UploadParkingLeave);
        }

        protected void UploadParkingLotInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {            
            // e.Request is cast with as, so a request of any other type reaches From as null.
            IxvofenParkingLotInfoRequest req = IxvofenParkingLotInfoRequest.From(e.Request as AreaRealtimeStallInfo);
            IxvofenService ixvofenService = ObjectFactory.GetService<IxvofenService>();
            IxvofenResponse response = ixvofenService.UpLoadParkInfo(req);
            e.Response = new ClientSyncCommunicatorResponse();
            // Only IxvofenConfig.SUCCESS counts as success; any other ErrCode becomes 500 and
            // passes the platform's ErrMsg back through e.Response.
            if (response.ErrCode == IxvofenConfig.SUCCESS)
            {
                e.Response.Code = 200;
            }
            else
            {
                e.Response.Code = 500;
                e.Response.Msg = response.ErrMsg;
            }
        }

        protected void UploadDeviceInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            UploadModel um = e.Request as UploadModel;
            // Only rows from the Park_Controller table are sent; for any other table the method
            // returns and leaves e.Response unset.
            if (um.TableName != "Park_Controller")
            {
                //不在上传过滤列表 可能是车位地图，不用处理
                return;
            }

            IxvofenParkingPassageInfoRequest req = IxvofenParkingPassageInfoRequest.From(um);
            // A null result from From means the row could not be turned into passage info; it is
            // answered with 200 and the PKV in the message, and nothing is sent.
            if (req == null)
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}数据丢失无法上传", um.PKV));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            IxvofenService ixvofenService = ObjectFactory.GetService<IxvofenService>();
            IxvofenResponse response = ixvofenService.UploadPassageInfo(req);
            e.Response = new ClientSyncCommunicatorResponse();
            if (response.ErrCode == IxvofenConfig.SUCCESS)
            {
                e.Response.Code = 200;
            }
            else
            {
                e.Response.Code = 500;
                e.Response.Msg = response.ErrMsg;
            }
        }

        protected void UploadCarInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            CarModel car = e.Request as CarModel;
            IxvofenLicenseplateInfoRequest req = IxvofenLicenseplateInfoRequest.From(car);
            // As in UploadDeviceInfo, a request From cannot build is answered with 200 and the
            // plate number, and no upload happens.
            if (req == null)
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}数据丢失无法上传", car.LicensePlate));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            // Owner name and OwnerLxdh must both be non-empty. Unlike the null case above, this
            // one returns 500, so the car is reported as failed with its plate in the message.
            if (string.IsNullOrEmpty(req.Data.OwnerName) || string.IsNullOrEmpty(req.Data.OwnerLxdh))
            {
                e.Response = new ClientSyncCommunicatorResponse(500, string.Format("{0}车主证件号码、姓名或联系电话等需要补充", car.LicensePlate));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            IxvofenService ixvofenService = ObjectFactory.GetService<IxvofenService>();
            IxvofenResponse response = ixvofenService.UpLoadLicensePlateInfo(req);
            e.Response = new ClientSyncCommunicatorResponse();
            if (response.ErrCode == IxvofenConfig.SUCCESS)
            {
                e.Response.Code = 200;
            }
            else
            {
                e.Response.Code = 500;
                e.Response.Msg = response.ErrMsg;
            }
        }

        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var req = e.Request as HstParkEnterModel;
            // Entry records are checked in this order: missing ControllerNo, empty HZfile path,
            // then a path that does not exist on disk. Each case answers 200 with BizSn and its
            // own warning, and sends nothing.
            if (string.IsNullOrEmpty(req.ControllerNo))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}入场通道为空不上传", req.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            if (string.IsNullOrEmpty(req.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}入场图片为空不上传", req.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            else if (!System.IO.File.Exists(req.HZfile))
            {
                // Reached only for a non-empty path that is not on disk, so a blank path keeps its
                // own separate message.
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}入场图片不存在不上传", req.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            // e.Request is the same object as req, so the record is built from the entry that
            // passed the checks above.
            IxvofenVehicleRecordRequest recordRequest = IxvofenVehicleRecordRequest.From(e.Request as HstParkEnterModel);
            IxvofenService ixvofenService = ObjectFactory.GetService<IxvofenService>();
            IxvofenResponse response = ixvofenService.UpLoadRecord(recordRequest);
            e.Response = new ClientSyncCommunicatorResponse();
            if (response.ErrCode == IxvofenConfig.SUCCESS)
            {
                e.Response.Code = 200;
            }
            else
            {
                e.Response.Code = 500;
                e.Response.Msg = response.ErrMsg;
            }
        }

        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var req = e.Request as HstParkLeaveModel;
            // Same checks as UploadParkIn, applied to the leave model and worded for exits; the
            // record then goes through the same UpLoadRecord call.
            if (string.IsNullOrEmpty(req.ControllerNo))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}出场通道为空不上传", req.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            if (string.IsNullOrEmpty(req.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}出场图片为空不上传", req.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            else if (!System.IO.File.Exists(req.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}出场图片不存在不上传", req.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            IxvofenVehicleRecordRequest recordRequest = IxvofenVehicleRecordRequest.From(e.Request as HstParkLeaveModel);
            IxvofenService ixvofenService = ObjectFactory.GetService<IxvofenService>();
            IxvofenResponse response = ixvofenService.UpLoadRecord(recordRequest);
            e.Response = new ClientSyncCommunicatorResponse();
            if (response.ErrCode == IxvofenConfig.SUCCESS)
            {
                e.Response.Code = 200;
            }
            else
            {
                e.Response.Code = 500;
                e.Response.Msg = response.ErrMsg;
            }
        }

        public override void Close()
        {
            // Stop is called on IxvofenAccessTokenManager as a type, so the shared token manager
            // is stopped first, and base.Close runs only after that.
            IxvofenAccessTokenManager.Stop();
            base.Close();
        }
    }
}
