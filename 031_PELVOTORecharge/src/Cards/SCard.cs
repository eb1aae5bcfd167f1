namespace PELVOTO.Recharge.Cards
{
    /// <summary>
    /// 储值卡信息
    /// <remarks>
    /// 储值卡是可以循环充值的，不存在起始与结束时间
    /// </remarks>
    /// </summary>
    public class SCard : Card
    {
        /// <summary>
        /// 车类型
        /// </summary>
        public int CarType { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal Balance { get; set; }

        /// <summary>
        /// 车主姓名，数据库无此字段，自动获取关联表的Park_CustomerInfo
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 用户车牌号, 数据库无此字段，自动获取关联表的Park_CustomerInfo
        /// </summary>
        public string LicensePlate { get; set; }
    }
}
