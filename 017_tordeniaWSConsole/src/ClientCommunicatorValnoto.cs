/*
 * Connects the Valnoto service to the base sync communicator. InitHandler copies four upload
 * intervals from ValnotoConfig and subscribes one handler per upload kind. Each handler casts
 * e.Request to the record type it expects and converts it with that model's From method. It then
 * sends the result through ValnotoService and stores the reply in e.Response.
 */
using tordenia.os.Custom.Valnoto;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Pub = tordenia.os.Pub;

namespace tordenia.WSConsole {
    /**
     * 客户端同步通信器
     */
    public class ClientCommunicatorValnoto : ClientSyncCommunicator {

        /**
		 * 构造方法。
		 * @param ip 通信中心IP
		 * @param port 端口
		 */
        public ClientCommunicatorValnoto(string ip, int port) : base(ip, port) {
        }

        /**
         * 初始化事件函数
         */
        protected override void InitHandler() {
            // The base sync communicator decides when to call these handlers, using the intervals
            // copied here from ValnotoConfig.
            UploadParkingStateInterval = ValnotoConfig.UploadParkingStateInterval;
            UploadParkingEnterInterval = ValnotoConfig.UploadParkingEnterInterval;
            UploadParkingLeaveInterval = ValnotoConfig.UploadParkingLeaveInterval;
            UploadChargeRecordInterval = ValnotoConfig.UploadChargeRecordInterval;
            // Handlers are added with +=, so calling InitHandler twice would subscribe each
            // handler twice and upload each item twice.
            UploadParkingStateHandler += UploadParkingState;
            UploadCarInDataHandler += UploadParkIn;
            UploadCarOutDataHandler += UploadParkingLeave;
            UploadChargeRecordHandler += UploadChargeRecord;
        }

        /// <summary>
        /// 上传车位数情况
        /// </summary>
        private void UploadParkingState(object sender, ClientSyncCommunicatorEventArgs e) {

            ValnotoUploadParkingState request = new ValnotoUploadParkingState();

            // The cast throws InvalidCastException if e.Request is not an AreaRealtimeStallInfo.
            request.Params = ValnotoUploadParkingModel.From((AreaRealtimeStallInfo)e.Request);

            ValnotoService valnotoService = ObjectFactory.GetService<ValnotoService>();

            e.Response = valnotoService.UploadParkingState(request);
        }

        /// <summary>
        /// 上传进场流水
        /// </summary>
        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e) {

            ValnotoUploadParkIn request = new ValnotoUploadParkIn();

            // The request must be an entry record model, or the cast throws.
            request.Params = UploadParkInModel.From((Pub.Sync.HstParkEnter.HstParkEnterModel)e.Request);

            ValnotoService valnotoService = ObjectFactory.GetService<ValnotoService>();

            e.Response = valnotoService.UploadCarInData(request);
        }

        /// <summary>
        /// 上传出场流水
        /// </summary>
        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e) {

            ValnotoUploadParkingRecord request = new ValnotoUploadParkingRecord();

            // The request must be an exit record model, or the cast throws.
            request.Params = UploadParkingRecordModel.From((Pub.Sync.HstParkLeave.HstParkLeaveModel)e.Request);

            ValnotoService valnotoService = ObjectFactory.GetService<ValnotoService>();

            e.Response = valnotoService.UploadCarOutData(request);
        }

        /// <summary>
        /// 上传收费记录
        /// </summary>
        protected void UploadChargeRecord(object sender, ClientSyncCommunicatorEventArgs e) {

            ValnotoUploadChargeRecord request = new ValnotoUploadChargeRecord();

            // The request must be a park record model, or the cast throws; the reply is handed
            // back through e.Response.
            request.Params = UploadChargeRecordModel.From((Pub.Sync.HstParkRecord.HstParkRecordModel)e.Request);

            ValnotoService valnotoService = ObjectFactory.GetService<ValnotoService>();

            e.Response = valnotoService.UploadChargeRecord(request);
        }
    }
}
