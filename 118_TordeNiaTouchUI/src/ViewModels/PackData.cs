// Written for the build: parser of the upgrade notices the management site and the upgrade tool send to UDP 18800.
// A frame is 0xF5, a 2-byte type, a 2-byte big-endian length of all bytes after the head, a 6-byte address, a 2-byte
// big-endian command, the data, and a 2-byte check. Bytes gather until a whole frame stands; then bCmd is set and
// cmd, buf (the data) and dataLen hold that frame.
using System;
using System.Collections.Generic;

namespace TordeNia.Touch.UI.ViewModels
{
    public class PackData
    {
        private const byte Head = 0xF5;
        private const int FixedLength = 15;
        private readonly List<byte> _pending = new List<byte>();

        /// <summary>The upgrade notice's command (bytes 0x90 0x11), on which MainWindow.OnGetData runs CmdShell.bat.</summary>
        public const int UpgradeCmd = 0x9011;

        public bool bCmd;
        public int cmd;
        public byte[] buf = new byte[0];
        public int dataLen;

        public void ReceiveSpecifySize(byte[] data, int size)
        {
            for (var i = 0; i < size && i < data.Length; i++) _pending.Add(data[i]);
            while (_pending.Count > 0 && _pending[0] != Head) _pending.RemoveAt(0);
            if (_pending.Count < 5) return;
            var length = (_pending[3] << 8) | _pending[4];
            if (length + 1 < FixedLength)
            {
                _pending.RemoveAt(0);
                return;
            }
            if (_pending.Count < length + 1) return;
            var frame = _pending.GetRange(0, length + 1).ToArray();
            _pending.RemoveRange(0, length + 1);
            cmd = (frame[11] << 8) | frame[12];
            dataLen = length + 1 - FixedLength;
            buf = new byte[dataLen];
            Array.Copy(frame, 13, buf, 0, dataLen);
            bCmd = true;
        }
    }
}
