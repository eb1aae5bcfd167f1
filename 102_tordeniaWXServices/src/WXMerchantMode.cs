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
        ServiceProvider,
        //银行子商户模式 (the caller 089 AppUtil keys it by SubPartner, as the special merchant)
        BankSubMerchant,
        //the name 089 AppUtil uses for the special (sub) merchant
        SubMerchant = SpecialMerchant
    }
}
