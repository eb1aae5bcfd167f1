/*
 * Sends an empty command 0x500C query and decodes the one-byte reply into eight flags, from
 * RightColor1 at bit position 0 through RightColor8 at 7, the same positions the 0x500B request
 * writes.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X500CReqPackage:ReqPackage
    {
        public X500CReqPackage()
        {
            Command = 0x500C;
            Data = new byte[0];
        }
    }
    /// <summary>
    /// 功规接口板临时查询屏设置
    /// </summary>
    public class X500CResPackage : ResPackage
    {
        public X500CResPackage()
        {
            // Data starts as one zero byte, so a new instance reads every flag as 0 until Data is
            // replaced.
            Data = new byte[1];
        }
        public int RightColor1
        {
            get
            {
                // Each getter reads one bit of byte 0, given by its position with width 1; no
                // other byte is examined.
                return Data[0].GetBitValue(0,1);
            }
        }
        public int RightColor2
        {
            get
            {
                return Data[0].GetBitValue(1,1);
            }
        }
        public int RightColor3
        {
            get
            {
                return Data[0].GetBitValue(2,1);
            }
        }
        public int RightColor4
        {
            get
            {
                return Data[0].GetBitValue(3,1);
            }
        }
        public int RightColor5
        {
            get
            {
                return Data[0].GetBitValue(4,1);
            }
        }
        public int RightColor6
        {
            get
            {
                return Data[0].GetBitValue(5,1);
            }
        }
        public int RightColor7
        {
            get
            {
                return Data[0].GetBitValue(6,1);
            }
        }
        public int RightColor8
        {
            get
            {
                return Data[0].GetBitValue(7,1);
            }
        }
    }
}
