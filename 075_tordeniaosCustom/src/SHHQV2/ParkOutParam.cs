using tordenia.os.Util;

namespace tordenia.os.Custom.SHHQV2
{
    /// <summary>
    /// 离开停车场参数类
    /// </summary>
    public class ParkOutParam
    {
        /// <summary>
        /// 触发序列号，同进编号接口的序列号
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
        /// 停车时间（单位:分钟）
        /// </summary>
        public long parkingTime { set; get; }

        /// <summary>
        /// 第三方停车场类型
        /// </summary>
        public int parkType { set; get; }

        /// <summary>
        /// 余位总数
        /// </summary>
        public int freeBerth { set; get; }

        /// <summary>
        /// 缴费金额
        /// </summary>
        public int payMoney { set; get; }

        /// <summary>
        /// 出场开闸方式：0-费用为0，1-费用大于0，2-余位开闸，3-车牌开闸，4-其它方式开闸
        /// </summary>
        public string payType { set; get; }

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
            // Field order is fixed and must match the platform. Here laneType is signed, although
            // ParkInParam does not sign it. seq, parkType and payType are left out. For example,
            // "k"+1700+5+2+30+0+"A1"+1 gives "k1700523001A1" followed by "1".
            str = SHHQV2Config.Password + dataTime + freeBerth + laneType + parkingTime + payMoney + plateId + vehicleType;

            //md5加密，32位小写 
            string md5Str = SecurityUtil.MD5Encrypt32(str);

            //签名码 
            sign = md5Str;
        }

    }
}
