// Written for the build: the result codes WxPlatformBusiness sets, standing nowhere in the tree.
namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 成功 0 and 记录已存在 2 are the numbers the WeChat event handler (102) tests; 失败 takes 1, as ErrCode does elsewhere.
    /// </summary>
    public enum EnumErrCode
    {
        成功 = 0,
        失败 = 1,
        记录已存在 = 2
    }
}
