/*
 * Configures a sync communicator that pushes vehicle entry and exit records, and device records
 * when an address is configured, through JalvoraService. InitHandler takes the upload intervals
 * from JalvoraConfig and subscribes the handlers. The base passes each record in e.Request and
 * reads the result from e.Response. Each handler converts the record, marks it abnormal when a
 * manual opening is recorded for its BizSn, uploads it and turns the service result into the
 * response.
 */
using tordenia.os.Custom.Jalvora;
using tordenia.os.Park.AbnormalData;
using tordenia.os.Park.Deal;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.Upload;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    public class ClientCommunicatorJalvora : ClientSyncCommunicator
    {
        public ClientCommunicatorJalvora(string ip, int port) : base(ip, port)
        {
        }

        protected override void InitHandler()
        {
            CheckHZuIdOnUploadParkingLeave = false;
            UploadParkingEnterInterval = JalvoraConfig.UploadParkInToPRInterval;
            UploadParkingLeaveInterval = JalvoraConfig.UploadParkOutToPRInterval;
            UploadDeviceInfoInterval = JalvoraConfig.UploadDeviceInfoToPRInterval;
            UploadCarInDataHandler += UploadParkIn;
            UploadCarOutDataHandler += UploadParkingLeave;
            // With an empty device address the handler is never attached, so device records never
            // reach UploadDeviceInfo.
            if (!string.IsNullOrEmpty(JalvoraConfig.UploadDeviceInfoToPRAddress))
            {
                UploadDeviceInfoHandler += UploadDeviceInfo;
            }
        }

        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // The cast expects entry events to carry an HstParkEnterModel; any other type throws
            // InvalidCastException to the caller.
            HstParkEnterModel request = (HstParkEnterModel)e.Request;
            AbnormalDataService abnormalDataService = ObjectFactory.GetService<AbnormalDataService>();
            ParkInToPRModel model = ParkInToPRModel.From(request);
            // A record with no channel id or name is not uploaded; it gets a code 200 response
            // carrying a message, which is also logged as a warning.
            if (string.IsNullOrEmpty(model.ChannelId) || string.IsNullOrEmpty(model.ChannelName))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}通道为空不上传", request.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            // AbnormalType "1" is set whenever AbnormalDataService reports a manual opening for
            // the same BizSn.
            if (abnormalDataService.ExistManualOpen(request.BizSn))
            {
                model.AbnormalType = "1";
            }
            JalvoraService jalvoraService = ObjectFactory.GetService<JalvoraService>();
            ResResult resData = jalvoraService.UploadParkInToPR(model);
            e.Response = ClientSyncCommunicatorResponse.From(resData);
        }

        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e)
        {
            HstParkLeaveModel request = (HstParkLeaveModel)e.Request;
            AbnormalDataService abnormalDataService = ObjectFactory.GetService<AbnormalDataService>();
            ParkOutToPRModel model = ParkOutToPRModel.From(request);
            if (string.IsNullOrEmpty(model.ChannelId) || string.IsNullOrEmpty(model.ChannelName))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}通道为空不上传", request.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            if (abnormalDataService.ExistManualOpen(request.BizSn))
            {
                model.AbnormalType = "1";
            }
            // An empty or zero amount due is filled from the last exit charge record. For example,
            // "0" with a record whose Aeceivable is 10 and Amount is 8 gives ShouldPayMoney "10",
            // RealPayMoney "8" and OrderType "2". A non-integer text such as "5.00" makes
            // int.Parse throw.
            if (string.IsNullOrEmpty(model.ShouldPayMoney) || int.Parse(model.ShouldPayMoney) == 0)
            {
                DealService dealService = ObjectFactory.GetService<DealService>();
                var chargeParam = dealService.GetLastOutChargeCenter(request.BizSn);
                // With no charge record, the zero or empty amounts are uploaded as they are.
                if (chargeParam != null)
                {
                    model.ShouldPayMoney = chargeParam.Aeceivable.ToString();
                    model.RealPayMoney = chargeParam.Amount.ToString();
                    model.OrderType = "2";
                }
            }
            JalvoraService jalvoraService = ObjectFactory.GetService<JalvoraService>();
            ResResult resData = jalvoraService.UploadParkOutToPR(model);
            e.Response = ClientSyncCommunicatorResponse.From(resData);
        }

        protected void UploadDeviceInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            UploadModel model = (UploadModel)e.Request;
            // Rows from Pub_PCSet are answered with code 200 and never sent.
            if (model.TableName == "Pub_PCSet")
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}电脑设备不上传", model.PKV));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            DeviceInfoToPRModel par = DeviceInfoToPRModel.From(model, _ipAddress);
            // A null conversion result is answered with code 200 and a warning instead of an
            // upload.
            if (par == null)
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}数据丢失无法上传", model.PKV));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            JalvoraService jalvoraService = ObjectFactory.GetService<JalvoraService>();
            ResResult resData = jalvoraService.UploadDeviceInfoToPR(par);
            e.Response = ClientSyncCommunicatorResponse.From(resData);
        }

        /// <summary>
        /// Resolved once when the class is first used and shared by every instance; it is passed
        /// into each device record conversion.
        /// </summary>
        private static string _ipAddress = HttpHelper.GetLocalHostAddress();
    }
}
