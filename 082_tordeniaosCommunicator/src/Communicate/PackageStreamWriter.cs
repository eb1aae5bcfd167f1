/*
 * Sends packages in batches: Next packs the next group of queued packages into one byte buffer,
 * and a WritePackage overload then sends that buffer over a TCP socket, a WebSocket, or an ONS
 * message producer. _sendedCount persists across calls, so repeated Next calls walk through the
 * list in order until it is used up. Setting NeedRetry makes the following Next keep the previous
 * buffer so it is sent again. Every WritePackage clears NeedRetry. Next must run before any
 * WritePackage, since only Next fills _sendBuffer.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using tordenia.os.Util.ONSMQ;


namespace tordenia.os.Communicator.Communicate
{
    public class PackageStreamWriter
    {
        private readonly List<tordenia.os.Communicator.Packages.Package> _packages;
        private byte[] _sendBuffer;
        /// <summary>
        /// Index of the next package to pack. It is never reset, so a writer goes through its list
        /// only once.
        /// </summary>
        private int _sendedCount;

        /// <summary>
        /// 是否重发标志;
        /// </summary>
        private bool needRetry;
        /// <summary>
        /// When true, Next returns true without packing, so the previous _sendBuffer and
        /// SendedPackages are reused. The caller must set it again after each failed send.
        /// </summary>
        public bool NeedRetry
        {
            get { return needRetry; }
            set { needRetry = value; }
        }

        /// <summary>
        /// 每次发送最大报文数
        /// </summary>
        private int maxCountOnEverySend;
        public int MaxCountOnEverySend
        {
            get { return maxCountOnEverySend; }
            private set { maxCountOnEverySend = value; }
        }

        /// <summary>
        /// 已发送的报文
        /// </summary>
        private List<tordenia.os.Communicator.Packages.Package> sendedPackages;
        public List<tordenia.os.Communicator.Packages.Package> SendedPackages
        {
            get { return sendedPackages; }
            private set { sendedPackages = value; }
        }

        public PackageStreamWriter(tordenia.os.Communicator.Packages.Package package)
        {
            _packages = new List<tordenia.os.Communicator.Packages.Package>(1);
            _packages.Add(package);
            // A limit of 0 means no limit, so the single package goes out in the first batch.
            MaxCountOnEverySend = 0;
        }

        public PackageStreamWriter(List<tordenia.os.Communicator.Packages.Package> packages)
            : this(packages, 0)
        {
        }

        /// <summary>
        /// 以maxCountOnEverySend为单位组织报文发送
        /// </summary>
        /// <param name="packages"></param>
        /// <param name="maxCountOnEverySend">最大报文打包数</param>
        public PackageStreamWriter(List<tordenia.os.Communicator.Packages.Package> packages, int maxCountOnEverySend)
        {
            // The caller's list is stored, not copied, so later changes to it are seen by Next.
            _packages = packages;
            MaxCountOnEverySend = maxCountOnEverySend;
        }

        public void WritePackage(Socket socket)
        {
            NeedRetry = false;
            // BitConverter.ToString throws on a null array, so calling this before Next fails
            // here.
            Logger.GetRoot().Debug("正在发送报文(转换前)：\r\n" + BitConverter.ToString(_sendBuffer).Replace("-", " "));
            byte[] sendData = _sendBuffer;
            if (ServerConfig.PackageConfig.SendString)
            {
                // Example: bytes 0A FF become the text "0AFF", sent as 4 UTF-8 bytes.
                sendData = System.Text.Encoding.UTF8.GetBytes(BitConverter.ToString(_sendBuffer).Replace("-", ""));
                Logger.GetRoot().Debug("正在发送报文(转换后)：\r\n" + BitConverter.ToString(sendData).Replace("-", " "));
            }
            socket.Send(sendData);
        }

        public void WritePackage(WebSocket4Net.WebSocket socket)
        {
            NeedRetry = false;
            // The branches are the reverse of the TCP overload: without SendString, a binary frame
            // of hex text is sent; with it, the raw buffer is sent as a UTF-8 text message.
            if (!ServerConfig.PackageConfig.SendString)
            {
                Logger.GetRoot().Debug("正在发送报文(转换前)：\r\n" + System.Text.Encoding.UTF8.GetString(_sendBuffer));
                byte[] hexBuffer = System.Text.Encoding.UTF8.GetBytes(BitConverter.ToString(_sendBuffer).Replace("-", ""));
                Logger.GetRoot().Debug("正在发送报文(转换后)：\r\n" + BitConverter.ToString(hexBuffer).Replace("-", " "));
                socket.Send(hexBuffer, 0, hexBuffer.Length);
            }
            else
            {
                Logger.GetRoot().Debug("正在发送报文(转换后)：\r\n" + System.Text.Encoding.UTF8.GetString(_sendBuffer));
                string sendStr = System.Text.Encoding.GetEncoding("UTF-8").GetString(_sendBuffer);
                socket.Send(sendStr);
            }
        }

        /// <summary>
        /// 基于onsMQ写报文-2016-8-26
        /// <para>return 0;/发送正常</para>
        /// <para>return 1;/发送失败</para>
        /// <para>return 2;/发送异常</para>
        /// </summary>
        /// <param name="produce">onsmq--生产者</param>
        /// <param name="orderProduce">onsmq--顺序生产者</param>
        /// <param name="onsTopic">消息主题</param>
        /// <param name="tag">主题分类</param>
        /// <param name="msgType">[2016-11-04]--消息类型[1-普通消息[默认]；2-顺序消息]</param>
        public int WritePackage(Producer produce, OrderProducer orderProduce, string onsTopic, string tag, int msgType)
        {
            NeedRetry = false;

            int result = 1;//return 0;发送正常；return 1;发送失败；return 2;发送异常；
            try
            {
                Message msg = new Message();
                msg.setTopic(onsTopic);//该消息的主题名
                msg.setTag(tag);//每条消息给定标签，用于区分同一主题下相关联的消息。
                msg.setBody(_sendBuffer, _sendBuffer.Length);
                string Serial = Guid.NewGuid().ToString();
                msg.setKey(Serial);

                // The id is preset to "0" so that an unchanged result counts as a failure.
                SendResultONS sendResult = new SendResultONS();
                sendResult.setMessageId("0");
                try
                {
                    // msgType 1 uses the normal producer, and any other value uses the ordered
                    // producer, which also gets the GUID used as the message key.
                    sendResult = (msgType == 1) ? produce.send(msg) : orderProduce.send(msg, Serial);

                    // A returned message id of "0" is treated as a failed send.
                    result = sendResult.getMessageId() == "0" ? 1 : 0;
                    if (result == 0)
                    {
                        Logger.GetRoot().Info(string.Format("[ONS-MQ]发送{0}成功(上行):...数据={1}", (msgType == 1) ? "普通消息" : "顺序消息", System.Text.Encoding.GetEncoding("UTF-8").GetString(_sendBuffer)));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("[ONS-MQ]发送{0}失败(上行):...数据={1}", (msgType == 1) ? "普通消息" : "顺序消息", System.Text.Encoding.GetEncoding("UTF-8").GetString(_sendBuffer)));
                    }
                }
                catch (Exception e)
                {
                    result = 2;
                    Logger.GetRoot().Error(string.Format("[ONS-MQ]发送{0}失败(上行):...数据={1},error={2}", (msgType == 1) ? "普通消息" : "顺序消息", System.Text.Encoding.GetEncoding("UTF-8").GetString(_sendBuffer), e.Message));
                }
            }
            catch (Exception ex)
            {
                // Failures while building the message land here and leave result at 1.
                Logger.GetRoot().Error(string.Format("[ONS-MQ]发送消息时发生错误:...{0}", ex.Message));
            }
            return result;
        }

        public bool Next()
        {
            if (NeedRetry) return true;
            // A null or empty list gives no batch at all, so the caller's send loop stops.
            if (_packages == null || _packages.Count == 0) return false;

            List<byte> temp = new List<byte>();

            SendedPackages = new List<tordenia.os.Communicator.Packages.Package>();

            // Example: 5 packages with a limit of 2 give batches of 2, 2 and 1; a fourth call
            // packs nothing and returns false. A negative limit packs nothing.
            for (var i = 0; (i < MaxCountOnEverySend || MaxCountOnEverySend == 0) && _sendedCount < _packages.Count; i++, _sendedCount++)
            {
                byte[] buffer = _packages[_sendedCount].Pack();
                tordenia.os.Util.Logger.GetRoot().Debug("打包报文：\r\n" + _packages[_sendedCount].ToXml());
                temp.AddRange(buffer);
                SendedPackages.Add(_packages[_sendedCount]);
            }
            _sendBuffer = temp.ToArray();
            // Returns false once every package has been sent, or when no package was packed
            // because of the limit or its packed bytes were empty.
            return temp.Count > 0;
        }
    }
}
