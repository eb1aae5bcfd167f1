/*
 * Receives queue messages, turns each body into packages through the connection's reader, stores
 * the response packages with the connection's package manager, and reports the result through the
 * connection's receive callback. The connection object is shared state: its MsgBuffer and its
 * reader's buffer are overwritten or cleared on every message. Processing is therefore serialized
 * by a static lock. Parse errors are logged and turned into exception packages instead of being
 * rethrown.
 */
using tordenia.os.Communicator.Packages;
using System;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Communicator.Communicate
{
    public class MyMsgListener : tordenia.os.Util.ONSMQ.MessageListener
    {
        private ClientConnectionOnsMq _clientConnectionOnsMq { get; set; }
        /// <summary>
        /// Static, so all listener instances share one lock, and concurrent deliveries, even on
        /// different connections, are handled one at a time.
        /// </summary>
        private static readonly object locker = new object();
        public MyMsgListener(ClientConnectionOnsMq clientConnectionOnsMq)
        {
            _clientConnectionOnsMq = clientConnectionOnsMq;
        }

        ~MyMsgListener()
        {
        }

        public override tordenia.os.Util.ONSMQ.Action consume(tordenia.os.Util.ONSMQ.Message value, tordenia.os.Util.ONSMQ.ConsumeContext context)
        {
            lock (locker)
            {

                byte[] bytes;
                string topic;
                string tag;
                string bizType;
                topic = value.getTopic();
                tag = value.getTag();
                bizType = value.getUserProperties("biz_type");

                bytes = null;
                List<Package> packages = null;
                // The connection's buffer is replaced for each message, and the previous contents
                // are dropped before the new body is encoded.
                _clientConnectionOnsMq.MsgBuffer = null;

                _clientConnectionOnsMq.MsgBuffer = System.Text.Encoding.UTF8.GetBytes(value.getBody());
                // An empty body skips parsing and the callback entirely, but the message is still
                // committed below.
                if (_clientConnectionOnsMq.MsgBuffer.Length > 0)
                {
                    try
                    {
                        bytes = new byte[_clientConnectionOnsMq.MsgBuffer.Length];
                        Array.Copy(_clientConnectionOnsMq.MsgBuffer, 0, bytes, 0, bytes.Length);
                    }
                    catch (Exception ex)
                    {
                        Util.Logger.GetRoot().Error(string.Format("接收到异常报文：\r\n{0}", ex.Message));
                    }
                    RecievedStatus recievedStatus;
                    try
                    {
                        recievedStatus = RecievedStatus.Success;

                        // Passes the private copy together with the shared buffer's length; both
                        // lengths match because the copy was sized from that buffer.
                        packages = _clientConnectionOnsMq.Reader.ReadPackage(bytes, _clientConnectionOnsMq.MsgBuffer.Length, topic, tag, bizType);
                        if (packages != null)
                        {
                            foreach (Package package in packages)
                            {
                                // Only responses are kept here; request packages parsed from the
                                // same message still reach the callback but are not saved.
                                if (!package.IsRequest)
                                {
                                    _clientConnectionOnsMq.PackageManager.SaveOnsPack(package);
                                }
                            }

                        }
                    }
                    catch (PackageException pe)
                    {
                        if (ServerConfig.PackFlag)
                        {
                            // With PackFlag set, the body is logged as text decoded with the
                            // configured encoding; otherwise it is logged as hex bytes separated
                            // by spaces, e.g. {0x01, 0xAB} becomes "01 AB".
                            Util.Logger.GetRoot().Error(string.Format("接收到异常报文：\r\n{0}", System.Text.Encoding.GetEncoding(Util.Config.Get("config.server.Encoding")).GetString(_clientConnectionOnsMq.MsgBuffer)));
                        }
                        else
                            Util.Logger.GetRoot().Error(string.Format("接收到异常报文：\r\n{0}", BitConverter.ToString(bytes).Replace("-", " ")));
                        // Clears the reader's buffer so bytes left from the failed message do not
                        // carry into the next parse.
                        _clientConnectionOnsMq.Reader._msgBuffer = null;
                        packages = new List<Package>();

                        if (ServerConfig.PackFlag)
                            packages.Add(new ExceptionPackage(_clientConnectionOnsMq.MsgBuffer));
                        else
                        {
                            // Outside PackFlag mode, the exception package carries the parser's
                            // error code and is sent back over the connection right away, as well
                            // as being passed to the callback.
                            packages.Add(new ExceptionPackage(pe.ErrorCode, _clientConnectionOnsMq.MsgBuffer, 0));

                            _clientConnectionOnsMq.Send(packages, "ERROR", "ERROR", 2, 0);

                        }
                        recievedStatus = RecievedStatus.Failed;

                        Util.Logger.GetRoot().Error(pe);
                    }
                    catch (Exception ex)
                    {
                        // For other errors, packages keeps whatever it held at the failure: null
                        // if ReadPackage threw, or the parsed list if saving threw.
                        recievedStatus = RecievedStatus.Failed;
                        _clientConnectionOnsMq.Reader._msgBuffer = null;
                        Util.Logger.GetRoot().Error("解析接收到的报文时发生错误。", ex);
                    }
                    // Called with Success and the parsed list, which may be null, or with Failed
                    // and the error packages or partial result.
                    _clientConnectionOnsMq.ReceivedCallBack(packages, recievedStatus);
                }

                // The commit action is returned after both the success and the failure paths.
                return tordenia.os.Util.ONSMQ.Action.CommitMessage;
            }
        }
    }
}
