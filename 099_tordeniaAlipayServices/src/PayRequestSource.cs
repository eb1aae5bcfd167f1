namespace tordenia.AlipayServices
{
    /// <summary>
    /// 支付请求来源 (stored on the order as an int)
    /// </summary>
    public enum PayRequestSource
    {
        Default = 0,
        TORDENIA = 1,
        XCX = 2,
    }
}
