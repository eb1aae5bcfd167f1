namespace tordenia.WXServices
{
    /// <summary>
    /// There are no explicit values, so declaration order sets 0, 1, 2. Reordering changes any
    /// stored number.
    /// </summary>
    public enum WXMerchantMode
    {
        //普通商户模式
        NormalMerchant,
        //特约商户模式
        SpecialMerchant,
        //服务商模式
        ServiceProvider
    }
}
