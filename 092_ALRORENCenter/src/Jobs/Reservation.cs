using System;

namespace ALROREN.Center.Jobs
{
    /// <summary>
    /// One row of the reservation table, with properties named after its columns.
    /// </summary>
    public class Reservation
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 小区
        /// </summary>
        public string xq { get; set; }

        /// <summary>
        /// 离开地址
        /// </summary>
        public string lgp { get; set; }

        /// <summary>
        /// 拜访地址
        /// </summary>
        public string pjp { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        public string licenseplate { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime starttime { get; set; }

        /// <summary>
        /// 离开时间
        /// </summary>
        public DateTime endtime { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string sign { get; set; }


        /// <summary>
        ///  是否免费
        /// </summary>
        public string sfmf { get; set; }

        
    }
}
