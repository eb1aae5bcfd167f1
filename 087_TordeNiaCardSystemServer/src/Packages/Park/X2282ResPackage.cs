/*
 * Read-only view of the first 15 bytes of a reply payload: each byte property returns the byte at
 * a fixed offset 0 to 5 or 14, and CardPhysicNo renders bytes 6 to 13 as hex text. Each getter
 * reads Data when called, so a payload shorter than the offset asked for throws
 * IndexOutOfRangeException.
 */
namespace TordeNia.CardSystem.Server.Packages.Park
{
    public class X2282ResPackage:ResPackage
    {
        public X2282ResPackage()
        { 
        }

        /// <summary>
        /// 地感
        /// </summary>
        public byte GroundDetect
        {
            get
            {
                return Data[0];
            }
        }

        /// <summary>
        /// 车辆状态
        /// </summary>
        public byte CarType
        {
            get
            {
                return Data[1];
            }
        }

        /// <summary>
        /// 线圈状态
        /// </summary>
        public byte Gate
        {
            get
            {
                return Data[2];
            }
        }

        /// <summary>
        /// 控制器ID
        /// </summary>
        public byte Controller
        {
            get
            {
                return Data[3];
            }
        }

        /// <summary>
        /// 逻辑通道地址
        /// </summary>
        public byte LogicAddress
        {
            get
            {
                return Data[4];
            }
        }

        public byte CardPhysicType
        {
            get
            {
                return Data[5];
            }
        }

        public string CardPhysicNo
        {
            get
            {
                // Copies the eight bytes at offsets 6 to 13 in wire order before converting, so
                // the card number keeps the byte order the device sent.
                var bytes = new byte[]{Data[6], Data[7], Data[8],Data[9],Data[10],Data[11],Data[12],Data[13]};
                return BytesToHexString(bytes);
            }
        }

        public byte CardFuncType
        {
            get
            {
                return Data[14];
            }
        }
    }
}
