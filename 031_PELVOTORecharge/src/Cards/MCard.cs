using System;

namespace PELVOTO.Recharge.Cards
{
    /// <summary>
    /// 月租卡信息
    /// </summary>
    public class MCard : Card
    {
        /// <summary>
        /// 有效期截止日期 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public DateTime ExpireDate { get; set; }

        /// <summary>
        /// 收费类别 1:停车类 2:费用类
        /// </summary>
        public int ChargeCategory { get; set; }

        /// <summary>
        /// 月租卡费用
        /// </summary>
        public decimal MonthlyRent { get; set; }

        /// <summary>
        /// 车主姓名，数据库无此字段，自动获取关联表的Park_CustomerInfo
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 车牌号，数据库无此字段，自动获取关联表的Park_CustomerInfo
        /// </summary>
        public string LicensePlate { get; set; }

        /// <summary>
        /// 泊位数量 
        /// </summary>
        public int Berth { get; set; }
    }
}
