/*
 * Runs a serial-port link to an elevator controller: Start opens the port and launches a send
 * thread and a dispatch thread, and each wakes once a second. Callers queue outgoing frames with
 * SendToQueue. On each tick the send thread writes one queued package and requeues it on failure
 * until a retry or age limit is reached; when the queue is empty it sends a request frame instead.
 * Incoming bytes are framed between 0x02 and 0x03 by the port's DataReceived handler and put on a
 * receive queue, which the dispatch thread drains into the Received event. Port settings come from
 * an XML file read in the constructor, and Stop ends both threads and releases the port.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Xml;
using System.IO;

namespace BELRANOR.Util.Elev
{
    /// <summary>
    /// Dispose only releases the serial port; the two worker threads keep running until Stop is
    /// called.
    /// </summary>
    public class ElevCommServer : IDisposable
    {
        #region 公共属性和事件定义

        /// <summary>
        /// 服务器收到数据事件
        /// </summary>
        public event EventHandler<ElevCommEventArgs> Received;

        /// <summary>
        /// 服务器发送数据事件
        /// </summary>
        public event EventHandler<ElevCommEventArgs> OnSend;

        /// <summary>
        /// 服务器状态发生变化事件
        /// </summary>
        public event EventHandler<ElevCommEventArgs> OnStatusChanged;

        /// <summary>
        /// 传输通道是否已连接
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // Reports false when no port object exists, which is the case before Start, after
                // Dispose or after a failed OpenCom; SendData relies on this to decide whether to
                // reopen.
                if (_portCnt == null)
                    return false;
                return _portCnt.IsOpen;
            }
        }

        /// <summary>
        /// Defaults to COM1 and is overwritten by a non-empty comPort entry in the config file; the
        /// string constructor then overrides both. OpenCom reads it each time it builds a port.
        /// </summary>
        public string ComPortName { get; set; }

        /// <summary>
        /// 串口通讯错误代码
        /// </summary>
        public Dictionary<int, string> ErrorCodeValues { get; protected set; }

        /// <summary>
        /// Maximum age, in seconds, a queued package may reach and still be sent, measured from the
        /// time SendToQueue stamped on it; the default is 600.
        /// </summary>
        public int PackageTimeout { get; set; }
        /// <summary>
        /// Maximum number of send attempts per queued package; with the default of 3 a package is
        /// written at most three times before it is dropped.
        /// </summary>
        public int RepeatCount { get; set; }
        #endregion

        #region 私有变量和属性定义

        /// <summary>
        /// Replaced on every OpenCom and set to null by Dispose, so any code touching it must allow
        /// for null.
        /// </summary>
        private SerialPort _portCnt;

        /// <summary>
        /// Config values keyed by element name; a null value makes OpenCom fall back to its
        /// built-in default for that setting.
        /// </summary>
        private Dictionary<string, string> _parameters;

        /// <summary>
        /// 发送信息队列
        /// </summary>
        private ConcurrentQueue<PackageInfo> _sendQueue = new ConcurrentQueue<PackageInfo>();
        /// <summary>
        /// 接收信息队列
        /// </summary>
        private ConcurrentQueue<byte[]> _receiveQueue = new ConcurrentQueue<byte[]>();

        /// <summary>
        /// 持续发送状态标志
        /// </summary>
        private bool _runningSend;
        /// <summary>
        /// 接收分发线程状态标志
        /// </summary>
        private bool _runningOpen;
        /// <summary>
        /// 发送线程对象
        /// </summary>
        private Thread _sendThread;
        /// <summary>
        /// 接收分发线程对象
        /// </summary>
        private Thread _openThread;
        #endregion

        #region 构造函数

        public ElevCommServer()
        {
            //连接状态
            ComPortName = "COM1";

            // Codes 0, 1, 8 and 9 have fixed texts; OpenCom fills codes 2 to 7 with the message of
            // the exception that made opening fail, so their text reflects the latest failure of
            // that kind.
            ErrorCodeValues = new Dictionary<int, string>();
            ErrorCodeValues.Add(0, "操作成功");
            ErrorCodeValues.Add(1, "操作失败");
            ErrorCodeValues.Add(2, "");
            ErrorCodeValues.Add(3, "");
            ErrorCodeValues.Add(4, "");
            ErrorCodeValues.Add(5, "");
            ErrorCodeValues.Add(6, "");
            ErrorCodeValues.Add(7, "");
            ErrorCodeValues.Add(8, "接收数据等待超时");
            ErrorCodeValues.Add(9, "接口忙不允许写");

            // Reading the config here may replace the COM1 default set above with the file's
            // comPort value.
            _parameters = this.GetConfigValues();

            PackageTimeout = 600;
            RepeatCount = 3;
        }

        public ElevCommServer(string comName)
            : this()
        {
            // Runs after the default constructor has read the config, so an explicitly given name
            // takes precedence over the file.
            this.ComPortName = comName;
        }

        public static string ConfigFileName = "Config\\ElevCommConfig.xml";
        /// <summary>
        /// When the file does not exist, every preset key is returned with a null value and no
        /// timeout key is present; the timeout key is added only when the file exists, and it
        /// defaults to 10000 if its element is missing. Elements are looked up under the ElevConfig
        /// root, and their inner text is stored unparsed.
        /// </summary>
        public Dictionary<string, string> GetConfigValues()
        {

            Dictionary<string, string> config = new Dictionary<string, string>();
            config.Add("deviceType", null);
            config.Add("comPort", null);
            config.Add("baudRate", null);
            config.Add("dataBits", null);
            config.Add("readBufferSize", null);
            config.Add("readTimeout", null);
            config.Add("comDriverInfo", null);

            // The path is the application base directory, a separator, then the relative
            // ConfigFileName.
            string path = System.AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar + ConfigFileName;
            if (!File.Exists(path))
            {
                return config;
            }

            XmlDocument doc = new XmlDocument();

            // A malformed file makes Load throw, and the exception propagates out of the
            // constructor.
            doc.Load(path);

            var node = doc.SelectSingleNode("ElevConfig/deviceType");
            config["deviceType"] = node == null ? null : node.InnerText;

            node = doc.SelectSingleNode("ElevConfig/comPort");
            config["comPort"] = node == null ? null : node.InnerText;

            node = doc.SelectSingleNode("ElevConfig/baudRate");
            config["baudRate"] = node == null ? null : node.InnerText;

            node = doc.SelectSingleNode("ElevConfig/dataBits");
            config["dataBits"] = node == null ? null : node.InnerText;

            node = doc.SelectSingleNode("ElevConfig/readBufferSize");
            config["readBufferSize"] = node == null ? null : node.InnerText;

            node = doc.SelectSingleNode("ElevConfig/readTimeout");
            config["readTimeout"] = node == null ? null : node.InnerText;

            node = doc.SelectSingleNode("ElevConfig/timeout");
            config["timeout"] = node == null ? "10000" : node.InnerText;

            node = doc.SelectSingleNode("ElevConfig/comDriverInfo");
            config["comDriverInfo"] = node == null ? null : node.InnerText;


            // Side effect: a non-empty comPort setting changes ComPortName on this instance.
            ComPortName = string.IsNullOrEmpty(config["comPort"]) ? ComPortName : config["comPort"];

            return config;
        }

        #endregion

        #region 对外方法（外部调用）

        /// <summary>
        /// 串口数据接收
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void PortDataReceived(object o, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Only character events are handled. Exactly one byte is read here, and any byte
                // other than the frame start 0x02 is discarded.
                if (e.EventType == SerialData.Chars)
                {
                    var b = (byte)_portCnt.ReadByte();

                    // ReceiveData keeps reading synchronously inside this event callback until the
                    // frame ends.
                    ReceiveData(b, e);

                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex);
            }
        }

        /// <summary>
        /// Collects a frame that starts with 0x02 and ends with 0x03, with both delimiters kept;
        /// for example, bytes 02 41 42 03 become a four-byte frame on the receive queue. EventType
        /// does not change while looping, so the loop ends only on the end byte or a closed port.
        /// </summary>
        private void ReceiveData(byte bdata, SerialDataReceivedEventArgs e)
        {
            //收集接收到服务器返回的回复
            if (bdata == 0x02)
            {
                List<byte> data = new List<byte>(1024);
                data.Add(bdata);
                while (e.EventType != SerialData.Eof)
                {
                    Byte b;
                    try
                    {
                        b = (byte)_portCnt.ReadByte();
                    }
                    catch (System.InvalidOperationException)
                    {
                        // The port was closed under the read. Stop reading; the send thread
                        // reopens the port when it needs it.
                        return;
                    }
                    catch (TimeoutException)
                    {
                        // A read timeout (ReadTimeout, 5000 ms by default) does not end the frame;
                        // the read is retried and the bytes collected so far are kept.
                        continue;
                    }
                    if (b != 0x03)
                    {
                        data.Add(b);
                    }
                    else
                    {
                        data.Add(0x03);
                        //收到完整消息，放入接收队列
                        _receiveQueue.Enqueue(data.ToArray());
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 on success, or a code from 2 to 7 chosen by exception type. On failure the
        /// port is released, that code's text is set to the exception message and OnStatusChanged
        /// is raised. ArgumentOutOfRangeException derives from ArgumentException, so it is caught
        /// first and yields 3, while other argument errors yield 4. A non-numeric config value
        /// makes int.Parse throw FormatException, which falls to the general handler as 7.
        /// </summary>
        private int OpenCom()
        {
            int statusCode = 0;

            if (_portCnt == null)
            {
                _portCnt = new SerialPort();
            }
            else
            {
                // An existing port is closed and released before a new one is configured, so each
                // reconnect starts from a fresh SerialPort.
                Dispose();
            }

            try
            {
                _portCnt = new SerialPort();

                // Null config entries fall back to 9600 baud, 8 data bits, a 1024-byte read buffer
                // and a 5000 ms read timeout.
                _portCnt.BaudRate = _parameters["baudRate"] == null ? 9600 : int.Parse(_parameters["baudRate"]);
                _portCnt.PortName = ComPortName;
                _portCnt.DataBits = _parameters["dataBits"] == null ? 8 : int.Parse(_parameters["dataBits"]);
                _portCnt.ReadBufferSize = _parameters["readBufferSize"] == null ? 1024 : int.Parse(_parameters["readBufferSize"]);
                _portCnt.Encoding = Encoding.ASCII;
                _portCnt.StopBits = StopBits.One;
                _portCnt.WriteBufferSize = 1024;
                _portCnt.ReadTimeout = _parameters["readTimeout"] == null ? 5000 : int.Parse(_parameters["readTimeout"]);
                _portCnt.DataReceived += new SerialDataReceivedEventHandler(PortDataReceived);
                // Line errors reported by the port are surfaced as status code 1, with the
                // SerialError kind carried in Tag.
                _portCnt.ErrorReceived += new SerialErrorReceivedEventHandler((object obj, SerialErrorReceivedEventArgs eea) =>
                {
                    if (OnStatusChanged != null)
                    {
                        OnStatusChanged(this, new ElevCommEventArgs(null, 1, ErrorCodeValues[1]) { Tag = eea.EventType });
                    }
                });
                _portCnt.Open();
                statusCode = 0;
            }
            catch (System.InvalidOperationException ex)
            {
                statusCode = 2;
                ErrorCodeValues[statusCode] = ex.Message;
                Dispose();
                if (OnStatusChanged != null)
                {
                    OnStatusChanged(this, new ElevCommEventArgs(null, statusCode, ErrorCodeValues[statusCode]));
                }

            }
            catch (ArgumentOutOfRangeException ex)
            {
                statusCode = 3;
                ErrorCodeValues[statusCode] = ex.Message;
                Dispose();
                if (OnStatusChanged != null)
                {
                    OnStatusChanged(this, new ElevCommEventArgs(null, statusCode, ErrorCodeValues[statusCode]));
                }
            }
            catch (ArgumentException ex)
            {
                statusCode = 4;
                ErrorCodeValues[statusCode] = ex.Message;
                Dispose();
                if (OnStatusChanged != null)
                {
                    OnStatusChanged(this, new ElevCommEventArgs(null, statusCode, ErrorCodeValues[statusCode]));
                }
            }
            catch (IOException ex)
            {
                statusCode = 5;
                ErrorCodeValues[statusCode] = ex.Message;
                Dispose();
                if (OnStatusChanged != null)
                {
                    OnStatusChanged(this, new ElevCommEventArgs(null, statusCode, ErrorCodeValues[statusCode]));
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                statusCode = 6;
                ErrorCodeValues[statusCode] = ex.Message;
                Dispose();
                if (OnStatusChanged != null)
                {
                    OnStatusChanged(this, new ElevCommEventArgs(null, statusCode, ErrorCodeValues[statusCode]));
                }
            }
            catch (Exception ex)
            {
                statusCode = 7;
                ErrorCodeValues[statusCode] = ex.Message;
                Dispose();
                if (OnStatusChanged != null)
                {
                    OnStatusChanged(this, new ElevCommEventArgs(null, statusCode, ErrorCodeValues[statusCode]));
                }
            }

            return statusCode;
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
            // All exceptions from closing are swallowed, and the field is nulled so IsOpen reports
            // false afterwards; a second call does nothing because of the null check.
            try
            {
                if (_portCnt != null)
                {
                    if (_portCnt.IsOpen)
                        _portCnt.Close();
                    _portCnt.Dispose();
                    _portCnt = null;
                }
            }
            catch { }
        }
        /// <summary>
        /// 关闭当前连接
        /// </summary>
        public void Stop()
        {
            try
            {
                // Clearing the flag lets a loop between ticks exit on its own; Abort then ends a
                // thread that is still sleeping or sending.
                _runningSend = false;
                if (_sendThread != null && _sendThread.ThreadState != ThreadState.Stopped)
                {
                    _sendThread.Abort();
                }
            }
            catch (Exception)
            {

            }

            try
            {
                _runningOpen = false;
                if (_openThread != null && _openThread.ThreadState != ThreadState.Stopped)
                {
                    _openThread.Abort();
                }
            }
            catch (Exception)
            {

            }

            // Releasing the port last means IsOpen reports false once Stop returns.
            this.Dispose();

        }
        #endregion

        #region  对内方法（内部使用）

        /// <summary>
        /// 发送数据，在客户端请求数据后服务端的响应
        /// </summary>
        /// <param name="data"></param>
        private int SendData(byte[] data)
        {
            // Reopens the port when it is closed, so a write happens only if OpenCom returned 0;
            // any exception from the write becomes code 1.
            int statusCode = 0;
            if (!IsOpen)
            {
                statusCode = OpenCom();
            }
            if (statusCode == 0)
            {
                try
                {
                    _portCnt.Write(data, 0, data.Length);

                    statusCode = 0;
                }
                catch (Exception)
                {
                    statusCode = 1;
                }
            }

            try
            {
                // Raised after every attempt, successes included, with the data and the final
                // code; handler exceptions are swallowed so they cannot change the returned
                // status.
                if (OnStatusChanged != null)
                {
                    OnStatusChanged(this, new ElevCommEventArgs(data, statusCode, ErrorCodeValues[statusCode]));
                }
            }
            catch
            {
            }

            return statusCode;
        }
        #endregion

        /// <summary>
        /// Stamps the package with the current time, which the send thread compares against
        /// PackageTimeout. Returns the queue length just after enqueueing, which may already have
        /// dropped if the send thread dequeued in the meantime.
        /// </summary>
        public int SendToQueue(byte[] data)
        {
            PackageInfo p = new PackageInfo()
            {
                ResendCount = 0,
                Time = DateTime.Now,
                Data = data
            };
            _sendQueue.Enqueue(p);

            return _sendQueue.Count;
        }

        /// <summary>
        /// Returns the status of the first OpenCom, but both threads are started even when opening
        /// failed; the send thread then retries opening on its next tick.
        /// </summary>
        public int Start()
        {
            int status = OpenCom();


            _runningSend = true;

            // The lambda captures the local status, so the result of each send carries into the
            // next tick and decides whether the port is reopened.
            _sendThread = new Thread(() =>
            {
                while (_runningSend)
                {
                    Thread.Sleep(1000);
                    try
                    {
                        //当通讯处于正常状态时检测队列。
                        status = status == 0 ? status : OpenCom();
                        if (status == 0)
                        {
                            //如果队列为空，则发送请求状态指令
                            if (_sendQueue.IsEmpty)
                            {
                                // With nothing queued, each tick sends the frame returned by
                                // A_Request, so the controller is polled once a second.
                                var data = ElevCommandRendania.A_Request();
                                status = this.SendData(data);
                                if (Logger.WriteLog)
                                {
                                    Logger.GetRoot().Info(string.Format("SendData:{0},重发计数:{1};状态:{2};状态描述:{3}", BitConverter.ToString(data).Replace("-", " "), 0, status, ErrorCodeValues[status]));
                                }
                            }
                            //否则发送队列数据  需判断 等待时间 和重发次数
                            else
                            {
                                PackageInfo pi = null;
                                if (_sendQueue.TryDequeue(out pi))
                                {
                                    // A package is sent only while it has fewer than RepeatCount
                                    // attempts and is younger than PackageTimeout seconds;
                                    // otherwise it is dropped here without being requeued. With
                                    // RepeatCount 3, failures raise ResendCount to 1, 2 and then
                                    // 3, and the next dequeue discards the package.
                                    if (pi.ResendCount < RepeatCount && (DateTime.Now - pi.Time).TotalSeconds < this.PackageTimeout)
                                    {
                                        status = this.SendData(pi.Data);

                                        if (status != 0)//若发送失败，继续放入队列
                                        {
                                            pi.ResendCount += 1;
                                            pi.Status = status;
                                            pi.StatusMessage = ErrorCodeValues[status];
                                            // Failed packages go to the tail, so other queued
                                            // packages are tried before the retry.
                                            _sendQueue.Enqueue(pi);
                                        }
                                    }

                                    if (Logger.WriteLog)
                                    {
                                        // Status and StatusMessage are set only on failure, so a
                                        // package sent successfully on its first attempt logs
                                        // status 0 and no message text.
                                        Logger.GetRoot().Info(string.Format("SendData:{0},重发计数:{1};状态:{2};状态描述:{3}", BitConverter.ToString(pi.Data).Replace("-", " "), pi.ResendCount, pi.Status, pi.StatusMessage));

                                    }
                                }
                            }
                        }
                        //通讯接口异常，触发状态变更事件
                        else
                        {
                            // Reached when reopening failed. The failure is logged and reported on
                            // every tick until OpenCom succeeds, and with OpenCom's own
                            // notification, listeners receive it twice per tick.
                            if (Logger.WriteLog)
                            {
                                Logger.GetRoot().Info("串口通讯错误:" + ErrorCodeValues[status]);
                            }

                            try
                            {
                                if (OnStatusChanged != null)
                                {
                                    OnStatusChanged(this, new ElevCommEventArgs(null, status, ErrorCodeValues[status]));
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {


                    }

                }
            });
            // This thread and the dispatch thread (foreground by default) both keep the process
            // alive until Stop ends them.
            _sendThread.IsBackground = false;
            _sendThread.Start();

            _runningOpen = true;

            _openThread = new Thread(() =>
            {
                while (_runningOpen)
                {
                    // Only one frame is taken per one-second tick, so frames that arrive faster
                    // than that wait in the queue.
                    Thread.Sleep(1000);
                    try
                    {
                        byte[] data = null;

                        if (_receiveQueue.TryDequeue(out data))
                        {
                            if (Received != null)
                            {
                                // Frames are delivered on this dispatch thread, always with status
                                // 0.
                                Received(this, new ElevCommEventArgs(data, 0, ErrorCodeValues[0]));
                            }
                            if (Logger.WriteLog)
                            {
                                Logger.GetRoot().Info("receive:" + BitConverter.ToString(data).Replace("-", " "));
                            }
                        }
                    }
                    catch (Exception)
                    {


                    }

                }
            });
            _openThread.Start();

            return status;
        }

    }

    /// <summary>
    /// Queue entry for one outgoing frame; Time is the enqueue time and ResendCount counts failed
    /// attempts, and Start's send thread reads both.
    /// </summary>
    public class PackageInfo
    {
        public int ResendCount { get; set; }
        public DateTime Time { get; set; }
        public int Status { get; set; }
        public string StatusMessage { get; set; }
        public byte[] Data { get; set; }
    }
}
