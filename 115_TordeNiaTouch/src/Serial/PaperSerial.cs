using CCNET;

namespace TordeNia.Touch.Serial
{
    public static class PaperSerial
    {
        /// <summary>
        /// Set from outside this class; stays null until a caller assigns the acceptor instance, so
        /// readers must check for null first.
        /// </summary>
        public static Iccnet Icnet = null;
        /// <summary>
        /// 纸币开口
        /// </summary>
        public static bool PaperBol;
        /// <summary>
        /// 纸币器是否通讯成功
        /// </summary>
        public static bool IsCon = false;
        
        /// <summary>
        /// 硬币识别器通讯成功
        /// </summary>
        public static bool IsCashCoinsValue=false;
        /// <summary>
        /// 二维码支付成功
        /// </summary>
        public static bool IsPayPage = false;

        public static bool QRCodePoll = false;
    }
}
