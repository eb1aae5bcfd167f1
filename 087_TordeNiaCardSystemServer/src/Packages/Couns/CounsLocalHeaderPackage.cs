/*
 * Keeps the twelve-byte frame header in one buffer, and each property reads or writes its bytes in
 * place. The layout is device type, DID, three code bytes, a four-part dotted address at 5–8, a
 * two-byte flow number at 9–10 and the command at 11. CounsLocalBytePack fills this header when
 * packing and reads it back when unpacking.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    /// <summary>
    /// 东方包头类
    /// </summary>
    internal class CounsLocalHeaderPackage
    {
        private byte[] _buffer;
        private CounsByteConvert _convert;

        internal CounsLocalHeaderPackage(CounsByteConvert convert)
        {
            _convert = convert;
            _buffer = new byte[12];

            DevType = (byte)DevTypes.Client;
            DID = (byte)DevAddrs.Server;
        }

        /// <summary>
        /// 获取报文数据位
        /// </summary>
        public byte[] Buffer { get { return _buffer; } internal set { _buffer = value; } }

        /// <summary>
        /// 04通讯器、小区通讯总线、门口通讯总线
        /// </summary>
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
                // A null or empty code leaves bytes 2–4 as they were, which is zero in a new
                // header.
                if (string.IsNullOrEmpty(value)) { return; }
                byte[] code = _convert.CodeToBytes(value);
                _buffer[2] = code[0];
                _buffer[3] = code[1];
                _buffer[4] = code[2];
            }
        }
        public string DestAddr2
        {
            get
            {
                return string.Format("{0}.{1}.{2}.{3}", _buffer[5], _buffer[6], _buffer[7], _buffer[8]);
            }
            set
            {
                // Empty input leaves bytes 5–8 unchanged. Each of the first four dot-separated
                // parts becomes one byte, and any parts after the fourth are ignored. Fewer than
                // four parts, non-numeric text or a part over 255 is rethrown as a plain Exception
                // that carries the value.
                if (string.IsNullOrEmpty(value)) { return; }
                try
                {
                    string[] items = value.Split('.');
                    _buffer[5] = Convert.ToByte(items[0]);
                    _buffer[6] = Convert.ToByte(items[1]);
                    _buffer[7] = Convert.ToByte(items[2]);
                    _buffer[8] = Convert.ToByte(items[3]);
                }
                catch (Exception)
                {
                    throw new Exception("无效的目的地址:" + value);
                }
            }
        }

        public ushort FlowNo
        {
            get
            {
                byte[] flowbu = new byte[] { _buffer[9], _buffer[10] };
                return _convert.TwoByteToUshort(flowbu);
            }
            set
            {
                // The two bytes come from UshortToTwoByte and are read back by TwoByteToUshort, so
                // both directions rely on the same converter's byte order.
                byte[] bts = _convert.UshortToTwoByte(value);
                _buffer[9] = bts[0];
                _buffer[10] = bts[1];
            }
        }
        public byte Command { get { return _buffer[11]; } set { _buffer[11] = value; } }
    }
}
