/*
 * Sends one JSON request at a time to a device over TCP and blocks until the matching reply has
 * been reassembled. SendData<T> serializes the request, turns it into bytes through
 * HexConverter.ToMudHex, connects on demand and writes, then polls receiveCompleted every 5 ms
 * until ReceiveTimeout runs out. Meanwhile TCPCallBack, on an I/O callback thread, treats
 * successive reads as header, then length plus start of body, then more body, appending decoded
 * text until packageLength characters have arrived. The package fields are shared by both threads
 * and reset before each send, so one instance must not carry two requests at once.
 */
using MELTERIA.Unity.Common;
using Newtonsoft.Json;
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using MELTERIA.Unity.StringConverter;
using MELTERIA.WebUI.VideoCtrl.service;

namespace MELTERIA.WebUI.VideoCtrl.Core
{
    public class NetTCPClient
    {
        private Exception socketException;

        /// <summary>
        /// IP 地址
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// 控制器编号
        /// </summary>
        public string ControllerNo { get; set; }

        public int ConnTimeout { get; set; }

        /// <summary>
        /// Milliseconds SendData waits for a complete reply; defaults to 5000.
        /// </summary>
        public int ReceiveTimeout { get; set; } = 5*1000;

        //连接
        private CtrlTCPClient client = null;

        //连接超时。。。
        private ManualResetEvent connTimeoutMRE = new ManualResetEvent(false);

        //是否成功建立连接
        private bool IsConnectionSuccessful = false;

        /// <summary>
        /// Receive state for the current request: written by TCPCallBack, read by the wait loop in
        /// SendData, reset by InitPackageArgBeforeSend.
        /// </summary>
        private int packageIndex = 0;
        private int packageLength = 0;
        private string packageFullText = string.Empty;
        private string packageReqId = string.Empty;
        private bool receiveCompleted = false;

        public NetTCPClient(string ip,int port,int connTimeout=5*1000)
        {
            IP = ip;
            Port = port;
            ConnTimeout = connTimeout;

            client = new CtrlTCPClient();
        }

        private void InitPackageArgBeforeSend()
        {
            packageIndex = 0;
            packageLength = 0;
            packageFullText = string.Empty;
            packageReqId = string.Empty;
            receiveCompleted = false;
        }

        //建立套接字连接
        public bool Connect()
        {
            try
            {
                // The TcpClient is created lazily; when it is already connected nothing is started
                // and the read loop begun earlier keeps running.
                if (client.NetClient == null)
                {
                    client.NetClient = new TcpClient();
                }
                if (!client.NetClient.Connected)
                {
                        // Reset before BeginConnect so WaitOne only sees the signal from this
                        // attempt's ConnCallBack.
                        connTimeoutMRE.Reset();
                        client.NetClient.BeginConnect(IP, Port, new AsyncCallback(ConnCallBack), client.NetClient);

                    // A signal means the callback finished, successfully or not; running out of
                    // ConnTimeout milliseconds closes the client and throws TimeoutException.
                    if (connTimeoutMRE.WaitOne(ConnTimeout,false))
                    {
                        if (IsConnectionSuccessful)
                        {
                            client.SetName();
                            // A successful connection starts the single read loop; each
                            // TCPCallBack queues the next BeginRead, so it runs for the life of
                            // the connection.
                            client.NetClient.GetStream().BeginRead(client.buffer, 0, client.buffer.Length,
                                new AsyncCallback(TCPCallBack), client);
                            return true;
                        }
                        else
                        {
                            throw socketException;
                        }
                    }
                    else
                    {
                        client.NetClient.Close();
                        throw new TimeoutException("连接失败");
                    }



                }
            }
            catch
            {
                // Any failure disconnects the wrapper before the exception goes on to the caller.
                client.DisConnect();
                throw;
            }
            return client.NetClient.Connected;
        }



        //接收回调
        private void TCPCallBack(IAsyncResult ar)
        {
            var server = (CtrlTCPClient)ar.AsyncState;
            if (server.NetClient.Connected)
            {
                NetworkStream stream = server.NetClient.GetStream();
                try
                {
                    // EndRead returns the byte count, so only the bytes just received are copied
                    // out of the shared buffer; a count of 0 means the peer closed the stream and
                    // leads to DisConnect.
                    byte[] buffer = new byte[stream.EndRead(ar)];
                    Array.Copy(server.buffer, buffer, buffer.Length);

                    if (buffer.Length > 0)
                    {
                        packageIndex++;
                        //数据包分析
                        //第1次：标识、版本，4byte
                        //第2次：     长度，9位 + 5空格，[5~11)byte长度
                        //第3次：     数据正文。循环接收，直到收到 长度 个字节
                        StringBuilder stringBuilder = new StringBuilder();
                        // Bytes are rendered as space-separated two-digit hex, so four bytes take
                        // exactly 11 characters.
                        for (int i = 0; i < buffer.Length; i++)
                        {
                            stringBuilder.AppendFormat("{0:x2} ", buffer[i]);
                        }
                        var ret = stringBuilder.ToString().Trim();


                        //第1次：标识、版本，4byte                      
                        if (packageIndex == 1)
                        {                            
                            // The code assumes each read delivers exactly one protocol part; a
                            // first read other than the expected four-byte header drops the
                            // connection.
                            if (ret != "4d 55 44 3a")//MUD:
                            {
                                server.DisConnect();
                            }
                        }
                        //第2次：     长度，9位 + 5空格，[5~11)byte长度
                        else if (packageIndex == 2)
                        {
                            // The first four bytes of the second read are the body length, most
                            // significant byte first: e.g. "00 00 01 2c" becomes 0x0000012c, which
                            // is 300; the bytes after them are the start of the body.
                            string hexString = "0x" + ret.Substring(0, 11).Replace(" ", "");//49 32 30 32 30 32 31 38 38
                            packageLength = Convert.ToInt32(hexString, 16);

                            string hexStr = ret.Remove(0, 11).Trim();
                            var str = HexConverter.ConvertWhiteSpaceHexToString(hexStr);
                            ret = str;
                        }
                        else
                        {
                            ret= HexConverter.ConvertWhiteSpaceHexToString(ret);
                        }

                        // On the header read packageLength is still 0, so the header is never
                        // appended; later text is appended only while the body is short of
                        // packageLength.
                        if (packageFullText.Length < packageLength)
                        {
                            packageFullText += ret;
                        }

                        // Length counts decoded characters; the Length > 0 check keeps the reset
                        // state, where both values are 0, from counting as complete.
                        if (packageFullText.Length>0 && packageFullText.Length == packageLength)
                        {
                            receiveCompleted = true;
                        }

                        stream.BeginRead(server.buffer, 0, server.buffer.Length,
                            new AsyncCallback(TCPCallBack), server);
                    }
                    else
                    {
                        server.DisConnect();

                    }
                }
                catch (Exception ex)
                {
                    Global.WriteError(ex);
                    server.DisConnect();
                }
            }
            else
            {
                // No further read is queued here, so receiveCompleted stays false and a waiting
                // SendData ends by timeout.
                Logger.Error("连接已关闭");
            }
        }

        /// <summary>
        /// Completion callback for BeginConnect; it records the outcome for Connect to read once
        /// the event is set.
        /// </summary>
        private void ConnCallBack(IAsyncResult asyncResult)
        {
            try
            {
                // Cleared first so a success from an earlier attempt cannot be read.
                IsConnectionSuccessful = false;
                TcpClient netClient = asyncResult.AsyncState as TcpClient;
                // EndConnect runs only while the TcpClient still has its socket; otherwise success
                // stays false.
                if (netClient.Client != null)
                {
                    netClient.EndConnect(asyncResult);
                    IsConnectionSuccessful = true;//正常连接
                }
            }
            catch (Exception ex)
            {
                IsConnectionSuccessful = false;//连接有错误
                socketException = ex;
            }
            finally
            {
                // Set in finally so the wait in Connect is released on success and on failure
                // alike.
                connTimeoutMRE.Set();
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="req"></param>
        public T SendData<T>(VMudRequest req)
        {
            string json = JsonConvert.SerializeObject(req);
            string ret = SendData(json);

            // The reply is parsed twice: first as VMudResponse to check that req_id matches the
            // request, throwing on a mismatch, then into the caller's type.
            VMudResponse retDto = JsonConvert.DeserializeObject<VMudResponse>(ret);
            if (req.req_id != retDto.req_id)
            {
                throw new Exception("接收数据包错误");
            }

            return JsonConvert.DeserializeObject<T>(ret);
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="json"></param>
        private string SendData(string json)
        {
            InitPackageArgBeforeSend();
            string jsonHexString = HexConverter.ToMudHex(json);//转成16进制

            // ToMudHex yields space-separated hex tokens, each parsed as one byte, e.g. "7b" gives
            // 123.
            string[] rets = jsonHexString.Trim().Split(' ');
            byte[] sdata = new byte[rets.Length];
            int i = 0;
            foreach (var item in rets)
            {
                sdata[i++] = (byte)Convert.ToInt32(item, 16);
            }

            // The return value is not used; connection failures arrive as exceptions.
            Connect();//建立连接
            {
                NetworkStream ns = client.NetClient.GetStream();
                ns.Write(sdata, 0, sdata.Length);

                int timeout = ReceiveTimeout;

                // Waits in 5 ms steps: with the default 5000 ms the loop runs about 1000 times
                // before giving up, and Sleep can make the real wait longer.
                while (!receiveCompleted)
                {
                    int normalDelay = 5;
                    timeout = timeout - normalDelay;
                    if (timeout <= 0)
                    {
                        if (ns != null)
                        {
                            ns.Close();
                        }
                        if (client.NetClient.Connected)
                        {
                            client.NetClient.Close();
                        }
                        throw new TimeoutException($"连接设备 {IP}:{Port} 超时");
                    } 

                    System.Threading.Thread.Sleep(normalDelay);
                }
                return packageFullText;
            }
        }
    }
}
