/*
 * Keeps a three-byte header in one buffer: device type at index 0, DID at 1 and command at 2. Each
 * property reads or writes its byte in place. The constructor sets the first two bytes to the
 * client and server defaults and leaves the command at zero.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    internal class CounsServerHeaderPackage
    {
        private byte[] _buffer;

        /// <summary>
        /// 获取报文数据位
        /// </summary>
        public byte[] Buffer { get { return _buffer; } internal set { _buffer = value; } }


        internal CounsServerHeaderPackage()
        {
            _buffer = new byte[3];

            DevType = (byte)DevTypes.Client;
            DID = (byte)DevAddrs.Server;
        }

        public byte DevType { get { return _buffer[0]; } set { _buffer[0] = value; } }
        /// <summary>
        /// 小区,总线号
        /// </summary>
        public byte DID { get { return _buffer[1]; } set { _buffer[1] = value; } }
        public byte Command { get { return _buffer[2]; } set { _buffer[2] = value; } }
    }
}
