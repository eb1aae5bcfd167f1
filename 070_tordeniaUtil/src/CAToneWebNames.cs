namespace tordenia.Util
{
    /// <summary>
    /// ResResult.ErrCode values the CATone web pages (089, 033) test and set: 0 is success, 1 a failure on the client side
    /// (the general failure code the services set)
    /// </summary>
    public static class ErrorCode
    {
        public const int OK = 0;
        public const int ClientError = 1;
        // the name the master page (033 Default.Master) uses for OK
        public const int Succeeded = OK;
    }

    /// <summary>
    /// Cat_User.UserStatus values (UserUtil.GetUserStatusName), numbered as the server's CatMsgSourceStatus for a user
    /// </summary>
    public enum UserStauts
    {
        Active = 1,
        Disable = 2,
        Cancel = 3,
        Lock = 4,
        Verifying = 20,
        RegisterIng = 21,
        ChangeAreaVerifying = 30,
        ChangeMobileVerifying = 31,
        ChangeAreaRefused = 32,
        ChangeMobileRefused = 33
    }

    /// <summary>
    /// where an uploaded picture came from (PageBase.GetPureViewUploadSystem), numbered as ClientSystem
    /// </summary>
    public enum ImageDownloadSource
    {
        Android = 0,
        Wechat = 1,
        Alipay = 2,
        Web = 3
    }

    public static class WsConstants
    {
        /// <summary>
        /// user states that end a session (PageBase): Closed is the cancelled account (3, which the user queries leave out);
        /// Destory and MasterChange follow the lock state
        /// </summary>
        public enum UserStatus
        {
            Closed = 3,
            Destory = 5,
            MasterChange = 6,
            // states the scan landing page (033 BarcodeScanResult) turns away; no number stands for them anywhere in the tree, so they follow on
            IDLE = 7, PARKED, COUPON
        }
    }
}
