using tordenia.os.Util;

namespace tordenia.os.Custom.SHHQV2
{
    /// <summary>
    /// 心跳参数类
    /// </summary>
    public class HeartbeatParam
    {
        /// <summary>
        /// 累计入场数量
        /// </summary>
        public int totalArrived { set; get; }

        /// <summary>
        /// 累计离场数量
        /// </summary>
        public int totalLeft { set; get; }

        /// <summary>
        /// 余位总数
        /// </summary>
        public int freeBerth { set; get; }

        /// <summary>
        /// 数据时间
        /// </summary>
        public long dataTime { set; get; }

        /// <summary>
        /// 签名
        /// </summary>
        public string sign { set; get; }

        /// <summary>
        /// 签名
        /// </summary>
        public void Sign()
        {
            string str = null;
            // The order is password, dataTime, freeBerth, totalArrived, totalLeft. For example,
            // "k", 1700, 5, 10 and 8 give "k17005108". Call this after every field is set, because
            // the sign is not refreshed on later changes.
            str = SHHQV2Config.Password + dataTime + freeBerth + totalArrived + totalLeft;

            //md5加密，32位小写 
            string md5Str = SecurityUtil.MD5Encrypt32(str);

            //签名码 
            sign = md5Str;
        }
    }
}
