namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 请考设置键盘输入方式
    /// </summary>
    public class X2247ReqPackage : ReqPackage
    {
        /// <summary>
        /// One byte that selects the keypad input style.
        /// </summary>
        public X2247ReqPackage()
        {
            ReqRes = 0;
            Command = 0x2247;
            Data = new byte[1];
        }

        /// <summary>
        /// 1-Style0 2-Style1 3-Style2 4-data9 5-data12 6-data16
        /// </summary>
        public byte KeyBoardType
        {
            set 
            {
                Data[0] = value;
            }
        }
    }
}
