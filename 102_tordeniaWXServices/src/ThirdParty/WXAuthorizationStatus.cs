namespace tordenia.WXServices.ThirdParty
{
    /// <summary>
    /// 公众号对第三方平台的授权状态 (the AuthStatus values WXAuthEventHandler records)
    /// </summary>
    public enum WXAuthorizationStatus
    {
        Authorized = 1,
        Cancel = 2,
        UpdateAuthorized = 3,
    }

    /// <summary>
    /// 授权状态: the authorization manager's name for WXAuthorizationStatus
    /// </summary>
    public enum AuthorizationState
    {
        Authorized = WXAuthorizationStatus.Authorized,
        UpdateAuthorized = WXAuthorizationStatus.UpdateAuthorized,
        Cancel = WXAuthorizationStatus.Cancel,
    }

    /// <summary>
    /// 授权管理的结果码
    /// </summary>
    public enum ErrCode
    {
        OK = 0,
        NotFound = 404,
    }
}
