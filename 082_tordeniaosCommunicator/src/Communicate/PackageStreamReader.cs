/*
 * Turns chunks of received bytes into parsed packages, keeping any incomplete tail in _msgBuffer
 * so it is joined in front of the next chunk. Each call copies the new bytes and, depending on
 * ServerConfig, either logs them as text or converts them from hex text to binary. It then appends
 * them to the held bytes and calls PackageParser.GetPackage repeatedly, which advances a shared
 * cursor. Bytes up to the last complete package are dropped from _msgBuffer. Both overloads share
 * this state, so one reader serves one continuous stream.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.Communicator.Communicate
{
    public class PackageStreamReader
    {
        /// <summary>
        /// Carries bytes between calls: the unconsumed tail of earlier reads, which the next call
        /// prefixes to its new data.
        /// </summary>
        public byte[] _msgBuffer;

        private PackageParser _packageParser;

        public PackageStreamReader(PackageParser packageParser)
        {
            _packageParser = packageParser;
        }

        public virtual List<tordenia.os.Communicator.Packages.Package> ReadPackage(byte[] msgBuffer, int receiveEnd)
        {
            List<tordenia.os.Communicator.Packages.Package> _packages = new List<tordenia.os.Communicator.Packages.Package>();
            int cursor = 0;//当前解析位置
            int lastCursor = 0;//上一个解析位置。
            // Only the first receiveEnd bytes are taken, so receiveEnd must not exceed
            // msgBuffer.Length or Array.Copy throws.
            byte[] buffer = new byte[receiveEnd];
            Array.Copy(msgBuffer, 0, buffer, 0, buffer.Length);
            // With PackFlag set, the bytes are only decoded for logging and stay unchanged.
            if (ServerConfig.PackFlag)
            {
                string str = System.Text.Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(buffer);
                tordenia.os.Util.Logger.GetRoot().Debug("接收到报文：\r\n" + str);
                receiveEnd = buffer.Length;
            }
            else if (ServerConfig.PackageConfig.SendString)
            {
                string str = System.Text.Encoding.UTF8.GetString(buffer);
                // With SendString set, the peer sends hex text, so the bytes become binary here
                // and receiveEnd switches to the converted length.
                buffer = tordenia.os.Util.ExternalBitConverter.GetBytesFromHexStr(str);
                receiveEnd = buffer.Length;
                Logger.GetRoot().Debug("接收到报文(转换后)：\r\n" + BitConverter.ToString(buffer).Replace("-", " "));
            }
            // The new bytes go after any held tail, so a package split across two reads is parsed
            // whole.
            if (_msgBuffer == null || _msgBuffer.Length == 0)
            {
                _msgBuffer = buffer;
            }
            else
            {
                byte[] temp = new byte[_msgBuffer.Length + buffer.Length];
                Array.Copy(_msgBuffer, 0, temp, 0, _msgBuffer.Length);
                Array.Copy(buffer, 0, temp, _msgBuffer.Length, buffer.Length);
                _msgBuffer = temp;
            }
            // The loop is bounded by the length of the joined buffer, so data carried over from
            // an earlier read is parsed through to the end.
            while (cursor < _msgBuffer.Length)
            {
                // GetPackage moves cursor forward by reference, and a null result ends parsing of
                // this buffer.
                tordenia.os.Communicator.Packages.Package package = _packageParser.GetPackage(_msgBuffer, ref cursor);
                if (package == null)
                    break;
                // lastCursor marks the end of the last complete package, which is where kept bytes
                // start.
                lastCursor = cursor;
                Logger.GetRoot().Debug("获取报文：\r\n" + package.ToXml());
                _packages.Add(package);
            }

            // Equal cursors mean nothing follows the last parsed package, so nothing is held. With
            // no package parsed and cursor still 0, the held bytes are cleared as well.
            if (lastCursor == cursor)
            {
                _msgBuffer = null;
            }
            else if (lastCursor > 0)
            {
                // Example: with a 30-byte buffer holding two 10-byte packages, a third call that
                // moves cursor to 25 and returns null leaves lastCursor at 20, so 10 bytes are
                // kept.
                byte[] temp = new byte[_msgBuffer.Length - lastCursor];
                Array.Copy(_msgBuffer, lastCursor, temp, 0, temp.Length);
                _msgBuffer = temp;
            }

            return _packages;
        }

        public virtual List<tordenia.os.Communicator.Packages.Package> ReadPackage(byte[] msgBuffer, int receiveEnd, string topic, string tag, string bizType)
        {
            List<tordenia.os.Communicator.Packages.Package> _packages = new List<tordenia.os.Communicator.Packages.Package>();
            int cursor = 0;//当前解析位置
            int lastCursor = 0;//上一个解析位置。
            // This overload copies all of msgBuffer, whatever receiveEnd says.
            byte[] buffer = new byte[msgBuffer.Length];
            Array.Copy(msgBuffer, 0, buffer, 0, buffer.Length);
            if (ServerConfig.PackFlag)
            {
                string str = System.Text.Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(buffer);
                tordenia.os.Util.Logger.GetRoot().Debug("接收到报文：\r\n" + str);
                receiveEnd = buffer.Length;
            }
            else if (ServerConfig.PackageConfig.SendString)
            {
                string str = System.Text.Encoding.UTF8.GetString(buffer);
                buffer = tordenia.os.Util.ExternalBitConverter.GetBytesFromHexStr(str);
                receiveEnd = buffer.Length;
                Logger.GetRoot().Debug("接收到报文(转换后)：\r\n" + BitConverter.ToString(buffer).Replace("-", " "));
            }
            if (_msgBuffer == null || _msgBuffer.Length == 0)
            {
                _msgBuffer = buffer;
            }
            else
            {
                byte[] temp = new byte[_msgBuffer.Length + buffer.Length];
                Array.Copy(_msgBuffer, 0, temp, 0, _msgBuffer.Length);
                Array.Copy(buffer, 0, temp, _msgBuffer.Length, buffer.Length);
                _msgBuffer = temp;
            }
            // The bound here is receiveEnd, which counts only this call's new bytes, not any held
            // tail.
            while (cursor < receiveEnd)
            {
                // topic, tag and bizType pass straight to the parser's matching overload.
                tordenia.os.Communicator.Packages.Package package = _packageParser.GetPackage(_msgBuffer, ref cursor, topic, tag, bizType);
                if (package == null)
                    break;
                lastCursor = cursor;
                Logger.GetRoot().Debug("获取报文：\r\n" + package.ToXml());
                _packages.Add(package);
            }

            // Trimming follows the same rules as the first overload.
            if (lastCursor == cursor)
            {
                _msgBuffer = null;
            }
            else if (lastCursor > 0)
            {
                byte[] temp = new byte[_msgBuffer.Length - lastCursor];
                Array.Copy(_msgBuffer, lastCursor, temp, 0, temp.Length);
                _msgBuffer = temp;
            }

            return _packages;
        }
    }
}
