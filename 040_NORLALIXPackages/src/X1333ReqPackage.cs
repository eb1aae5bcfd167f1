/*
 * Builds command 0x1333 requests that each carry one 64-byte frame of a USB upgrade file, preceded
 * by a two-byte frame sequence number. UpgradeData and SetUpgradeDataSeqNo write separate regions
 * of Data, so they can be called in either order.
 */
namespace NORLALIX.Packages {
    using TordeNia.CardSystem.Server.Packages;
    using System;

    /// <summary>USB升级文件分帧传输</summary>
    public class X1333ReqPackage : ReqPackage {
        /// <summary>实例化</summary>
        public X1333ReqPackage() {
            this.Command = 0x1333;
            this.ReqRes = 0x00;
            // Bytes 0-1 hold the sequence number and bytes 2-65 hold the upgrade data.
            this.Data = new byte[66];
        }

        private ushort _upgradeDataSeqNo = 0;
        private bool _lastUpgradeData = false;

        /// <summary>升级数据帧序号</summary>
        public ushort UpgradeDataSeqNo { get { return _upgradeDataSeqNo; } }

        /// <summary>升级数据</summary>
        public byte[] UpgradeData {
            get {
                var buf = new byte[64];
                Array.Copy(this.Data, 2, buf, 0, 64);
                return buf;
            }
            set {
                Array.Copy(value, 0, this.Data, 2, value.Length);
                if (value.Length < 64) {
                    // Short frames are padded with 0xff. A 10-byte chunk fills Data[2..11], and
                    // Data[12..65] become 0xff, so no bytes from an earlier frame remain.
                    for (int i = 2 + value.Length; i < this.Data.Length; i++) {
                        this.Data[i] = 0xff;
                    }
                }
            }
        }

        /// <summary>最后一帧升级数据</summary>
        public bool LastUpgradeData { get { return _lastUpgradeData; } }

        public void SetUpgradeDataSeqNo(ushort upgradeDataSeqNo, bool lastUpgradeData = false) {
            _upgradeDataSeqNo = upgradeDataSeqNo;
            _lastUpgradeData = lastUpgradeData;
            byte[] buf = this.UShortToTwoByte(_upgradeDataSeqNo);
            if (lastUpgradeData) {
                // The last-frame flag is set in the first sequence byte. The stored number is then
                // rebuilt from the changed bytes, so UpgradeDataSeqNo returns the flagged value.
                buf[0] = buf[0].SetBitValue(1, 7, 1);
                _upgradeDataSeqNo = this.TwoByteToUShort(buf);
            }
            Array.Copy(buf, 0, this.Data, 0, 2);
        }
    }
}
