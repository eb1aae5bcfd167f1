/*
 * Connects the parking site to a cloud service in two directions. A set of worker threads
 * regularly pushes entry, exit, payment, image and free-space data up through VELRELIOService. An
 * ActiveMQ client answers cloud requests for the current charge, online payment, payment history
 * and images. Open runs StartProcess, which sets every running flag, starts each worker and then
 * connects the MQ client; its OnListening event routes each message by queue name to a handler
 * that builds a ResponseEntity and sends it to the matching Response queue. Close clears the
 * flags, aborts the threads, stops the MQ client and then calls the base class. Workers mark a
 * local record as uploaded only after the cloud reports success, so unmarked records stay for a
 * later pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using tordenia.os.Communicator;
using Communicate = tordenia.os.Communicator.Communicate;
using tordenia.os.Park.Car;
using System.Windows.Forms;
using tordenia.os.Custom.VELRELIO;
using tordenia.os.Park.Deal;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Park.Order;
using tordenia.os.Park;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.Park.Berth;
using Apache.NMS;
using tordenia.os.Util.ActiveMQ;
using System.IO;
using tordenia.os.Park.Area;
using RestSharp.Extensions;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Each long-running job is a pair of fields: a bool flag that its loop polls and a Thread
    /// reference that Close uses to abort it. Start and stop therefore always go through
    /// StartProcess and Close, which set and clear both members of each pair together.
    /// </summary>
    public class ClientCommunicatorVELRELIO : ClientCommunicatorDefault
    {
        /// <summary>
        /// Stops the free-space loop. That thread is not kept in a field, so Close can end it only
        /// by clearing this flag. Its short sleep slices let it notice the change within about 300
        /// ms.
        /// </summary>
        private bool _runningFreeParkSpace;
        /// <summary>
        /// Flag and thread for the entry-record uploader. The reupload-image loops also poll
        /// _runningUploadParkingLeave (not their own flags) as their per-record break check, so
        /// clearing one flag can end more than one loop.
        /// </summary>
        private bool _runningUploadParkingEnter = false;
        private System.Threading.Thread _UploadParkingEnterThread = null;
        private bool _runningUploadParkingLeave = false;
        private System.Threading.Thread _UploadParkingLeaveThread = null;
        private bool _runningUploadChargeCenterRecord = false;
        private System.Threading.Thread _UploadChargeCenterRecordThread = null;
        private bool _runningUploadInOutChargeRecord = false;
        private System.Threading.Thread _UploadInOutChargeRecordThread = null;
        private bool _runningCheckHealthy = false;
        private System.Threading.Thread _CheckHealthyThread = null;
        private bool _runningReuploadInImage = false;
        private System.Threading.Thread _ReuploadInImageThread = null;
        private bool _runningReuploadOutImage = false;
        private System.Threading.Thread _ReuploadOutImageThread = null;
        /// <summary>
        /// Shared cloud client used by every worker thread and by the health check. It is fetched
        /// once, when the instance is created, and never replaced.
        /// </summary>
        private VELRELIOService _cloudDataService = tordenia.os.Util.ObjectFactory.GetService<VELRELIOService>();
        /// <summary>
        /// Created anew by each StartProcess call and stopped in Close. The OnListening handler and
        /// every MQ response go through this same instance.
        /// </summary>
        private AMQCommunicate _amqCommunicate = null;
        /// <summary>
        /// Request queue names are "&lt;ParkId&gt;.&lt;method name&gt;"; Convert.ToString on an
        /// enum yields the member name. For example, ParkId 1001 gives "1001.GetCharge". The same
        /// strings are dictionary keys in StartProcess and the values matched against QueueName in
        /// _amqCommunicate_OnListening, so the two must stay identical.
        /// </summary>
        private string QUEUE_GET_CHARGE = string.Format("{0}.{1}", VELRELIOConfig.ParkId, Convert.ToString(BusinessMethod.GetCharge));
        private string QUEUE_CHARGE_HISTORY = string.Format("{0}.{1}", VELRELIOConfig.ParkId, Convert.ToString(BusinessMethod.ChargeHistory));
        private string QUEUE_ONLINE_PAID = string.Format("{0}.{1}", VELRELIOConfig.ParkId, Convert.ToString(BusinessMethod.OnlinePaid));
        private string QUEUE_IMAGE_UPLOAD = string.Format("{0}.{1}", VELRELIOConfig.ParkId, Convert.ToString(BusinessMethod.InOutImage));
        /// <summary>
        /// Reply queues carry no park id, for example "Response.GetCharge". Every park answering a
        /// given method therefore replies to the same queue name.
        /// </summary>
        private string RESPONSE_GET_CHARGE = string.Format("{0}.{1}", "Response", Convert.ToString(BusinessMethod.GetCharge));
        private string RESPONSE_CHARGE_HISTORY = string.Format("{0}.{1}", "Response", Convert.ToString(BusinessMethod.ChargeHistory));
        private string RESPONSE_ONLINE_PAID = string.Format("{0}.{1}", "Response", Convert.ToString(BusinessMethod.OnlinePaid));
        private string RESPONSE_IMAGE_UPLOAD = string.Format("{0}.{1}", "Response", Convert.ToString(BusinessMethod.InOutImage));
        /// <summary>
        /// Lookup from a numeric payment-type code, stored as a string, to its display name. It is
        /// filled in the constructor.
        /// </summary>
        private Dictionary<string, string> _PayTypeCode = null;

        /// <summary>
        /// The ip and port go straight to the base class. The only extra setup here is the
        /// payment-type table; threads and the MQ client are created later, in Open.
        /// </summary>
        public ClientCommunicatorVELRELIO(string ip, int port)
            : base(ip, port)
        {
            this._PayTypeCode = new Dictionary<string, string>() {
                {"21","万集ETC支付"},
                {"22","驿亭支付"},
                {"20","银联无感支付"},
                {"19","建设银行银联支付"},
                {"18","建设银行支付宝支付"},
                {"17","建设银行微信支付"},
                {"16","建设银行龙支付"},
                {"15","建设银行无感支付"},
                {"14","POS通支付宝支付"},
                {"13","POS通微信支付"},
                {"12","先行后付"},
                {"11","支付宝免密支付"},
                {"10","第三方支付"},
                {"8","预约支付"},
                {"7","微信支付"},
                {"6","羊城通支付"},
                {"5","支付宝支付"},
                {"4","银行卡支付"},
                {"3","储值卡支付"},
                {"2","现金支付"}
            };
        }

        #region Open 和 Close
        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="tryOpen">如果尝试打开失败，是否定时连接</param>
        public override void Open(bool tryOpen = false)
        {
            // Starts all workers and the MQ connection before the status is set.
            StartProcess();
            // The status becomes Online whatever StartProcess reports. It is set even when the
            // ActiveMQ connection returned a non-zero code and only an error was logged.
            this.Status = Communicate.CommunicatorStatus.Online;
        }

        /// <summary>
        /// 关闭并重新打开
        /// </summary>
        public override void ReOpen()
        {
            Logger.GetRoot().Info("正在重启数据服务...");
            this.LogListView.Info(LogType.Device, "正在重启数据服务...");
            // Close must run first. Otherwise StartProcess would overwrite the thread fields and
            // _amqCommunicate while the old threads and connection were still live, and they could
            // no longer be reached to stop them.
            Close();
            Open();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void Close()
        {
            // Each worker is stopped in its own try block, so an exception from Abort or from
            // logging for one thread does not skip stopping the rest.
            try
            {
                // The flag is cleared before Abort so the loop exits at its next check even if
                // Abort has no effect. Abort is used only when the thread has not yet reached the
                // Stopped state; on .NET Framework it raises ThreadAbortException inside the
                // worker.
                this._runningUploadParkingEnter = false;
                if (_UploadParkingEnterThread != null
                    && _UploadParkingEnterThread.ThreadState != System.Threading.ThreadState.Stopped)
                    _UploadParkingEnterThread.Abort();
                Logger.GetRoot().Info("退出车辆进场记录的线程");
                this.LogListView.Info(LogType.Device, "退出车辆进场记录的线程");
            }
            catch (Exception)
            {
            }

            try
            {
                this._runningUploadParkingLeave = false;
                if (_UploadParkingLeaveThread != null
                    && _UploadParkingLeaveThread.ThreadState != System.Threading.ThreadState.Stopped)
                    _UploadParkingLeaveThread.Abort();
                Logger.GetRoot().Info("退出车辆出场记录的线程");
                this.LogListView.Info(LogType.Device, "退出车辆出场记录的线程");
            }
            catch (Exception)
            {
            }

            try
            {
                this._runningUploadChargeCenterRecord = false;
                if (_UploadChargeCenterRecordThread != null
                    && _UploadChargeCenterRecordThread.ThreadState != System.Threading.ThreadState.Stopped)
                    _UploadChargeCenterRecordThread.Abort();
                Logger.GetRoot().Info("退出上传中央缴费记录的线程");
                this.LogListView.Info(LogType.Device, "退出上传中央缴费记录的线程");
            }
            catch (Exception)
            {
            }

            try
            {
                this._runningUploadInOutChargeRecord = false;
                if (_UploadInOutChargeRecordThread != null
                    && _UploadInOutChargeRecordThread.ThreadState != System.Threading.ThreadState.Stopped)
                    _UploadInOutChargeRecordThread.Abort();
                Logger.GetRoot().Info("退出上传进出场缴费记录的线程");
                this.LogListView.Info(LogType.Device, "退出上传进出场缴费记录的线程");
            }
            catch (Exception)
            {
            }
            try
            {
                this._runningReuploadInImage = false;
                if (_ReuploadInImageThread != null
                    && _ReuploadInImageThread.ThreadState != System.Threading.ThreadState.Stopped)
                    _ReuploadInImageThread.Abort();
                Logger.GetRoot().Info("退出补传车辆进场图片线程");
                this.LogListView.Info(LogType.Device, "退出补传车辆进场图片线程");
            }
            catch (Exception)
            {
            }

            try
            {
                this._runningReuploadOutImage = false;
                if (_ReuploadOutImageThread != null
                    && _ReuploadOutImageThread.ThreadState != System.Threading.ThreadState.Stopped)
                    _ReuploadOutImageThread.Abort();
                Logger.GetRoot().Info("退出补传车辆出场图片线程");
                this.LogListView.Info(LogType.Device, "退出补传车辆出场图片线程");
            }
            catch (Exception)
            {
            }

            try
            {
                this._runningCheckHealthy = false;
                if (_CheckHealthyThread != null
                    && _CheckHealthyThread.ThreadState != System.Threading.ThreadState.Stopped)
                    _CheckHealthyThread.Abort();
                Logger.GetRoot().Info("退出服务健康检查线程");
                this.LogListView.Info(LogType.Device, "退出服务健康检查线程");
            }
            catch (Exception)
            {
            }
            // The free-space thread has no stored reference, so clearing this flag is the only way
            // it stops. Its 300 ms sleep slices pick up the change quickly.
            this._runningFreeParkSpace = false;
            // The client is null only if StartProcess never ran. After a Close it still holds the
            // stopped instance, so a second Close calls Stop again.
            if (_amqCommunicate != null)
            {
                _amqCommunicate.Stop();
                Logger.GetRoot().Info("停止ActiveMQ客户端服务");
                this.LogListView.Info(LogType.Device, "停止ActiveMQ客户端服务");
            }
            // The base close runs last, after every worker and the MQ client have been asked to
            // stop.
            base.Close();
        }
        #endregion

        /// <summary>
        /// 开启进程，包括定时上传车辆进出记录进程，定时补传缴费记录进程，定时监查进程等
        /// </summary>
        protected override void StartProcess()
        {
            //服务健康检查线程
            {
                this._runningCheckHealthy = true;
                this._CheckHealthyThread = new System.Threading.Thread(CheckHealthyProcess);
                // IsBackground false makes every worker a foreground thread. The process cannot
                // exit until each one ends, which is why Close must clear the flags or abort the
                // threads.
                this._CheckHealthyThread.IsBackground = false;
                this._CheckHealthyThread.Start();
                Logger.GetRoot().Info("启动服务健康检查线程");
                this.LogListView.Info(LogType.Device, "启动服务健康检查线程");
            }
            //上传车辆进场记录线程
            {
                // Each flag is set true before its thread starts. Otherwise the while condition
                // could read false and the loop would end at once.
                this._runningUploadParkingEnter = true;
                _UploadParkingEnterThread = new System.Threading.Thread(UploadParkingEnterProcess);
                _UploadParkingEnterThread.IsBackground = false;
                _UploadParkingEnterThread.Start();
                Logger.GetRoot().Info("启动上传车辆进场线程");
                this.LogListView.Info(LogType.Device, "启动上传车辆进场线程");
            }
            //上传车辆出场记录线程
            {
                _runningUploadParkingLeave = true;
                _UploadParkingLeaveThread = new System.Threading.Thread(UploadParkingLeaveProcess);
                _UploadParkingLeaveThread.IsBackground = false;
                _UploadParkingLeaveThread.Start();
                Logger.GetRoot().Info("启动上传车辆出场线程");
                this.LogListView.Info(LogType.Device, "启动上传车辆出场线程");
            }
            //上传中央缴费记录
            {
                this._runningUploadChargeCenterRecord = true;
                _UploadChargeCenterRecordThread = new System.Threading.Thread(UploadChargeCenterRecordProcess);
                _UploadChargeCenterRecordThread.IsBackground = false;
                _UploadChargeCenterRecordThread.Start();
                Logger.GetRoot().Info("启动上传车辆中央缴费记录线程");
                this.LogListView.Info(LogType.Device, "启动上传车辆中央缴费记录线程");
            }
            //上传进出场缴费记录
            {
                this._runningUploadInOutChargeRecord = true;
                _UploadInOutChargeRecordThread = new System.Threading.Thread(UploadInOutChargeRecordProcess);
                _UploadInOutChargeRecordThread.IsBackground = false;
                _UploadInOutChargeRecordThread.Start();
                Logger.GetRoot().Info("启动上传车辆进出场缴费记录线程");
                this.LogListView.Info(LogType.Device, "启动上传车辆进出场缴费记录线程");
            }
            //补传进场图片记录片
            {
                _runningReuploadInImage = true;
                _ReuploadInImageThread = new System.Threading.Thread(ReuploadInImageProcess);
                _ReuploadInImageThread.IsBackground = false;
                _ReuploadInImageThread.Start();
                Logger.GetRoot().Info("启动补传车辆进场图片线程");
                this.LogListView.Info(LogType.Device, "启动补传车辆进场图片线程");
            }
            //补传出场车辆图片线程
            {
                _runningReuploadOutImage = true;
                _ReuploadOutImageThread = new System.Threading.Thread(ReuploadOutImageProcess);
                _ReuploadOutImageThread.IsBackground = false;
                _ReuploadOutImageThread.Start();
                Logger.GetRoot().Info("启动补传车辆出场图片线程");
                this.LogListView.Info(LogType.Device, "启动补传车辆进场图片线程");

            }
            //定时上传车场空余车位线程
            {
                // This thread is kept only in a local variable, so Close can stop it solely
                // through _runningFreeParkSpace.
                _runningFreeParkSpace = true;
                System.Threading.Thread freeThread = new System.Threading.Thread(FreeParkSpaceProcess);
                freeThread.IsBackground = false;
                freeThread.Start();
                Logger.GetRoot().Info("启动上传空余车位线程");
                this.LogListView.Info(LogType.Device, "启动上传空余车位线程");
            }

            //启动ActiveMQ客户端
            {
                // Maps each request queue name to an ActiveMQ queue destination for AMQCommunicate
                // to listen on. Replies are sent later by name through Response, so the Response.*
                // queues need no entry here.
                var amqQueues = new Dictionary<string, IDestination>() {
                    {QUEUE_GET_CHARGE,new Apache.NMS.ActiveMQ.Commands.ActiveMQQueue(QUEUE_GET_CHARGE)},
                    {QUEUE_CHARGE_HISTORY,new Apache.NMS.ActiveMQ.Commands.ActiveMQQueue(QUEUE_CHARGE_HISTORY)},
                    {QUEUE_ONLINE_PAID,new Apache.NMS.ActiveMQ.Commands.ActiveMQQueue(QUEUE_ONLINE_PAID)},
                    {QUEUE_IMAGE_UPLOAD,new Apache.NMS.ActiveMQ.Commands.ActiveMQQueue(QUEUE_IMAGE_UPLOAD)},
                };
                // The last argument before the queue map is the client name "PARK-<ParkId>", for
                // example "PARK-1001" for ParkId 1001.
                _amqCommunicate = new AMQCommunicate(
                    tordenia.os.Custom.VELRELIO.VELRELIOConfig.ActiveMQServerUri,
                    tordenia.os.Custom.VELRELIO.VELRELIOConfig.ActiveMQUserName,
                    tordenia.os.Custom.VELRELIO.VELRELIOConfig.ActiveMQPassword,
                    string.Format("PARK-{0}", tordenia.os.Custom.VELRELIO.VELRELIOConfig.ParkId),
                    amqQueues
                    );
                // Handlers are attached before Start so that messages or status changes raised
                // during connection are not missed.
                _amqCommunicate.OnListening += _amqCommunicate_OnListening;
                _amqCommunicate.OnStatusChanged += _amqCommunicate_OnStatusChanged;
                // A return of 0 is treated as a successful connection and any other value as a
                // failure. Failure is only logged: the workers already started keep running and
                // Open still marks the communicator Online.
                var connectionResult = _amqCommunicate.Start();
                if (connectionResult == 0)
                {
                    Logger.GetRoot().Info("启动ActiveMQ客户端成功");
                    this.LogListView.Info(LogType.Device, "启动ActiveMQ客户端成功");
                }
                else
                {
                    Logger.GetRoot().Error("启动ActiveMQ客户端失败");
                    this.LogListView.Info(LogType.Device, "启动ActiveMQ客户端失败");
                }
            }
            // The base StartProcess runs after everything above has been started.
            base.StartProcess();
        }

        /// <summary>
        /// Status 0 is logged as information and any other status as a warning. The message text is
        /// passed on unchanged.
        /// </summary>
        private void _amqCommunicate_OnStatusChanged(object sender, AMQCommunicateEventArgs e)
        {
            if (e.Status == 0)
            {
                Logger.GetRoot().Info(e.StatusMessage);
                this.LogListView.Info(LogType.Device, e.StatusMessage);
            }
            else
            {
                Logger.GetRoot().Warn(e.StatusMessage);
                this.LogListView.Warn(LogType.Device, e.StatusMessage);
            }
        }

        /// <summary>
        /// Runs for every incoming MQ message and picks a handler by the name of the queue it
        /// arrived on. Null messages, destinations that are not queues and queue names that match
        /// none of the four are dropped without a reply.
        /// </summary>
        private void _amqCommunicate_OnListening(object sender, AMQCommunicateEventArgs e)
        {
            if (e.Message == null)
                return;
            var destination = e.Message.NMSDestination;
            var queue_destination = destination as Apache.NMS.ActiveMQ.Commands.ActiveMQQueue;
            if (queue_destination == null)
                return;
            var destinationKey = queue_destination.QueueName;

            // In every branch, an exception is caught and answered with a ResponseEntity<object>
            // carrying success false and the exception message. The requester therefore always
            // gets a reply on the Response queue, unless the send itself fails.
            if (destinationKey == QUEUE_GET_CHARGE)
            {
                try
                {
                    var response = GetCharge(e.Message.Text);
                    var responseJson = tordenia.os.Util.ObjectFactory.JsonSerialize(response);
                    // Replies are sent non-persistent. A result of 0 means the send succeeded;
                    // only in that case is it logged as answered, otherwise response.errorInfo is
                    // logged along with the raw request.
                    var resultCode = _amqCommunicate.Response(RESPONSE_GET_CHARGE, responseJson, MsgDeliveryMode.NonPersistent);
                    if (resultCode == 0)
                    {
                        tordenia.os.Util.Logger.GetRoot().Info(string.Format("已响应{0}的停车费用查询.{1},{2}", response.messageId, e.Message.Text, responseJson));
                        this.LogListView.Info(LogType.FromGeneral, string.Format("已响应{0}的停车费用查询.{1},{2}", response.messageId, e.Message.Text, responseJson));
                    }
                    else
                    {
                        tordenia.os.Util.Logger.GetRoot().Error(string.Format("响应停车费用查询失败.{0}.请求数据--{1}", response.errorInfo, e.Message.Text));
                        this.LogListView.Error(LogType.FromGeneral, string.Format("响应停车费用查询失败.{0}.请求数据--{1}", response.errorInfo, e.Message.Text));

                    }
                }
                catch (Exception ex)
                {
                    var errorResponse = new ResponseEntity<object>() { success = false, errorInfo = ex.Message };
                    string errorResposeJson = tordenia.os.Util.ObjectFactory.JsonSerialize(errorResponse);
                    var resultCode = _amqCommunicate.Response(RESPONSE_GET_CHARGE, errorResposeJson, MsgDeliveryMode.NonPersistent);
                    tordenia.os.Util.Logger.GetRoot().Error(string.Format("处理停车费用查询失败,{0},数据--{1}", ex.Message, e.Message.Text));
                    this.LogListView.Error(LogType.FromGeneral, string.Format("处理停车费用查询失败,{0},数据--{1}", ex.Message, e.Message.Text));
                }
            }
            else if (destinationKey == QUEUE_ONLINE_PAID)
            {
                try
                {
                    var response = OnlinePaid(e.Message.Text);
                    var responseJson = tordenia.os.Util.ObjectFactory.JsonSerialize(response);
                    var resultCode = _amqCommunicate.Response(RESPONSE_ONLINE_PAID, responseJson, MsgDeliveryMode.NonPersistent);
                    if (resultCode == 0)
                    {
                        tordenia.os.Util.Logger.GetRoot().Info(string.Format("已响应{0}的停车在线缴费.{1},{2}", response.messageId, e.Message.Text, responseJson));
                        this.LogListView.Info(LogType.FromGeneral, string.Format("已响应{0}的停车在线缴费.{1},{2}", response.messageId, e.Message.Text, responseJson));
                    }
                    else
                    {
                        tordenia.os.Util.Logger.GetRoot().Error(string.Format("响应在线缴费失败.{0}.请求数据--{1}", response.errorInfo, e.Message.Text));
                        this.LogListView.Error(LogType.FromGeneral, string.Format("响应在线缴费失败.{0}.请求数据--{1}", response.errorInfo, e.Message.Text));

                    }
                }
                catch (Exception ex)
                {
                    var errorResponse = new ResponseEntity<object>() { success = false, errorInfo = ex.Message };
                    string errorResposeJson = tordenia.os.Util.ObjectFactory.JsonSerialize(errorResponse);
                    var resultCode = _amqCommunicate.Response(RESPONSE_ONLINE_PAID, errorResposeJson, MsgDeliveryMode.NonPersistent);
                    tordenia.os.Util.Logger.GetRoot().Error(string.Format("处理停车在线缴费失败,{0},数据--{1}", ex.Message, e.Message.Text));
                    this.LogListView.Error(LogType.FromGeneral, string.Format("处理停车在线缴费失败,{0},数据--{1}", ex.Message, e.Message.Text));
                }
            }
            else if (destinationKey == QUEUE_CHARGE_HISTORY)
            {
                try
                {
                    // The request text is deserialized here and again by GetChargeHistory. This
                    // second copy serves only to take messageId for the success log line.
                    var response = GetChargeHistory(e.Message.Text);
                    var request = tordenia.os.Util.ObjectFactory.JsonDeserialize<RequestEntity<DataChargeHistoryRequest>>(e.Message.Text);
                    var responseJson = tordenia.os.Util.ObjectFactory.JsonSerialize(response);
                    var resultCode = _amqCommunicate.Response(RESPONSE_CHARGE_HISTORY, responseJson, MsgDeliveryMode.NonPersistent);
                    if (resultCode == 0)
                    {
                        tordenia.os.Util.Logger.GetRoot().Info(string.Format("已响应{0}的查询车辆缴费历史.{1}", request.messageId, e.Message.Text));
                        this.LogListView.Info(LogType.FromGeneral, string.Format("已响应{0}的查询车辆缴费历史.{1}", request.messageId, e.Message.Text));
                    }
                    else
                    {
                        tordenia.os.Util.Logger.GetRoot().Error(string.Format("查询车辆缴费历史失败.{0}.请求数据--{1}", response.errorInfo, e.Message.Text));
                        this.LogListView.Error(LogType.FromGeneral, string.Format("查询车辆缴费历史失败.{0}.请求数据--{1}", response.errorInfo, e.Message.Text));

                    }
                }
                catch (Exception ex)
                {
                    var errorResponse = new ResponseEntity<object>() { success = false, errorInfo = ex.Message };
                    string errorResposeJson = tordenia.os.Util.ObjectFactory.JsonSerialize(errorResponse);
                    var resultCode = _amqCommunicate.Response(RESPONSE_CHARGE_HISTORY, errorResposeJson, MsgDeliveryMode.NonPersistent);
                    tordenia.os.Util.Logger.GetRoot().Error(string.Format("处理缴费历史失败,数据--{0}", e.Message.Text), ex);
                    this.LogListView.Error(LogType.FromGeneral, string.Format("处理缴费历史失败,数据--{0},异常:{1}", e.Message.Text, ex.Message));
                }
            }
            else if (destinationKey == QUEUE_IMAGE_UPLOAD)
            {
                // Image requests handle their own replies and errors inside MQImageRequestProcess,
                // so this branch has no try block.
                MQImageRequestProcess(e.Message.Text);
            }
        }

        #region 终端数据的MQ处理方法
        /// <summary>
        /// 停车费用查询接口
        /// </summary>
        protected ResponseEntity<DataGetCharge> GetCharge(string requestJson)
        {
            // The response starts as success and is switched to false on any failure. messageId is
            // copied only after the request parses, so a malformed request gets a reply with no
            // messageId.
            var response = new ResponseEntity<DataGetCharge>() { success = true };
            try
            {
                // request.data.plateId and parkId come from the JSON body. parkIn is the car
                // currently recorded inside the park for that plate, and it supplies recordId and
                // the amount already paid.
                var request = tordenia.os.Util.ObjectFactory.JsonDeserialize<RequestEntity<DataGetChargeRequest>>(requestJson);
                response.messageId = request.messageId;
                var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                var parkIn = carService.GetCurrCarInByLicensePlate(request.data.plateId);

                // The inner try wraps the charge-center call, so its failures get a prefixed error
                // message that sets them apart from parse or lookup errors caught by the outer
                // try.
                try
                {
                    // CaCenterUtil.CalcParkChargeInfo is called with the server address, the
                    // private key, the plate and the park id. The numeric arguments are passed as
                    // fixed values.
                    var jsonPacket = CaCenterUtil.CalcParkChargeInfo(
                                                                            CaCenterUtil.ServerAddress,
                                                                            CaCenterUtil.PrivateKey,
                                                                            1, request.data.plateId,
                                                                            request.data.parkId,
                                                                            0,
                                                                            0,
                                                                            0);
                    if (jsonPacket.Status)
                    {
                        // jsonPacket.Data is parsed again as a JObject so that single fields can
                        // be read by name. A missing field makes the indexer return null, and the
                        // ToString call then throws into the inner catch.
                        var data = (Newtonsoft.Json.Linq.JObject)(Newtonsoft.Json.JsonConvert.DeserializeObject(jsonPacket.Data.ToString()));
                        // Amounts arrive as decimal yuan strings and are turned into integer
                        // cents. For example "12.35" becomes 12.35 × 100 = 1235. Convert.ToInt32
                        // on a decimal rounds half to even, so 12.345 becomes 1234.5 and then
                        // 1234.
                        var parkCharge = Convert.ToInt32(Convert.ToDecimal(data["parkcost"].ToString()) * 100);
                        var shoppingDiscount = Convert.ToInt32(Convert.ToDecimal(data["shoppingDiscount"].ToString()) * 100);
                        var billDiscount = Convert.ToInt32(Convert.ToDecimal(data["billDiscount"].ToString()) * 100);
                        var scoreDiscount = Convert.ToInt32(Convert.ToDecimal(data["scoreDiscount"].ToString()) * 100);
                        var amountCharge = Convert.ToInt32(Convert.ToDecimal(data["amount"].ToString()) * 100);


                        response.data = new DataGetCharge();
                        response.success = true;
                        response.data.parkId = request.data.parkId;
                        response.data.plateId = request.data.plateId;
                        response.data.recordId = parkIn.CardInID;
                        // The amount already paid, read from the local record, uses the same cents
                        // scale: a PaidAmount of 5.5 becomes 550.
                        response.data.paid = Convert.ToInt32(parkIn.PaidAmount * 100);
                        // payable is the charge-center "amount" field in cents. The discount
                        // fields read above do not enter the response.
                        response.data.payable = amountCharge;
                        // Times in responses use the pattern yyyy-MM-dd HH:mm:ss in the site's
                        // local time.
                        response.data.getTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        response.success = false;
                        response.errorInfo = jsonPacket.Message;
                    }
                }
                catch (Exception ex)
                {
                    response.success = false;
                    response.errorInfo = string.Format("调用一卡通APP基础服务接口的停车查询接口.{0}", ex.Message);
                }
            }
            catch (Exception ex)
            {
                response.success = false;
                response.errorInfo = ex.Message;
            }
            return response;
        }


        /// <summary>
        /// 停车在线缴费接口
        /// </summary>
        protected ResponseEntity<DataOnlinePaid> OnlinePaid(string requestJson)
        {
            // Turns a cloud payment notice into a charge-center commit for the car currently in
            // the park. When the commit succeeds it records the cloud order on the local order and
            // returns the deadline by which the car must leave.
            var response = new ResponseEntity<DataOnlinePaid>() { success = true };
            try
            {
                var request = tordenia.os.Util.ObjectFactory.JsonDeserialize<RequestEntity<DataOnlinePaidRequest>>(requestJson);

                var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                // recordId is a string in the request and is parsed as Int32 here. A non-numeric
                // value throws into the outer catch, which leaves messageId unset.
                var parkIn = carService.GetCarIn(Convert.ToInt32(request.data.recordId));
                // Each early return fills messageId so the cloud can still match the failed reply
                // to its request.
                if (parkIn == null)
                {
                    response.messageId = request.messageId;
                    response.success = false;
                    response.errorInfo = "场内没有对应的车辆信息";
                    return response;
                }

                var orderService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Order.OrderService>();
                // Finds the car's current unpaid order, using the plate, the entry id parsed as
                // long and the park id. The leading 10 is passed as a fixed value.
                var parkOrder = orderService.GetCurrDispaidOrder(10, parkIn.LicensePlate, long.Parse(parkIn.CardInID), request.data.parkId);

                if (parkOrder == null)
                {
                    response.messageId = request.messageId;
                    response.success = false;
                    response.errorInfo = "没有对应订单信息";
                    return response;
                }

                // Amounts in the request are in cents and become decimal yuan: totalCharge 1235
                // gives 12.35M. When realCharge is 0, null is passed for one of the two
                // order-number arguments; the later order-number argument is always
                // parkOrder.OrderNo.
                var jsonPacket = CaCenterUtil.CommitParkChargeInfo(
                                                                        CaCenterUtil.ServerAddress,
                                                                        CaCenterUtil.PrivateKey,
                                                                        1, parkIn.LicensePlate,
                                                                        parkOrder.OutDate,
                                                                        parkIn.CardNo,
                                                                        parkIn.LicensePlate,
                                                                        parkOrder.ChargeStartTime,
                                                                        request.data.totalCharge / 100.0M,
                                                                        request.data.realCharge / 100.0M,
                                                                        10,
                                                                        request.data.realCharge==0 ? null : parkOrder.OrderNo,
                                                                        0,
                                                                        parkOrder.OrderNo,
                                                                        DateTime.Parse(request.data.payTime),
                                                                        0,
                                                                        0);
                // Only a successful commit updates the local order. A rejected commit leaves the
                // order untouched and returns the charge center's message.
                if (jsonPacket.Status)
                {
                    // Stores the cloud orderId, the parsed payTime and payType on the local order.
                    // If payTime is not a valid date, DateTime.Parse throws into the outer catch
                    // before this point is reached.
                    orderService.UpdateCloudOrderInfo(long.Parse(parkIn.CardInID), parkOrder.OrderNo, request.data.orderId, DateTime.Parse(request.data.payTime), request.data.payType);

                    var data = (Newtonsoft.Json.Linq.JObject)(Newtonsoft.Json.JsonConvert.DeserializeObject(jsonPacket.Data.ToString()));
                    int freeMinutes;
                    // FreeLeaveMinutes falls back to 5 when the field is missing or is not an
                    // integer.
                    if (!int.TryParse(Convert.ToString(data["FreeLeaveMinutes"]), out freeMinutes))
                    {
                        freeMinutes = 5;
                    }
                    response.messageId = request.messageId;
                    response.success = true;
                    response.data = new DataOnlinePaid()
                    {
                        parkId = request.data.parkId,
                        plateId = parkIn.LicensePlate,
                        recordId = request.data.recordId,
                        orderId = request.data.orderId,
                        outDeadline = parkOrder.OutDate.AddMinutes(freeMinutes).ToString("yyyy-MM-dd HH:mm:ss")
                    };
                }
                else
                {
                    response.messageId = request.messageId;
                    response.success = false;
                    response.errorInfo = jsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                response.success = false;
                response.errorInfo = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// 查询车辆缴费历史
        /// </summary>
        protected ResponseEntity<List<DataChargeHistory>> GetChargeHistory(string requestJson)
        {
            // Works in two phases. A parse failure returns at once with only errorInfo set. A
            // query failure still carries the request's messageId because by then the request has
            // parsed.
            var response = new ResponseEntity<List<DataChargeHistory>>() { success = true };
            RequestEntity<DataChargeHistoryRequest> request = null;
            long recordId;
            try
            {
                request = tordenia.os.Util.ObjectFactory.JsonDeserialize<RequestEntity<DataChargeHistoryRequest>>(requestJson);
                // recordId must convert to Int64. That one id drives both history queries below.
                recordId = Convert.ToInt64(request.data.recordId);
                response.messageId = request.messageId;
            }
            catch (Exception ex)
            {
                response.success = false;
                response.errorInfo = ex.Message;
                return response;
            }

            try
            {
                var dealService = tordenia.os.Util.ObjectFactory.GetService<DealService>();
                var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();

                // Charge-center payments come first in the result, then in/out charge records,
                // each stamped with the request's parkId. When both lists are empty, the reply is
                // success with an empty list.
                var inCharges = dealService.GetInChargeCenterDataListByView(recordId);
                var outCharges = carService.GetParkInOutChargeRecordByView(recordId);
                response.data = new List<DataChargeHistory>();
                foreach (var inCharge in inCharges)
                {
                    var dataModel = new DataChargeHistory();
                    // ConvertFrom is resolved by overload on each record type. Both sources
                    // therefore map into the same DataChargeHistory shape.
                    dataModel.ConvertFrom(inCharge);
                    dataModel.parkId = request.data.parkId;
                    response.data.Add(dataModel);
                }
                foreach (var outCharge in outCharges)
                {
                    var dataModel = new DataChargeHistory();
                    dataModel.ConvertFrom(outCharge);
                    dataModel.parkId = request.data.parkId;
                    response.data.Add(dataModel);
                }

                response.success = true;
                response.messageId = request.messageId;
            }
            catch (Exception ex)
            {
                response.success = false;
                response.errorInfo = ex.Message;
                response.messageId = request.messageId;
            }

            return response;
        }


        /// <summary>
        /// MQ图片请求处理过程
        /// </summary>
        protected void MQImageRequestProcess(string requestJson)
        {
            // Answers an image request by type: "1" is the entry image, "2" the exit image, "3"
            // the parking-space image; "4" and any other value get an error reply. Every switch
            // branch sends its own reply. An exception thrown before or during a branch is only
            // logged, and the requester gets no reply.
            var response = new ResponseEntity<DataInOutImage>() { success = true };
            RequestEntity<DataInOutImageRequest> request = null;
            long recordId;
            try
            {
                request = tordenia.os.Util.ObjectFactory.JsonDeserialize<RequestEntity<DataInOutImageRequest>>(requestJson);
                recordId = Convert.ToInt64(request.data.recordId);
                response.messageId = request.messageId;

                var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                switch (request.data.type)
                {
                    case "1":   //进场图片
                    case "2":   //出场图片
                        {
                            // Types "1" and "2" share one case so that they share the reply code
                            // after the if/else. Here the type picks between the entry and exit
                            // record lookups.
                            if (request.data.type == "1")
                            {
                                var inModel = carService.GetParkInDataModelByView(recordId);
                                if (inModel == null)
                                {
                                    response.success = false;
                                    response.errorInfo = "没有相关的停车信息";
                                }
                                else
                                {
                                    // The image file must exist on disk before ConvertFrom builds
                                    // the reply. A record with a missing file is answered as an
                                    // error rather than failing while reading the file.
                                    if (System.IO.File.Exists(inModel.inImageName))
                                    {
                                        response.data = new DataInOutImage();
                                        response.data.ConvertFrom(inModel);
                                        response.data.parkId = request.data.parkId;
                                    }
                                    else
                                    {
                                        response.success = false;
                                        response.errorInfo = "不存在车辆进场图片";
                                    }
                                }
                            }
                            else
                            {
                                var outModel = carService.GetParkOutDataModelByView(recordId);
                                if (outModel == null)
                                {
                                    response.success = false;
                                    response.errorInfo = "没有相关的停车信息";
                                }
                                else
                                {
                                    if (System.IO.File.Exists(outModel.outImageName))
                                    {
                                        response.data = new DataInOutImage();
                                        response.data.ConvertFrom(outModel);
                                        response.data.parkId = request.data.parkId;
                                    }
                                    else
                                    {
                                        response.success = false;
                                        response.errorInfo = "不存在车辆出场图片";
                                    }
                                }
                            }
                            // The reply is sent whatever the outcome above, either a found image
                            // or success false with errorInfo.
                            var responseJson = tordenia.os.Util.ObjectFactory.JsonSerialize(response);
                            var resultCode = _amqCommunicate.Response(RESPONSE_IMAGE_UPLOAD, responseJson, MsgDeliveryMode.NonPersistent);
                            if (resultCode == 0)
                            {
                                // The null guard on request.data covers only this log line; if
                                // data had been null, request.data.recordId above would already
                                // have thrown.
                                tordenia.os.Util.Logger.GetRoot().Info(string.Format("已响应MQ请求车辆进出场图片查询.recordId={0}", request.data != null ? request.data.recordId : ""));
                                this.LogListView.Info(LogType.FromGeneral, string.Format("已响应MQ请求车辆进出场图片查询.recordId={0}", request.data != null ? request.data.recordId : ""));
                            }
                            else
                            {
                                tordenia.os.Util.Logger.GetRoot().Error(string.Format("MQ请求车辆进出场图片查询失败.{0}.请求数据--{1}", "发送到MQ错误", requestJson));
                                this.LogListView.Error(LogType.FromGeneral, string.Format("MQ请求车辆进出场图片查询失败.{0}.请求数据--{1}", "发送到MQ错误", requestJson));
                            }
                        }
                        break;
                    case "3":   //车位图片
                        {
                            // The space image is found through the entry record. Its plate and
                            // entry time are used to look up the parking-lot status.
                            var inModel = carService.GetParkInDataModelByView(recordId);
                            if (inModel == null)
                            {
                                response.success = false;
                                response.errorInfo = "没有相关的停车信息";
                            }
                            else
                            {
                                ParkLotStatusService service = tordenia.os.Util.ObjectFactory.GetService<ParkLotStatusService>();
                                var parkslotstatus = service.GetParkLogStatusModel(inModel.LicensePlate, inModel.InDateTime.Value);
                                // Only the first returned status row is used, and only if its
                                // image file exists. An empty list or a missing file gives the "no
                                // space image" error.
                                if (parkslotstatus.Count > 0 && System.IO.File.Exists(parkslotstatus[0].ImgDataPath))
                                {
                                    var model = parkslotstatus[0];
                                    response.data = new DataInOutImage();
                                    response.data.parkId = request.data.parkId;
                                    response.data.plateId = model.LicensePlate;
                                    response.data.type = "3";
                                    response.data.recordId = request.data.recordId;
                                    // time is the status row's InDate, and deviceId is its
                                    // ParkLotNo.
                                    response.data.time = model.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                                    response.data.deviceId = model.ParkLotNo;
                                    response.data.imageName = string.IsNullOrEmpty(model.ImgDataPath) ? "" : Path.GetFileName(model.ImgDataPath);
                                    // The image is converted with a 640x640 target size and
                                    // high-quality bicubic interpolation, and the bytes go out as
                                    // Base64. imageName keeps only the file name, not the local
                                    // path.
                                    response.data.imageData = Convert.ToBase64String(ImageConvertUtil.ConvertImage(model.ImgDataPath, new Size(640, 640), InterpolationMode.HighQualityBicubic, null));
                                }
                                else
                                {
                                    response.success = false;
                                    response.errorInfo = "不存在车辆车位图片";
                                }
                            }
                            var responseJson = tordenia.os.Util.ObjectFactory.JsonSerialize(response);
                            var resultCode = _amqCommunicate.Response(RESPONSE_IMAGE_UPLOAD, responseJson, MsgDeliveryMode.NonPersistent);
                            if (resultCode == 0)
                            {
                                tordenia.os.Util.Logger.GetRoot().Info(string.Format("已响应MQ请求车辆的车位图片查询.recordId={0}", request.data != null ? request.data.recordId : ""));
                                this.LogListView.Info(LogType.FromGeneral, string.Format("已响应MQ请求车辆的车位图片查询.recordId={0}", request.data != null ? request.data.recordId : ""));
                            }
                            else
                            {
                                tordenia.os.Util.Logger.GetRoot().Error(string.Format("MQ请求车辆的车位图片查询失败.{0}.请求数据--{1}", "发送到MQ错误", requestJson));
                                this.LogListView.Error(LogType.FromGeneral, string.Format("MQ请求车辆的车位图片查询失败.{0}.请求数据--{1}", "发送到MQ错误", requestJson));
                            }
                        }
                        break;
                    case "4":
                        {
                            // Type "4" is answered with the same error as unknown types. Its
                            // success reply is logged only to the file log, not to LogListView.
                            response.success = false;
                            response.errorInfo = "异常请求";
                            var responseJson = tordenia.os.Util.ObjectFactory.JsonSerialize(response);
                            var resultCode = _amqCommunicate.Response(RESPONSE_IMAGE_UPLOAD, responseJson, MsgDeliveryMode.NonPersistent);
                            if (resultCode == 0)
                            {
                                tordenia.os.Util.Logger.GetRoot().Info(string.Format("已响应MQ请求车辆的车位异常报文.{0}", responseJson));
                            }
                            else
                            {
                                tordenia.os.Util.Logger.GetRoot().Error(string.Format("响应MQ请求车辆的车位异常报文失败.{0}.请求数据--{1}", "发送到MQ错误", requestJson));
                                this.LogListView.Error(LogType.FromGeneral, string.Format("响应MQ请求车辆的车位异常报文失败.{0}.请求数据--{1}", "发送到MQ错误", requestJson));

                            }
                        }
                        break;
                    default:
                        {
                            response.success = false;
                            response.errorInfo = "异常请求";
                            var errorResponseJson = tordenia.os.Util.ObjectFactory.JsonSerialize(response);
                            var resultCode = _amqCommunicate.Response(RESPONSE_IMAGE_UPLOAD, errorResponseJson, MsgDeliveryMode.NonPersistent);
                            if (resultCode == 0)
                            {
                                tordenia.os.Util.Logger.GetRoot().Info(string.Format("已响应MQ请求车辆的异常报文.{0}", errorResponseJson));
                            }
                            else
                            {
                                tordenia.os.Util.Logger.GetRoot().Error(string.Format("响应MQ请求车辆的异常报文失败.{0}.请求数据--{1}", "发送到MQ错误", requestJson));
                                this.LogListView.Error(LogType.FromGeneral, string.Format("响应MQ请求车辆的异常报文失败.{0}.请求数据--{1}", "发送到MQ错误", requestJson));

                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                tordenia.os.Util.Logger.GetRoot().Error(string.Format("处理MQ请求车辆图片查询失败.{0}.请求数据--{1}", ex.Message, requestJson));
                this.LogListView.Error(LogType.FromGeneral, string.Format("MQ请求车辆图片查询失败.{0}.请求数据--{1}", ex.Message, requestJson));
            }
            return;
        }
        #endregion

        #region 终端定时处理的相关方法
        /// <summary>
        /// 检查服务健康状态
        /// </summary>
        protected void CheckHealthyProcess()
        {
            // Sleeps first, so the first health check comes one interval after start.
            // CheckHealthyInterval is in seconds: 30 gives 30000 ms.
            while (this._runningCheckHealthy)
            {
                System.Threading.Thread.Sleep(tordenia.os.Custom.VELRELIO.VELRELIOConfig.CheckHealthyInterval * 1000);
                try
                {
                    // Checked again after the sleep because Close may have cleared the flag during
                    // the wait. Returning here avoids a cloud call after shutdown began.
                    if (!this._runningCheckHealthy)
                        return;
                    var checkHealthRequest = new RequestEntity<object>();
                    // data is typed as object on RequestEntity<object>, so parkId is set through
                    // dynamic.
                    checkHealthRequest.data = new DataCheckHealthyRequest();
                    ((dynamic)checkHealthRequest.data).parkId = tordenia.os.Custom.VELRELIO.VELRELIOConfig.ParkId;
                    var healthyResponse = _cloudDataService.CheckHealthy(checkHealthRequest);
                    if (healthyResponse.success)
                    {
                        try
                        {
                            DateTime cloudTime;
                            // A failed parse leaves cloudTime at DateTime.MinValue, so the
                            // difference becomes very large and always goes over the allowed
                            // value. That produces the clock warning rather than an error.
                            DateTime.TryParse(healthyResponse.data.serverTime, out cloudTime);
                            // Math.Abs treats a local clock that is ahead and one that is behind
                            // alike. For example, local 12:00:01.500 against cloud 12:00:00.000
                            // gives 1500.
                            var deltaTime = (long)Math.Abs((DateTime.Now - cloudTime).TotalMilliseconds);
                            tordenia.os.Util.Logger.GetRoot().Debug(string.Format("HTTP服务健康检查.场端服务器与云端服务器时钟相差:{0}毫秒,云服务器时间:{1}", deltaTime, healthyResponse.data.serverTime));
                            this.LogListView.Info(LogType.Device, string.Format("HTTP服务健康检查.场端服务器与云端服务器时钟相差:{0}毫秒,云服务器时间:{1}", deltaTime, healthyResponse.data.serverTime));
                            // AllownDifferentTime is compared directly with the millisecond
                            // difference.
                            if (deltaTime > tordenia.os.Custom.VELRELIO.VELRELIOConfig.AllownDifferentTime)
                            {
                                tordenia.os.Util.Logger.GetRoot().Warn(string.Format("HTTP服务健康检查.场端服务器与云端服务器时钟相差超过:{0}", tordenia.os.Custom.VELRELIO.VELRELIOConfig.AllownDifferentTime));
                                this.LogListView.Warn(LogType.Device, string.Format("HTTP服务健康检查.场端服务器与云端服务器时钟相差超过:{0}", tordenia.os.Custom.VELRELIO.VELRELIOConfig.AllownDifferentTime));
                            }
                        }
                        catch (Exception ex)
                        {
                            tordenia.os.Util.Logger.GetRoot().Error(string.Format("HTTP服务健康检查.错误:{0}", ex.Message), ex);
                            this.LogListView.Error(LogType.Device, string.Format("服务健康检查.错误:{0}", ex.Message));
                        }
                    }
                    else
                    {
                        tordenia.os.Util.Logger.GetRoot().Error(string.Format("HTTP服务健康检查.错误:{0}", healthyResponse.errorInfo));
                        this.LogListView.Error(LogType.Device, string.Format("HTTP服务健康检查.错误:{0}", healthyResponse.errorInfo));
                    }
                }
                catch (Exception ex)
                {
                    tordenia.os.Util.Logger.GetRoot().Error(string.Format("HTTP服务健康检查.错误:{0}", ex.Message), ex);
                    this.LogListView.Error(LogType.Device, string.Format("HTTP服务健康检查.错误:{0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// 定时上传进场记录
        /// </summary>
        protected void UploadParkingEnterProcess()
        {
            // Each cycle sleeps, fetches one batch of entry records, uploads them one by one, and
            // marks each as uploaded only after the cloud reports success. A failed fetch leaves
            // carInModels null and the cycle is skipped.
            while (this._runningUploadParkingEnter)
            {
                System.Threading.Thread.Sleep(tordenia.os.Custom.VELRELIO.VELRELIOConfig.UploadParkingEnterDataInterval * 1000);
                List<CarInModel> carInModels = null;
                try
                {
                    var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                    // The query is logged as fetching not-yet-uploaded entry records. The view is
                    // called with the argument 2000.
                    carInModels = carService.GetParkInDataByView(2000);
                }
                catch (Exception ex)
                {
                    tordenia.os.Util.Logger.GetRoot().Warn(string.Format("获取未上传的车辆进场记录列表时出现错误。{0}", ex.Message), ex);
                    this.LogListView.Warn(LogType.FromPaySystem, string.Format("获取未上传的车辆进场记录列表时出现错误。{0}", ex.Message));
                }

                if (carInModels != null && carInModels.Count > 0)
                {
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("正在上传车辆进场记录({0})......", carInModels.Count));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("正在上传车辆进场记录({0})......", carInModels.Count));
                    int sucessedCount = 0;
                    foreach (var inModel in carInModels)
                    {
                        try
                        {
                            // Checked per record so Close can stop a large batch partway. Records
                            // after the break are counted as failed in the summary.
                            if (!this._runningUploadParkingEnter)
                            {
                                break;
                            }

                            // UploadDataToCloud also uploads the entry image. An image failure is
                            // recorded for later reupload but does not make this response fail.
                            var uploadResponse = UploadDataToCloud<CarInModel>(inModel);

                            if (uploadResponse.success)
                            {
                                try
                                {
                                    var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                                    // Marks the record with CarInOutUploadStatus.UploadSN using
                                    // the entry id parsed as long. A result of 0 rows means
                                    // nothing was marked, so the record stays unmarked although
                                    // the cloud accepted it.
                                    int uploadUpdateCount = carService.UpdateUploadInDataRecord(long.Parse(inModel.CardInID), CarInOutUploadStatus.UploadSN);
                                    if (uploadUpdateCount == 0)
                                    {
                                        tordenia.os.Util.Logger.GetRoot().Debug(string.Format("更新{0}的车辆进场记录状态失败.", inModel.LicensePlate));
                                        this.LogListView.Info(LogType.FromPaySystem, string.Format("更新{0}的车辆进场记录状态失败.", inModel.LicensePlate));
                                    }
                                    else
                                    {
                                        sucessedCount++;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    tordenia.os.Util.Logger.GetRoot().Error(string.Format("更新{0}的车辆进场记录状态.{1}", inModel.LicensePlate, ex.Message), ex);
                                    this.LogListView.Error(LogType.FromPaySystem, string.Format("更新{0}的车辆进场记录状态.{1}", inModel.LicensePlate, ex.Message));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            tordenia.os.Util.Logger.GetRoot().Error(string.Format("上传{0}的车辆进场记录失败。{1}", inModel.LicensePlate, ex.Message), ex);
                            this.LogListView.Error(LogType.FromPaySystem, string.Format("上传{0}的车辆进场记录失败。{1}", inModel.LicensePlate, ex.Message));
                        }
                    }
                    // Failed is the batch size minus successes. It includes upload errors, records
                    // not marked and records skipped after a stop: 10 records with 7 marked and a
                    // break gives failed=3.
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("上传车辆进场记录完成(成功={0}，失败={1})。", sucessedCount, carInModels.Count - sucessedCount));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("上传车辆进场记录完成(成功={0}，失败={1})。", sucessedCount, carInModels.Count - sucessedCount));
                }
            }
        }

        /// <summary>
        /// 定时补传出场记录
        /// </summary>
        protected void UploadParkingLeaveProcess()
        {
            // Same cycle as the entry uploader, but for exit records and with the
            // UploadParkingLeaveDataInterval seconds between passes.
            while (this._runningUploadParkingLeave)
            {
                System.Threading.Thread.Sleep(tordenia.os.Custom.VELRELIO.VELRELIOConfig.UploadParkingLeaveDataInterval * 1000);
                List<CarOutModel> carOutModels = null;
                try
                {
                    var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                    carOutModels = carService.GetParkOutDataByView(2000);
                }
                catch (Exception ex)
                {
                    tordenia.os.Util.Logger.GetRoot().Warn(string.Format("获取未上传的车辆出场记录列表时出现错误。{0}", ex.Message), ex);
                    this.LogListView.Warn(LogType.FromPaySystem, string.Format("获取未上传的车辆出场记录列表时出现错误。{0}", ex.Message));
                }

                if (carOutModels != null && carOutModels.Count > 0)
                {
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("正在上传车辆出场记录({0})......", carOutModels.Count));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("正在上传车辆出场记录({0})......", carOutModels.Count));
                    int sucessedCount = 0;
                    foreach (var outModel in carOutModels)
                    {
                        try
                        {
                            if (!this._runningUploadParkingLeave)
                            {
                                break;
                            }

                            var uploadResponse = UploadDataToCloud<CarOutModel>(outModel);

                            if (uploadResponse.success)
                            {
                                try
                                {
                                    var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                                    // Exit records are marked through their CardInOutID converted
                                    // to Int32. A value outside the Int32 range throws into the
                                    // catch below, and the record stays unmarked.
                                    int uploadUpdateCount = carService.UpdateCarOutDataUploadStatus(Convert.ToInt32(outModel.CardInOutID), CarInOutUploadStatus.UploadSN);
                                    if (uploadUpdateCount == 0)
                                    {
                                        tordenia.os.Util.Logger.GetRoot().Debug(string.Format("更新{0}的车辆出场记录状态失败", outModel.LicensePlate));
                                        this.LogListView.Info(LogType.FromPaySystem, string.Format("更新{0}的车辆出场记录状态失败.", outModel.LicensePlate));
                                    }
                                    else
                                    {
                                        sucessedCount++;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    tordenia.os.Util.Logger.GetRoot().Error(string.Format("更新{0}的车辆出场记录状态.{1}", outModel.LicensePlate, ex.Message), ex);
                                    this.LogListView.Error(LogType.FromPaySystem, string.Format("更新{0}的车辆出场记录状态.{1}", outModel.LicensePlate, ex.Message));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            tordenia.os.Util.Logger.GetRoot().Error(string.Format("上传{0}的车辆出场记录失败。{1}", outModel.LicensePlate, ex.Message), ex);
                            this.LogListView.Error(LogType.FromPaySystem, string.Format("上传{0}的车辆出场记录失败。{1}", outModel.LicensePlate, ex.Message));

                        }
                    }
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("上传车辆出场记录完成(成功={0}，失败={1})。", sucessedCount, carOutModels.Count - sucessedCount));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("上传车辆出场记录完成(成功={0}，失败={1})。", sucessedCount, carOutModels.Count - sucessedCount));

                }
            }
        }

        /// <summary>
        /// 定时上传中央缴费记录
        /// </summary>
        protected void UploadChargeCenterRecordProcess()
        {
            // Uploads charge-center payment records. Success is judged by the bool from
            // UpdateUploadInOutChargeCenterRecordExt, keyed on AutoId, rather than by a row count.
            while (this._runningUploadChargeCenterRecord)
            {
                System.Threading.Thread.Sleep(tordenia.os.Custom.VELRELIO.VELRELIOConfig.UploadChargeRecordInterval * 1000);
                List<InOutChargeCenterModel> inChargeModels = null;
                try
                {
                    var dealService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Deal.DealService>();
                    inChargeModels = dealService.GetUploadInChargeCenterDataListByView(2000);
                }
                catch (Exception ex)
                {
                    tordenia.os.Util.Logger.GetRoot().Warn(string.Format("获取未上传的中央缴费记录列表时出现错误。{0}", ex.Message), ex);
                    this.LogListView.Warn(LogType.FromPaySystem, string.Format("获取未上传的中央缴费记录列表时出现错误。{0}", ex.Message));
                }

                if (inChargeModels != null && inChargeModels.Count > 0)
                {
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("正在上传车辆中央缴费记录({0})......", inChargeModels.Count));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("正在上传中央缴费记录({0})......", inChargeModels.Count));
                    int sucessedCount = 0;
                    foreach (var inChargeModel in inChargeModels)
                    {
                        try
                        {
                            if (!this._runningUploadChargeCenterRecord)
                            {
                                break;
                            }

                            // Charge models are sent through UploadChargeRecord as a list holding
                            // one record each.
                            var uploadResponse = UploadDataToCloud<InOutChargeCenterModel>(inChargeModel);

                            if (uploadResponse.success)
                            {
                                try
                                {
                                    var dealService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Deal.DealService>();
                                    var updateResult = dealService.UpdateUploadInOutChargeCenterRecordExt(inChargeModel.AutoId);
                                    if (!updateResult)
                                    {
                                        tordenia.os.Util.Logger.GetRoot().Debug(string.Format("更新{0}的中央缴费记录状态失败.", inChargeModel.LicensePlate));
                                        this.LogListView.Info(LogType.FromPaySystem, string.Format("更新{0}的中央缴费记录状态失败.", inChargeModel.LicensePlate));
                                    }
                                    else
                                    {
                                        sucessedCount++;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    tordenia.os.Util.Logger.GetRoot().Error(string.Format("更新{0}的中央缴费记录状态.{1}", inChargeModel.LicensePlate, ex.Message), ex);
                                    this.LogListView.Error(LogType.FromPaySystem, string.Format("更新{0}的中央缴费记录状态.{1}", inChargeModel.LicensePlate, ex.Message));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            tordenia.os.Util.Logger.GetRoot().Error(string.Format("上传{0}的车辆中央缴费记录失败。{1}", inChargeModel.LicensePlate, ex.Message), ex);
                            this.LogListView.Error(LogType.FromPaySystem, string.Format("上传{0}的车辆中央缴费记录失败。{1}", inChargeModel.LicensePlate, ex.Message));
                        }
                    }
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("上传车辆中央缴费记录完成(成功={0}，失败={1})。", sucessedCount, inChargeModels.Count - sucessedCount));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("上传车辆中央缴费记录完成(成功={0}，失败={1})。", sucessedCount, inChargeModels.Count - sucessedCount));
                }
            }
        }

        /// <summary>
        /// 定时上传进出场收费记录
        /// </summary>
        protected void UploadInOutChargeRecordProcess()
        {
            // Uploads in/out payment records that did not go through the charge center. It shares
            // UploadChargeRecordInterval with the charge-center uploader.
            while (this._runningUploadInOutChargeRecord)
            {
                System.Threading.Thread.Sleep(tordenia.os.Custom.VELRELIO.VELRELIOConfig.UploadChargeRecordInterval * 1000);
                List<CarOutDetailModel> chargeModels=null;
                try
                {
                    var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                    chargeModels = carService.GetParkInOutDetailListByView(2000);
                }
                catch (Exception ex)
                {
                    tordenia.os.Util.Logger.GetRoot().Warn(string.Format("获取未上传的非中央缴费的缴费记录出现错误。{0}", ex.Message), ex);
                    this.LogListView.Warn(LogType.FromPaySystem, string.Format("获取未上传的非中央缴费的缴费记录出现错误。{0}", ex.Message));
                }

                if (chargeModels != null && chargeModels.Count > 0)
                {
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("正在上传车辆进出场的非中央缴费记录({0})......", chargeModels.Count));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("正在上传进出场非中央缴费记录({0})......", chargeModels.Count));
                    int sucessedCount = 0;
                    foreach (var chargeModel in chargeModels)
                    {
                        try
                        {
                            if (!this._runningUploadInOutChargeRecord)
                            {
                                break;
                            }

                            var uploadResponse = UploadDataToCloud<CarOutDetailModel>(chargeModel);

                            if (uploadResponse.success)
                            {
                                try
                                {
                                    var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                                    // The bool result becomes 1 or 0 so the same zero check as the
                                    // other loops can be used. InDateTime.Value throws if the
                                    // record has no entry time, and that exception is caught just
                                    // below.
                                    int uploadUpdateCount = carService.UpdateCarInOutDetailUploadStatus(chargeModel.CardInOutID, chargeModel.InDateTime.Value, CarInOutUploadStatus.UploadSN) ? 1 : 0;
                                    if (uploadUpdateCount == 0)
                                    {
                                        tordenia.os.Util.Logger.GetRoot().Debug(string.Format("更新{0}的进出场非中央缴费记录状态失败.", chargeModel.LicensePlate));
                                        this.LogListView.Info(LogType.FromPaySystem, string.Format("更新{0}的进出场非中央缴费记录状态失败.", chargeModel.LicensePlate));
                                    }
                                    else
                                    {
                                        sucessedCount++;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    tordenia.os.Util.Logger.GetRoot().Error(string.Format("更新{0}的进出场非中央缴费记录状态.{1}", chargeModel.LicensePlate, ex.Message));
                                    this.LogListView.Error(LogType.FromPaySystem, string.Format("更新{0}的进出场非中央缴费记录状态.{1}", chargeModel.LicensePlate, ex.Message));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            tordenia.os.Util.Logger.GetRoot().Error(string.Format("上传{0}的车辆进出场非中央缴费记录失败。{1}", chargeModel.LicensePlate, ex.Message));
                            this.LogListView.Error(LogType.FromPaySystem, string.Format("上传{0}的车辆进出场非中央缴费记录失败。{1}", chargeModel.LicensePlate, ex.Message));
                        }
                    }
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("上传车辆进出场非中央缴费记录完成(成功={0}，失败={1})。", sucessedCount, chargeModels.Count - sucessedCount));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("上传车辆进出场非中央缴费记录完成(成功={0}，失败={1})。", sucessedCount, chargeModels.Count - sucessedCount));
                }
            }
        }

        /// <summary>
        /// 定时补传进场图片过程
        /// </summary>
        protected void ReuploadInImageProcess()
        {
            // Retries entry images that failed earlier. It paces itself with
            // UploadParkingEnterDataInterval and passes a cutoff five days before now to the image
            // query.
            while (this._runningReuploadInImage)
            {
                System.Threading.Thread.Sleep(tordenia.os.Custom.VELRELIO.VELRELIOConfig.UploadParkingEnterDataInterval * 1000);
                List<CarInModel> inModels = null;
                try
                {
                    var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                    inModels = carService.GetParkInImageDataByView(DateTime.Now.AddDays(-5));
                }
                catch (Exception ex)
                {
                    tordenia.os.Util.Logger.GetRoot().Warn(string.Format("获取待补传的进场图片信息时出现错误。{0}", ex.Message), ex);
                    this.LogListView.Warn(LogType.FromPaySystem, string.Format("获取待补传的进场图片信息时出现错误。{0}", ex.Message));
                }

                if (inModels != null && inModels.Count > 0)
                {
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("正在补传车辆进场图片记录({0})......", inModels.Count));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("正在补传车辆进场图片记录({0})......", inModels.Count));
                    int sucessedCount = 0;
                    foreach (var inModel in inModels)
                    {
                        try
                        {
                            // This loop checks _runningUploadParkingLeave, not
                            // _runningReuploadInImage, for its per-record break.
                            if (!this._runningUploadParkingLeave)
                            {
                                break;
                            }
                            var inRequest = new RequestEntity<object>();
                            inRequest.data = new DataInOutImage();
                            (inRequest.data as DataInOutImage).ConvertFrom(inModel);
                            (inRequest.data as DataInOutImage).parkId = tordenia.os.Custom.VELRELIO.VELRELIOConfig.ParkId;
                            // Only the image is sent; the entry record itself was uploaded when
                            // UploadDataToCloud first ran.
                            var uploadResponse = _cloudDataService.UploadInOutIamgeData(inRequest);
                            if (uploadResponse.success)
                            {
                                try
                                {
                                    var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                                    // After the image upload succeeds, the matching abnormal-sync
                                    // record of type InImage is deleted by CardInOutID. A non-zero
                                    // return is logged as a failure and zero is counted as
                                    // success.
                                    int uploadUpdateCount = carService.DeleteDataSyncAbnormalRecord(DataSyncType.InImage, inModel.CardInOutID);
                                    if (uploadUpdateCount != 0)
                                    {
                                        tordenia.os.Util.Logger.GetRoot().Debug(string.Format("补传{0}的车辆进场图片记录失败.", inModel.LicensePlate));
                                        this.LogListView.Info(LogType.FromPaySystem, string.Format("补传{0}的车辆进场图片记录失败.", inModel.LicensePlate));
                                    }
                                    else
                                    {
                                        sucessedCount++;
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            tordenia.os.Util.Logger.GetRoot().Error(string.Format("补传{0}的车辆进场图片记录失败。{1}", inModel.LicensePlate, ex.Message));
                            this.LogListView.Error(LogType.FromPaySystem, string.Format("补传{0}的车辆进场图片记录失败。{1}", inModel.LicensePlate, ex.Message));
                        }
                    }
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("补传车辆进场图片记录完成(成功={0}，失败={1})。", sucessedCount, inModels.Count - sucessedCount));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("补传车辆进场图片记录完成(成功={0}，失败={1})。", sucessedCount, inModels.Count - sucessedCount));
                }
            }
        }


        /// <summary>
        /// 定时补传出场图片过程
        /// </summary>
        protected void ReuploadOutImageProcess()
        {
            // Retries exit images with the same five-day cutoff and uses
            // UploadParkingEnterDataInterval for its pause. Like the entry loop, it breaks on
            // _runningUploadParkingLeave.
            while (this._runningReuploadOutImage)
            {
                System.Threading.Thread.Sleep(tordenia.os.Custom.VELRELIO.VELRELIOConfig.UploadParkingEnterDataInterval * 1000);
                List<CarOutModel> outModels = null;
                try
                {
                    var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                    outModels = carService.GetParkOutImageDataByView(DateTime.Now.AddDays(-5));
                }
                catch (Exception ex)
                {
                    tordenia.os.Util.Logger.GetRoot().Warn(string.Format("获取待补传的出场图片信息时出现错误。{0}", ex.Message), ex);
                    this.LogListView.Warn(LogType.FromPaySystem, string.Format("获取待补传的出场图片信息时出现错误。{0}", ex.Message));
                }

                if (outModels != null && outModels.Count > 0)
                {
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("正在补传车辆出场图片记录({0})......", outModels.Count));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("正在补传车辆出场图片记录({0})......", outModels.Count));
                    int sucessedCount = 0;
                    foreach (var outModel in outModels)
                    {
                        try
                        {
                            if (!this._runningUploadParkingLeave)
                            {
                                break;
                            }
                            var outRequest = new RequestEntity<object>();
                            outRequest.data = new DataInOutImage();
                            (outRequest.data as DataInOutImage).ConvertFrom(outModel);
                            (outRequest.data as DataInOutImage).parkId = tordenia.os.Custom.VELRELIO.VELRELIOConfig.ParkId;
                            var uploadResponse = _cloudDataService.UploadInOutIamgeData(outRequest);
                            if (uploadResponse.success)
                            {
                                try
                                {
                                    var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                                    // The OutImage abnormal record is deleted using CardInOutID
                                    // converted to Int32. Only a return of 0 counts as success,
                                    // and other results or exceptions pass without any log line.
                                    int uploadUpdateCount = carService.DeleteDataSyncAbnormalRecord(DataSyncType.OutImage, Convert.ToInt32(outModel.CardInOutID));
                                    if (uploadUpdateCount == 0)
                                    {
                                        sucessedCount++;
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            tordenia.os.Util.Logger.GetRoot().Error(string.Format("补传{0}的车辆出场图片记录失败。{1}", outModel.LicensePlate, ex.Message));
                            this.LogListView.Error(LogType.FromPaySystem, string.Format("补传{0}的车辆出场图片记录失败。{1}", outModel.LicensePlate, ex.Message));
                        }
                    }
                    tordenia.os.Util.Logger.GetRoot().Debug(string.Format("补传车辆出场图片记录完成(成功={0}，失败={1})。", sucessedCount, outModels.Count - sucessedCount));
                    this.LogListView.Info(LogType.FromPaySystem, string.Format("补传车辆出场图片记录完成(成功={0}，失败={1})。", sucessedCount, outModels.Count - sucessedCount));
                }
            }
        }


        /// <summary>
        /// 将终端的进出场数据转换为云端数据模型并上传上去
        /// </summary>
        private ResponseEntity<object> UploadDataToCloud<TModel>(TModel model) where TModel : tordenia.os.Park.IDataModel
        {
            // Starts as a failure, so an unsupported type or an exception returns success false
            // with errorInfo set. The worker loops then leave the record unmarked.
            var response = new ResponseEntity<object>() { success = false };
            try
            {
                var uploadHeader = new RequestEntity<object>();
                // The upload path is picked by runtime type: entry records, exit records, and the
                // two charge types share one charge branch. Any other IDataModel ends in the error
                // branch.
                if (model is CarInModel)
                {
                    // ConvertFrom is called through dynamic so its overload is chosen from the
                    // model's runtime type, not from the generic TModel.
                    uploadHeader.data = new DataInOutRecordRequest();
                    ((dynamic)uploadHeader.data).ConvertFrom(model);
                    (uploadHeader.data as DataInOutRecordRequest).parkId = tordenia.os.Custom.VELRELIO.VELRELIOConfig.ParkId;
                    response = _cloudDataService.UploadEnterParkData(uploadHeader);

                    #region 上传图片
                    // The image is uploaded only after the record upload succeeds. An image
                    // failure does not change the returned response, so the record is still marked
                    // uploaded.
                    if (response.success)
                    {
                        var imageHeader = new RequestEntity<object>();
                        imageHeader.data = new DataInOutImage();
                        ((dynamic)imageHeader.data).ConvertFrom(model);
                        (imageHeader.data as DataInOutImage).parkId = tordenia.os.Custom.VELRELIO.VELRELIOConfig.ParkId;
                        var imageUploadResponse = _cloudDataService.UploadInOutIamgeData(imageHeader);
                        if (!imageUploadResponse.success)
                        {
                            string errorMessage = string.Format("上传车辆{0}进场图片出现错误。{1}",
                                ((dynamic)uploadHeader.data).plateId,
                                imageUploadResponse.errorInfo);
                            var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                            // Logs the failed image as an abnormal-sync row with syncType 1, the
                            // entry view name and the record id. ReuploadInImageProcess retries it
                            // and deletes the InImage row once the upload succeeds.
                            carService.AddDataSyncAbnormalRecord(new DataSyncAbnormalModel()
                            {
                                CDatetime = DateTime.Now,
                                statusMessage = errorMessage,
                                syncType = 1,
                                tableName = "VW_Park_InData_AH",
                                tableDataId = (model as CarInModel).CardInOutID
                            });
                            tordenia.os.Util.Logger.GetRoot().Error(errorMessage);
                            this.LogListView.Error(LogType.FromPaySystem, errorMessage);
                        }
                    }
                    #endregion
                }
                else if (model is CarOutModel)
                {
                    uploadHeader.data = new DataInOutRecordRequest();
                    ((dynamic)uploadHeader.data).ConvertFrom(model);
                    (uploadHeader.data as DataInOutRecordRequest).parkId = tordenia.os.Custom.VELRELIO.VELRELIOConfig.ParkId;
                    // Mirrors the entry branch, using UploadLeaveParkData.
                    response = _cloudDataService.UploadLeaveParkData(uploadHeader);
                    #region 上传图片
                    if (response.success)
                    {
                        var imageHeader = new RequestEntity<object>();
                        imageHeader.data = new DataInOutImage();
                        ((dynamic)imageHeader.data).ConvertFrom(model);
                        (imageHeader.data as DataInOutImage).parkId = tordenia.os.Custom.VELRELIO.VELRELIOConfig.ParkId;
                        var imageUploadResponse = _cloudDataService.UploadInOutIamgeData(imageHeader);
                        if (!imageUploadResponse.success)
                        {
                            string errorMessage = string.Format("上传车辆{0}出场图片出现错误。{1}",
                                ((dynamic)uploadHeader.data).plateId,
                                imageUploadResponse.errorInfo);
                            var carService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
                            // Exit images that fail are recorded with syncType 2 and the exit view
                            // name. CardInOutID is converted to Int32 here, as in the exit loops.
                            carService.AddDataSyncAbnormalRecord(new DataSyncAbnormalModel()
                            {
                                CDatetime = DateTime.Now,
                                statusMessage = errorMessage,
                                syncType = 2,
                                tableName = "VW_Park_OutData_AH",
                                tableDataId = Convert.ToInt32((model as CarOutModel).CardInOutID)
                            });
                            tordenia.os.Util.Logger.GetRoot().Error(errorMessage);
                            this.LogListView.Error(LogType.FromPaySystem, errorMessage);
                        }
                    }
                    #endregion
                }
                else if (model is CarOutDetailModel || model is InOutChargeCenterModel)
                {
                    // Both charge types map through DataChargeHistory.ConvertFrom and are sent as
                    // a one-item list, the same shape GetChargeHistory returns to MQ requests.
                    var requestList = new List<DataChargeHistory>();
                    var request = new DataChargeHistory();
                    request.ConvertFrom(model);
                    request.parkId = tordenia.os.Custom.VELRELIO.VELRELIOConfig.ParkId;
                    requestList.Add(request);
                    uploadHeader.data = requestList;
                    response = _cloudDataService.UploadChargeRecord(uploadHeader);
                }
                else
                {
                    // The full type name goes into errorInfo, so the caller's log shows which
                    // model was rejected.
                    response.errorInfo = "不受支持的数据模型参数:" + model.GetType().ToString();
                }
            }
            catch (Exception ex)
            {
                response.errorInfo = ex.Message;
            }
            return response;
        }
        #endregion


        /// <summary>
        /// 上传空余车位数量
        /// </summary>
        protected void FreeParkSpaceProcess()
        {
            // Unlike the other loops, this one uploads first and sleeps afterwards, so the first
            // free-space count goes out as soon as the thread starts.
            while (_runningFreeParkSpace)
            {
                try
                {
                    AreaService areaService = ObjectFactory.GetService<AreaService>();
                    AreaParamsModel areaparams = areaService.GetRealtimeSpaces();
                    // Sends the Available count from the live area figures. Success is judged by a
                    // response Code of "1", and any other code is logged with its Description.
                    var response = _cloudDataService.UploadFreeParkSapce(areaparams.Available);
                    if (response.Code == "1")
                    {
                        this.LogListView.Info(LogType.FromPaySystem, string.Concat("上传空余车位成功，当前车位：", areaparams.Available));
                    }
                    else
                    {
                        tordenia.os.Util.Logger.GetRoot().Error(string.Format("上传空余车位错误:{0}", response.Description));
                        this.LogListView.Error(LogType.Device, string.Format("上传空余车位错误:{0}", response.Description));

                    }
                }
                catch (Exception ex)
                {
                    tordenia.os.Util.Logger.GetRoot().Error(string.Format("上传空余车位错误:{0}", ex.Message), ex);
                    this.LogListView.Error(LogType.Device, string.Format("上传空余车位错误:{0}", ex.Message));
                }
                // The wait is split into 300 ms slices so a cleared flag ends the thread within
                // about 300 ms. For example, an interval of 60 seconds takes 200 slices, or about
                // 60000 ms.
                int restMilliseconds = 0;
                while (restMilliseconds < tordenia.os.Custom.VELRELIO.VELRELIOConfig.FreeParkSpaceInterval * 1000 && this._runningFreeParkSpace)
                {
                    restMilliseconds += 300;
                    System.Threading.Thread.Sleep(300);
                }
            }
        }
    }
}
