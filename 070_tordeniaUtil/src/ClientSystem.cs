namespace tordenia.Util
{
    /// <summary>
    /// Values count up from 0, so WxMini is 4, while Other is fixed at 99.
    /// </summary>
    public enum ClientSystem : int
    {
        CATone=0,
        WX,
        Ali,
        CAToneAdmin,
        WxMini,
        Other=99
    }
}
