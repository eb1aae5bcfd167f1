/*
 * Uploads vehicle entry, vehicle exit and device records to a remote platform through
 * JalvoraService, as handlers that the base communicator calls with the record in e.Request.
 * InitHandler takes the upload intervals from configuration and attaches the handlers; the device
 * handler is attached only when a device upload address is configured. Each handler converts the
 * record into the platform model, answers with code 200 and a warning when a required field is
 * missing, and otherwise uploads it and turns the platform's result into e.Response.
 */
using tordenia.os.Custom.Jalvora;
using tordenia.os.Park;
using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 进出场及设备信息上传交互模块
    /// </summary>
    public class ClientCommunicatorJalvora : ClientSyncCommunicator
    {
        public ClientCommunicatorJalvora(string ip, int port)
            : base(ip, port)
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

            if (!string.IsNullOrEmpty(JalvoraConfig.UploadDeviceInfoToPRAddress))
            {
                UploadDeviceInfoHandler += UploadDeviceInfo;
            }
        }

        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // The cast requires an entry record; any other request type throws
            // InvalidCastException.
            os.Pub.Sync.HstParkEnter.HstParkEnterModel model = (os.Pub.Sync.HstParkEnter.HstParkEnterModel)e.Request;
            os.Park.AbnormalData.AbnormalDataService abnormalDataService = ObjectFactory.GetService<os.Park.AbnormalData.AbnormalDataService>();
            ParkInToPRModel item = ParkInToPRModel.From(model);

            if (string.IsNullOrEmpty(item.ChannelId) || string.IsNullOrEmpty(item.ChannelName))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}通道为空不上传", model.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
            }
            else
            {
                // A record whose business serial had a manual gate opening is flagged with
                // AbnormalType "1" before upload.
                if (abnormalDataService.ExistManualOpen(model.BizSn))
                {
                    item.AbnormalType = "1";
                }

                JalvoraService service = ObjectFactory.GetService<JalvoraService>();
                ResResult res = service.UploadParkInToPR(item);
                e.Response = ClientSyncCommunicatorResponse.From(res);
            }
        }

        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e)
        {
            os.Pub.Sync.HstParkLeave.HstParkLeaveModel model = (os.Pub.Sync.HstParkLeave.HstParkLeaveModel)e.Request;
            os.Park.AbnormalData.AbnormalDataService abnormalDataService = ObjectFactory.GetService<os.Park.AbnormalData.AbnormalDataService>();
            ParkOutToPRModel item = ParkOutToPRModel.From(model);

            if (string.IsNullOrEmpty(item.ChannelId) || string.IsNullOrEmpty(item.ChannelName))
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}通道为空不上传", model.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
            }
            else
            {
                if (abnormalDataService.ExistManualOpen(model.BizSn))
                {
                    item.AbnormalType = "1";
                }

                // When the exit record has no amount or an amount of 0, both amounts come from the
                // last exit charge for the same serial and OrderType becomes "2". If no charge
                // exists, the record is uploaded with its own values. Text that is not a whole
                // number, such as "1.5", makes int.Parse throw.
                if (string.IsNullOrEmpty(item.ShouldPayMoney) || int.Parse(item.ShouldPayMoney) == 0)
                {
                    os.Park.Deal.DealService dealService = ObjectFactory.GetService<os.Park.Deal.DealService>();
                    os.Park.Deal.InOutChargeCenterModel chargeCenter = dealService.GetLastOutChargeCenter(model.BizSn);

                    if (chargeCenter != null)
                    {
                        item.ShouldPayMoney = chargeCenter.Aeceivable.ToString();
                        item.RealPayMoney = chargeCenter.Amount.ToString();
                        item.OrderType = "2";
                    }
                }

                JalvoraService service = ObjectFactory.GetService<JalvoraService>();
                ResResult res = service.UploadParkOutToPR(item);
                e.Response = ClientSyncCommunicatorResponse.From(res);
            }
        }

        protected void UploadDeviceInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            os.Pub.Upload.UploadModel model = (os.Pub.Upload.UploadModel)e.Request;

            // Rows from Pub_PCSet are answered without being uploaded.
            if (model.TableName == "Pub_PCSet")
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}电脑设备不上传", model.PKV));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            DeviceInfoToPRModel item = DeviceInfoToPRModel.From(model, _ipAddress);

            // A null from From means the row's data could not be read; it is answered with code
            // 200 rather than uploaded.
            if (item == null)
            {
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}数据丢失无法上传", model.PKV));
                Logger.GetRoot().Warn(e.Response.Msg);
            }
            else
            {
                JalvoraService service = ObjectFactory.GetService<JalvoraService>();
                ResResult res = service.UploadDeviceInfoToPR(item);
                e.Response = ClientSyncCommunicatorResponse.From(res);
            }
        }

        /// <summary>
        /// The address is read once when the type is first used, so every device upload carries the
        /// same local address for the life of the process.
        /// </summary>
        static string _ipAddress = tordenia.os.Util.HttpHelper.GetLocalHostAddress();
    }
}
