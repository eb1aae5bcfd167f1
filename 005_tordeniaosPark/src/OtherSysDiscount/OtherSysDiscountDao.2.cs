namespace tordenia.os.Park.OtherSysDiscount
{
    /// <summary>
    /// 打折DAO接口
    /// </summary>
    public partial interface OtherSysDiscountDao
    {
    }
}
