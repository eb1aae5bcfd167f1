/*
 * Periodically shows a visitor registration QR code on face devices and handles their
 * acknowledgements. StartSetQRCodes runs SetQRCodes on a foreground thread, which rereads settings
 * every tick. Once the refresh interval has elapsed, it lists devices and, for each one, cancels
 * the current code and then sends a new one through SetQRCode. SetQRCode shrinks image data to
 * size and delivers it by MQTT for vendor "HQ" or through the ZS and YF services. DoProcess
 * receives "ShowQRCode-Ack" messages and records the update time when the result is ok.
 * StopSetQRCodes clears the running flag and aborts the thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using ALROREN.Monitor.TalraViaQRCode;
using ALROREN.Monitor.MQTT;
using TordeNia.CardSystem.Server.Communicate.YF;
using TordeNia.CardSystem.Server.Communicate.ZS;
using MELTERIA.Unity.Common;
using ca = ALROREN.Monitor.MQTT.MQTTCommunicate;

namespace ALROREN.Monitor.FaceAcss
{
    public class HQSetQRCodeProcess : HQMQProcessBase
    {
        /// <summary>
        /// Static, so all instances share this one thread slot, while the running flag belongs to
        /// each instance.
        /// </summary>
        private static Thread _autoSetQRCodeThread = null;
        /// <summary>
        /// Tick length in seconds; every sleep multiplies it by 1000, and the refresh counter
        /// advances by it once per tick.
        /// </summary>
        private int _checkInterval = 2;
        private bool _runningSetQRCode = false;

        #region 构造函数
        public HQSetQRCodeProcess(ca mqttClient) : base(mqttClient)
        {
            //订阅主题后缀
            this.SubscribeTopicSuffix = "QRCode";
        }

        #endregion

        #region 二维码处理

        public void StartSetQRCodes()
        {
            // The flag must be true before Start, or both loops in SetQRCodes exit at once.
            _runningSetQRCode = true;
            _autoSetQRCodeThread = new Thread(SetQRCodes);
            _autoSetQRCodeThread.IsBackground = false; // 不是后台线程的话，主线程结束，线程不会停止
            _autoSetQRCodeThread.Start();
            AM.Unity.Logger.Info("启动自动在人脸机上显示访客登记二维码的线程");
        }

        public void StopSetQRCodes()
        {
            // Clearing the flag first lets the loop end at its next check even if Abort fails; any
            // exception from Abort is swallowed.
            _runningSetQRCode = false;

            // Abort is only attempted on a thread that has not already stopped.
            if (_autoSetQRCodeThread != null
                && _autoSetQRCodeThread.ThreadState != System.Threading.ThreadState.Stopped)
            {
                try
                {
                    AM.Unity.Logger.Info("停止自动在人脸机上显示访客登记二维码的线程");
                    _autoSetQRCodeThread.Abort();//有垃圾
                }
                catch { }
            }
            _autoSetQRCodeThread = null;
        }

        /// <summary>
        /// 定时在人脸机上显示访客登记二维码
        /// </summary>
        private void SetQRCodes()
        {
            while (_runningSetQRCode)
            try
            {
                // These are created inside the outer retry loop, so after an outer exception they
                // are rebuilt fresh.
                ITalraviaService talraviaService = new TalraviaBusiness();
                MELTERIA.BLL.Pub_VideoCtrl bllPubVideoCtrl = new MELTERIA.BLL.Pub_VideoCtrl();
                MELTERIA.BLL.Sys_InfoSet bllSysInfoSet = new MELTERIA.BLL.Sys_InfoSet();

                int refreshInterval = 10; //缺省刷新间隔时间为10秒

                int intervalCounter = 0;
                while (_runningSetQRCode)
                {
                    // The settings are read on every tick, so a change takes effect without a
                    // restart. If a setting row is missing, the later member access throws into
                    // the outer catch.
                    MELTERIA.Entity.Sys_InfoSet item = bllSysInfoSet.GetModelByItemName("Access", "RefreshQRCodeInterval");//刷新二维码间隔时间
                    MELTERIA.Entity.Sys_InfoSet qrCodeSource = bllSysInfoSet.GetModelByItemName("Access", "QRCodeSource");//二维码信源
                    MELTERIA.Entity.Sys_InfoSet qrcodePath = bllSysInfoSet.GetModelByItemName("Access", "QRCodePath");//either URL link or QrData

                    // TryParse leaves 0 on failure, and the ternary then replaces it with 10. For
                    // example, "abc" gives 10, "30" gives 30 and "0" gives 0.
                    refreshInterval = Int32.TryParse(item.ItemValue, out refreshInterval) ? refreshInterval : 10;

                    List<MELTERIA.Entity.Pub_VideoCtrl> videoCtrlList = null;

                    // With refreshInterval 10 the counter goes 2, 4, 6, 8 (sleeping each time),
                    // and at 10 the devices are processed, so one pass runs about every five
                    // ticks. An interval of 3 is effectively rounded up to 4. An interval of 0 or
                    // below processes devices on every tick.
                    intervalCounter += _checkInterval;
                    if (intervalCounter < refreshInterval)
                    {
                        Thread.Sleep(_checkInterval * 1000);
                        continue;
                    }

                    var condition = new MELTERIA.Entity.ConditionPubVideoCtrl();
                    condition.ModuleType = "171";//人证核验有人脸识别功能的设备和可展示二维码的闸机
                    videoCtrlList = bllPubVideoCtrl.GetListByCondition(condition);

                    foreach (var videoCtrl in videoCtrlList)
                    {
                        // The per-device try keeps one failing device from stopping the rest of
                        // the pass.
                        try
                        {
                            string topic = string.Format("{0}/{1}", SubscribeTopicPrefix, videoCtrl.SerialNo);
                            // Disabled devices get a cancel on every pass.
                            if (videoCtrl.EnableQRCode == false)
                            {
                                //恢复正常显示
                                CancelQRCode(topic, videoCtrl.SerialNo, videoCtrl.Address, videoCtrl.Password, videoCtrl.Vendor);
                            }
                            else
                            {
                                // With interval 0, enabled devices are left as they are, but
                                // disabled ones are still cancelled on every tick.
                                if (refreshInterval == 0)
                                {
                                    //不刷新二维码
                                    continue;
                                }

                                string logMsg = "";

                                // The old code is cleared before a new one is sent. For ZS this
                                // only returns 1.
                                CancelQRCode(topic, videoCtrl.SerialNo, videoCtrl.Address, videoCtrl.Password, videoCtrl.Vendor);
                                int ret = 0;

                                // Convert.ToInt32 turns a missing setting (null) into 0, while a
                                // non-numeric value throws into the per-device catch.
                                int X = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["QRCodeAbsX"]);
                                int Y = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["QRCodeAbsY"]);
                                int ImageH = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["QRCodeImageH"]);
                                int ImageW = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["QRCodeImageW"]);
                                // Source "1" fetches a fresh image through the Talravia service;
                                // "0" sends the configured path or link; any other value sends
                                // nothing.
                                if (qrCodeSource.ItemValue == "1")
                                {
                                    //暴龙sdk
                                    var req = new RequestQRCode();
                                    req.Sbbh = videoCtrl.ControllerNo;
                                    req.AppID = TalraviaUtilitiy.TalraviaAppID;

                                    var result = talraviaService.GetQRCode(req);
                                    // If the service does not return "1", nothing is sent and
                                    // nothing is logged for this device.
                                    if (result.Ret == "1")
                                    {
                                        ret = SetQRCode(topic, videoCtrl.SerialNo, videoCtrl.Address, videoCtrl.Password, videoCtrl.Vendor, (int)QRCodeTypeEnum.Base64, result.Image, X, Y, ImageH, ImageW);
                                        // A positive return only means the publish or SDK call
                                        // succeeded. For "HQ" the device's own result arrives
                                        // later in DoProcess.
                                        if (ret > 0)
                                        {
                                            logMsg = string.Format("在人脸机上显示访客登记二维码成功.ControllerNo:{0},SerialNo:{1}", videoCtrl.ControllerNo, videoCtrl.SerialNo);
                                            AM.Unity.Logger.Info(logMsg);
                                        }
                                        else
                                        {
                                            logMsg = string.Format("在人脸机上显示访客登记二维码失败.ControllerNo:{0},SerialNo:{1}", videoCtrl.ControllerNo, videoCtrl.SerialNo);
                                            AM.Unity.Logger.Info(logMsg);
                                        }
                                    }
                                }
                                else if (qrCodeSource.ItemValue == "0")
                                {
                                    //文件路径
                                    string imagePathOrLink = qrcodePath.ItemValue;

                                    // The configured value is sent as URL type; for ZS and YF,
                                    // SetQRCode turns it into image data first.
                                    ret = SetQRCode(topic, videoCtrl.SerialNo, videoCtrl.Address, videoCtrl.Password, videoCtrl.Vendor, (int)QRCodeTypeEnum.URL, imagePathOrLink, X, Y, ImageH, ImageW);
                                    if (ret > 0)
                                    {
                                        logMsg = string.Format("在人脸机上显示访客登记二维码成功.ControllerNo:{0},SerialNo:{1}", videoCtrl.ControllerNo, videoCtrl.SerialNo);
                                        AM.Unity.Logger.Info(logMsg);
                                    }
                                    else
                                    {
                                        logMsg = string.Format("在人脸机上显示访客登记二维码失败.ControllerNo:{0},SerialNo:{1}", videoCtrl.ControllerNo, videoCtrl.SerialNo);
                                        AM.Unity.Logger.Info(logMsg);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            AM.Unity.Logger.Info(string.Format("自动在人脸机上显示访客登记二维码异常.{0}.ControllerNo:{1},SerialNo:{2}", ex.Message, videoCtrl.ControllerNo, videoCtrl.SerialNo), ex);
                        }
                    }
                    // The counter is reset only after a full pass, so the next refresh is again
                    // counted from zero.
                    intervalCounter = 0;
                    Thread.Sleep(_checkInterval * 1000);
                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-device try restarts the loop after one tick; only the
                // stack trace is logged.
                AM.Unity.Logger.Info(string.Format("自动在人脸机上显示访客登记二维码异常：{0}", ex.StackTrace));
                // Sleeping one tick before the outer loop retries keeps a persistent failure from
                // spinning.
                Thread.Sleep(_checkInterval * 1000);
            }
        }

        /// <summary>
        /// 显示图片 二维码
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="deviceSN"></param>
        /// <param name="ip"></param>
        /// <param name="password"></param>
        /// <param name="vendor"></param>
        /// <param name="imageType">对图片的描述：1为url链接、2为原图Base64数据、3为压好的Base64数据、4为二维码数据</param>        
        /// <param name="qrcode">与imageType对应网址链接或图片Base64数据</param>   
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="imageHeight"></param>
        /// <param name="imageWidth"></param>
        /// <returns></returns>
        public int SetQRCode(string topic, string deviceSN, string ip, string password, string vendor, int imageType, string qrcode, int X, int Y, int imageHeight, int imageWidth)
        {
            // The messageId joins the device serial with a millisecond timestamp, so each send
            // gets its own id. Info is filled in by the switch below.
            var payload = new HQPayload<ShowQRCodeInfo>();
            payload.Operator = "ShowQRCode";
            payload.messageId = string.Format("QRCode{0}{1}", deviceSN, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            System.Drawing.Image image = null;
            byte[] bytes = null;
            string dataToBase64 = null;

            // Only these four types set Info. Any other imageType leaves it null, and the AbsX
            // assignment further down then throws.
            switch ((QRCodeTypeEnum)imageType)
            {
                // The string is passed through untouched; image and bytes stay null, so the size
                // check below is skipped.
                case QRCodeTypeEnum.URL:
                    payload.Info = new ShowQRCodeInfo(imageType, qrcode);
                    break;
                // Decodes the Base64 input and redraws it at the configured size as PNG at quality
                // 50. A result over 32 KB of Base64 is redrawn once more at 99% size.
                case QRCodeTypeEnum.Src_Byte:
                    image = new System.Drawing.Bitmap(new System.IO.MemoryStream(System.Convert.FromBase64String(qrcode)));
                    bytes = ALROREN.AM.Unity.Common.ImageConvertUtil.ConvertImage(image, new System.Drawing.Size(imageWidth, imageHeight), System.Drawing.Drawing2D.InterpolationMode.Default, System.Drawing.Imaging.ImageFormat.Png, 50);
                    dataToBase64 = System.Convert.ToBase64String(bytes);
                    //64编码后超过32KB 二次压缩
                    if (dataToBase64.Length / 1024 > 32)
                    {
                        ALROREN.AM.Unity.Logger.Info(string.Format("当前图片大小{0}B，Base64编码:{1}B，进行二次压缩二维码图片", bytes.Length, dataToBase64.Length));
                        image = new System.Drawing.Bitmap(new System.IO.MemoryStream(bytes));
                        bytes = ALROREN.AM.Unity.Common.ImageConvertUtil.ConvertImage(image, new System.Drawing.Size(imageWidth * 99 / 100, imageHeight * 99 / 100), System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic, System.Drawing.Imaging.ImageFormat.Png, 50);
                        dataToBase64 = System.Convert.ToBase64String(bytes);
                    }
                    payload.Info = new ShowQRCodeInfo(imageType, dataToBase64);
                    break;
                case QRCodeTypeEnum.Base64:
                    // The JPEG quality comes from configuration; a missing key gives 0. This
                    // branch makes no size retry, so an oversize result is only logged below.
                    int imageCompRate = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["QRCodeImageCompRate"]);
                    byte[] bytesSrc = System.Convert.FromBase64String(qrcode);
                    image = new System.Drawing.Bitmap(new System.IO.MemoryStream(bytesSrc));
                    bytes = ALROREN.AM.Unity.Common.ImageConvertUtil.ConvertImage(image, new System.Drawing.Size(imageWidth, imageHeight), System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic, System.Drawing.Imaging.ImageFormat.Jpeg, imageCompRate);

                    dataToBase64 = System.Convert.ToBase64String(bytes);
                    ALROREN.AM.Unity.Logger.Info(string.Format("原图片大小{0}B，压图大小:{1},Base64编码:{2}B，压缩比:{3}", bytesSrc.Length, bytes.Length, dataToBase64.Length, imageCompRate));
                    payload.Info = new ShowQRCodeInfo(imageType, dataToBase64);
                    break;
                case QRCodeTypeEnum.PNG:
                    image = new System.Drawing.Bitmap(new System.IO.MemoryStream(System.Convert.FromBase64String(qrcode)));
                    // This branch encodes as BMP at the configured size.
                    bytes = ALROREN.AM.Unity.Common.ImageConvertUtil.ConvertImage(image, new System.Drawing.Size(imageWidth, imageHeight), System.Drawing.Drawing2D.InterpolationMode.Default, System.Drawing.Imaging.ImageFormat.Bmp, 50);
                    dataToBase64 = System.Convert.ToBase64String(bytes);
                    //64编码后超过32KB 二次压缩
                    if (dataToBase64.Length / 1024 > 32)
                    {
                        ALROREN.AM.Unity.Logger.Info(string.Format("当前图片大小{0}B，Base64编码:{1}B，进行二次压缩二维码图片", bytes.Length, dataToBase64.Length));
                        image = new System.Drawing.Bitmap(new System.IO.MemoryStream(bytes));
                        // The retry shrinks to 6/7 of each side with integer math; for example,
                        // 350 becomes 300.
                        bytes = ALROREN.AM.Unity.Common.ImageConvertUtil.ConvertImage(image, new System.Drawing.Size(imageWidth * 6 / 7, imageHeight * 6 / 7), System.Drawing.Drawing2D.InterpolationMode.Default, System.Drawing.Imaging.ImageFormat.Bmp, 50);
                        dataToBase64 = System.Convert.ToBase64String(bytes);
                    }
                    payload.Info = new ShowQRCodeInfo(imageType, dataToBase64);
                    break;
            }

            // After every image branch the size is logged, and an oversize result is logged again.
            // The payload is still sent.
            if (image != null && bytes != null)
            {
                ALROREN.AM.Unity.Logger.Info(string.Format("二维码图片展示：图片大小为{0}B(压缩后)", bytes.Length));
                //64编码后超过32KB 二次压缩
                if (dataToBase64.Length / 1024 > 32)
                {
                    ALROREN.AM.Unity.Logger.Info(string.Format("二维码图片展示异常：图片大小为{0}B, Base64编码:{1}B", bytes.Length, dataToBase64.Length));
                }
            }

            // The geometry is stored in the payload for every vendor, though only the MQTT path
            // serializes it.
            payload.Info.AbsX = X;
            payload.Info.AbsY = Y;
            payload.Info.ImageH = imageHeight;
            payload.Info.ImageW = imageWidth;

            ushort ret = 0;

            // A vendor other than these three sends nothing and returns 0.
            switch (vendor)
            {
                case "HQ":
                    string qrcodeJson = Newtonsoft.Json.JsonConvert.SerializeObject(payload, Newtonsoft.Json.Formatting.None);
                    ret = MQTTClient.Publish(topic, Encoding.UTF8.GetBytes(qrcodeJson));
                    break;
                case "ZS":
                    // ZS and YF take image data, so a URL-type value is converted through
                    // QrCodeInfo.GenerateQRCodeBase4 before sending.
                    if (imageType == (int)QRCodeTypeEnum.URL)
                    {
                        dataToBase64 = QrCodeInfo.GenerateQRCodeBase4(qrcode);
                    }

                    IZSService zsService = new ZSService();
                    //布防图片默认1小时过期，有详细记录中的捕获图片覆盖片段
                    if (zsService.ShowUsrImg(deviceSN, X, Y, imageHeight, imageWidth, dataToBase64, 3600) == 0)
                    {
                        ret = 1;
                    }
                    break;
                case "YF":
                    if (imageType == (int)QRCodeTypeEnum.URL)
                    {
                        dataToBase64 = QrCodeInfo.GenerateQRCodeBase4(qrcode);
                    }

                    IYFService yfService = new YFService();
                    //设置布防图片接口暂未返回Task_id,布防图一直展示
                    if (yfService.ShowUsrImg(ip, password, dataToBase64) == 0)
                    {
                        ret = 1;
                    }
                    break;
            }

            return ret;
        }

        public int CancelQRCode(string topic, string deviceSN, string ip, string password, string vendor)
        {
            ushort ret = 0;
            switch (vendor)
            {
                // HQ and any unrecognized vendor publish a cancel payload over MQTT.
                default:
                    var qrcode = new HQPayload<ShowQRCodeCancel>();
                    qrcode.Operator = "ShowQRCode";
                    qrcode.messageId = string.Format("CancelQRCode{0}{1}", deviceSN, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    qrcode.Info = new ShowQRCodeCancel(0);

                    string qrcodeJson = Newtonsoft.Json.JsonConvert.SerializeObject(qrcode, Newtonsoft.Json.Formatting.None);
                    ret = MQTTClient.Publish(topic, Encoding.UTF8.GetBytes(qrcodeJson));
                    break;
                case "ZS":
                    ret = 1;//永久性显示，用下面的通行权限覆盖
                    break;
                case "YF"://永久性显示，用上面的设置布防图片覆盖 cancel换成''字符串
                    IYFService yfService = new YFService();
                    // For YF, cancelling means sending a null image.
                    if (yfService.ShowUsrImg(ip, password, null) == 0)
                    {
                        ret = 1;
                    }
                    break;
            }

            return ret;
        }

        protected override int DoProcess(string topic, string message)
        {
            int ret = 0;
            // A message without an "operator" field makes ToString throw on a null token.
            var jo = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JToken>(message);
            string companyCommandName = jo["operator"].ToString();
            switch (companyCommandName)
            {
                case "ShowQRCode-Ack":
                    var jr = Newtonsoft.Json.JsonConvert.DeserializeObject<HQPayload<ShowQRCodeResult>>(message);
                    // The serial is recovered from the topic by removing the prefix and the
                    // response suffix. For example, with prefix "P" and suffix "R", the topic
                    // "P/ABC/R" gives "ABC".
                    jr.Info.serialNo = topic.Replace(SubscribeTopicPrefix + "/", "").Replace("/" + this.ResponseTopicSuffix, "");
                    // Only an "ok" result stamps the device's QR-code date; any other result just
                    // logs the raw message.
                    if (jr.Info.result == "ok")
                    {
                        MELTERIA.BLL.Pub_VideoCtrl bllPubVideoCtrl = new MELTERIA.BLL.Pub_VideoCtrl();
                        var flag = bllPubVideoCtrl.UpdateSetQRCodeDate(jr.Info.serialNo, DateTime.Now);
                        AM.Unity.Logger.Info(string.Format("在人脸机上显示访客登记二维码成功.设备编号serialNo={0}", jr.Info.serialNo));
                    }
                    else
                    {
                        AM.Unity.Logger.Info(string.Format("在人脸机上显示访客登记二维码失败.设备编号serialNo={0}.message={1}", jr.Info.serialNo, message));
                    }
                    break;
                default:
                    ret = 0;
                    break;
            }
            // ret is never changed, so every message returns 0.
            return ret;
        }
        #endregion
    }
}
