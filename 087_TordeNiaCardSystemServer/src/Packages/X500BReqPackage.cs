/*
 * Builds the one-byte command 0x500B request, whose eight setters each write one bit of Data[0],
 * from RightColor1 at bit position 0 through RightColor8 at 7. The response type carries no body.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X500BReqPackage : ReqPackage
    {
        public X500BReqPackage() 
        {
            Command = 0x500b;
            Data = new byte[1];
        }
        public byte RightColor1
        {
            set{
                // Each setter passes the current byte to SetBitValue, so the eight flags are
                // combined in one byte rather than each replacing it.
                Data[0]=Data[0].SetBitValue(value,0,1);
            }
        }
        public byte RightColor2
        {
            set
            {
                Data[0] = Data[0].SetBitValue(value, 1, 1);
            }
        }
        public byte RightColor3
        {
            set
            {
                Data[0] = Data[0].SetBitValue(value, 2, 1);
            }
        }
        public byte RightColor4
        {
            set
            {
                Data[0] = Data[0].SetBitValue(value, 3, 1);
            }
        }
        public byte RightColor5
        {
            set
            {
                Data[0] = Data[0].SetBitValue(value, 4, 1);
            }
        }
        public byte RightColor6
        {
            set
            {
                Data[0] = Data[0].SetBitValue(value, 5, 1);
            }
        }
        public byte RightColor7
        {
            set
            {
                Data[0] = Data[0].SetBitValue(value, 6, 1);
            }
        }
        public byte RightColor8
        {
            set
            {
                Data[0] = Data[0].SetBitValue(value,7,1);
            }
        }
    }
    /// <summary>
    /// 功规接口板临时屏设置
    /// </summary>
    public class X500BResPackage : ResPackage
    {
        public X500BResPackage()
        {
            // The reply has no body, so Data starts as an empty array.
            Data = new byte[0];
        }
    }
}
