/*
 * Runs a lazily created singleton that owns one MQTT connection, built from appSettings on first
 * access. Start registers a QR code handler under the key "QRCode", wires up the connection
 * events, starts the connection and then starts QR code rotation. Each incoming message is handed
 * to the first registered handler whose IsSubscribe accepts its topic. Stop tears down the
 * connection and handlers and clears the singleton, so the next access rebuilds everything from
 * configuration.
 */
using ALROREN.Monitor.MQTT;
using System;
using System.Collections.Generic;
using System.Configuration;
using ALROREN.AM.Unity;

namespace ALROREN.Monitor.FaceAcss
{
    public class HQFaceProcess
    {
        #region 单例

        private static HQFaceProcess _singletonInstance = null;
        private static object _lockSingleton = new object();
        /// <summary>
        /// Static, created inside the singleton getter and shared by the instance; Stop sets it to
        /// null.
        /// </summary>
        private static MQTTCommunicate _mqttCommunicate = null;

        private HQFaceProcess()
        {
        }

        public static HQFaceProcess SingletonInstance
        {
            get
            {
                if (_singletonInstance == null)
                {
                    // Double-checked locking: the second null test stops two threads that both
                    // passed the first test from building two connections.
                    lock (_lockSingleton) //确保当一个线程位于代码的临界区时，另一个线程不进入临界区。
                    {
                        if (_singletonInstance == null)
                        {
                            var mqttServerUri = System.Configuration.ConfigurationManager.AppSettings["mqttServerUri"];
                            // A missing port becomes 0, while a non-numeric one throws out of the
                            // getter and leaves the singleton null, so a later access tries again.
                            var mqttServerPort = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["mqttServerPort"]);
                            var mqttUserName = System.Configuration.ConfigurationManager.AppSettings["mqttUserName"];
                            var mqttPassword = System.Configuration.ConfigurationManager.AppSettings["mqttPassword"];
                            var mqttClientId = System.Configuration.ConfigurationManager.AppSettings["mqttClientId"];
                            var mqttTopics = System.Configuration.ConfigurationManager.AppSettings["mqttTopics"];

                            // Topics are comma separated and empty entries are dropped, so "a,,b"
                            // subscribes to "a" and "b".
                            _mqttCommunicate = new MQTTCommunicate(new MQTTConfig(mqttServerUri, mqttServerPort, mqttUserName, mqttPassword, mqttClientId) { Topics = mqttTopics.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries) });

                            _singletonInstance = new HQFaceProcess();
                        }
                    }
                }

                return _singletonInstance;
            }
        }

        #endregion /单例

        /// <summary>
        /// Keyed by handler name. Add throws on a duplicate key, so Start may run only once per
        /// instance.
        /// </summary>
        protected Dictionary<string, HQMQProcessBase> _HqMqProcess = new Dictionary<string, HQMQProcessBase>();

        /// <summary>
        /// 开始启动人脸程序
        /// </summary>
        /// <returns></returns>
        public int Start()
        {
            _HqMqProcess.Add("QRCode", new HQSetQRCodeProcess(_mqttCommunicate));
            _mqttCommunicate.OnListening += new EventHandler<MQTTCommunicateArgs>(_mqttCommunicate_OnListening);
            _mqttCommunicate.OnStatusChanged += _mqttCommunicate_OnStatusChanged;
            var ret = _mqttCommunicate.Start();//创建人脸程序启动请求
            ((HQSetQRCodeProcess)_HqMqProcess["QRCode"]).StartSetQRCodes();//开启二维码变换工作
            return ret;
        }


        /// <summary>
        /// 关闭人脸程序
        /// </summary>
        /// <returns></returns>
        public void Stop()
        {
            // Stop requires that Start has run, because the dictionary lookup below throws
            // KeyNotFoundException when "QRCode" is not registered.
            if (_mqttCommunicate != null)
            {
                _mqttCommunicate.Stop();
                _mqttCommunicate = null;
            }
            ((HQSetQRCodeProcess)_HqMqProcess["QRCode"]).StopSetQRCodes();////关闭二维码变换工作
            _singletonInstance = null;
            _HqMqProcess.Clear();
        }


        private void _mqttCommunicate_OnStatusChanged(object sender, MQTTCommunicateArgs e)
        {
            Logger.Info("人脸识别门禁一体机MQTT状态：" + e.StatusMessage);
        }

        void _mqttCommunicate_OnListening(object sender, MQTTCommunicateArgs e)
        {
            // Only the first matching handler receives the message, in dictionary enumeration
            // order.
            foreach (var s in _HqMqProcess.Values)
            {
                if (s.IsSubscribe(e.Topic))//符合订阅主题特点
                {
                    s.Process(e.Topic, e.MessageContent);
                    break;
                }
            }
        }

    }
}
