using tordenia.os.Util;

namespace tordenia.os.Custom.SHHQV2
{
    /// <summary>
    /// 到达停车场参数类
    /// </summary>
    public class ParkInParam
    {
        /// <summary>
        /// 触发序列号
        /// </summary>
        public string seq { set; get; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string plateId { set; get; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        public int vehicleType { set; get; }

        /// <summary>
        /// 车道类型
        /// </summary>
        public int laneType { set; get; }

        /// <summary>
        /// 余位总数
        /// </summary>
        public int freeBerth { set; get; }
    
        /// <summary>
        /// 第三方停车场类型
        /// </summary>
        public int parkType { set; get; }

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
            // The platform recomputes this hash, so the concatenation order must stay exactly as
            // written. seq, laneType and parkType are not part of the signature. For example,
            // password "k", dataTime 1700, freeBerth 5, plateId "A1" and vehicleType 1 give
            // "k17005A11".
            str = SHHQV2Config.Password + dataTime + freeBerth + plateId + vehicleType;

            //md5加密，32位小写 
            string md5Str = SecurityUtil.MD5Encrypt32(str);

            //签名码 
            sign = md5Str;
        }
    }
}
