/*
 * Keeps a six-byte header in one buffer, and each property reads or writes its bytes in place. The
 * device type is at index 0, DID at 1, a three-byte code at 2–4 and the command at 5. The code is
 * converted through the CounsByteConvert passed to the constructor.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    internal class CounsClientHeaderPackage
    {
        private byte[] _buffer;
        private CounsByteConvert _convert;

        /// <summary>
        /// 获取报文数据位
        /// </summary>
        public byte[] Buffer { get { return _buffer; } internal set { _buffer = value; } }


        internal CounsClientHeaderPackage(CounsByteConvert convert)
        {
            _convert = convert;
            _buffer = new byte[6];

            DevType = (byte)DevTypes.Client;
            DID = (byte)DevAddrs.Server;
        }

        public byte DevType { get { return _buffer[0]; } set { _buffer[0] = value; } }
        public byte DID { get { return _buffer[1]; } set { _buffer[1] = value; } }
        public string Code
        {
            get
            {
                byte[] codebu = new byte[3];
                Array.Copy(_buffer, 2, codebu, 0, codebu.Length);
                return _convert.BytesToCode(codebu).ToString();
            }
            set
            {
                // CodeToBytes must return at least three bytes, because only the first three are
                // stored and the rest are dropped.
                byte[] code = _convert.CodeToBytes(value);
                _buffer[2] = code[0];
                _buffer[3] = code[1];
                _buffer[4] = code[2];
            }
        }
        public byte Command { get { return _buffer[5]; } set { _buffer[5] = value; } }
    }
}
