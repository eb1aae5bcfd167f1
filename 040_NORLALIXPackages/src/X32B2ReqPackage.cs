/*
 * Builds request 0x32B2, which carries one upgrade frame for a driver board in a 67-byte payload.
 * The board number is at byte 0, a 2-byte sequence number at bytes 1-2 and 64 data bytes at 3-66.
 * The sequence number is also kept in a field and copied into the payload on each set.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32B2ReqPackage : ReqPackage
    {
        private ushort _upgradeDataSeqNo = 0;

        public X32B2ReqPackage()
            : base()
        {
            this.Command = 0x32B2;
            this.ReqRes = 0x00;
            this.Data = new byte[67];
        }

        public int DriverBoardNo
        {
            get { return this.Data[0]; }
            set
            {
                this.Data[0] = (byte)value;
            }
        }

        /// <summary>
        /// 升级数据帧的序号（第1包为3000）
        /// 最后一包的Bit15为1
        /// </summary>
        public ushort UpgradeDataSeqNo
        {
            get { return _upgradeDataSeqNo; }
            set
            {
                _upgradeDataSeqNo = value;
                byte[] temp = UShortToTwoByte(_upgradeDataSeqNo);
                // Only the value 1 is altered: bit 7 of its first byte is set and the field is
                // rebuilt from those bytes. The getter then returns the altered number, not the
                // one passed in.
                if (_upgradeDataSeqNo == 1)
                {
                    temp[0] = temp[0].SetBitValue(1, 7, 1);
                    _upgradeDataSeqNo = TwoByteToUShort(temp);
                }
                Array.Copy(temp, 0, Data, 1, 2);
            }
        }

        /// <summary>
        /// 升级数据帧的数据
        /// 64或小于64字节，如果小于64，用0xFF填充至64字节
        /// </summary>
        public byte[] UpgradeData
        {
            get
            {
                byte[] data = new byte[64];
                // Returns a new array, so changing it leaves the payload unchanged.
                Array.Copy(this.Data, 3, data, 0, 64);
                return data;
            }
            set
            {
                // More than 64 bytes makes Array.Copy throw. Ten bytes, for example, fill bytes
                // 3-12, and the loop sets bytes 13-66 to 0xFF.
                Array.Copy(value, 0, this.Data, 3, value.Length);
                if (value.Length < 64)
                {
                    for (int i = 3 + value.Length; i < 67; i++)
                    {
                        this.Data[i] = 0xFF;
                    }
                }
            }
        }
    }
}
