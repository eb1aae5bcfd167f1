namespace tordenia.AlipayServices.Msg
{
    #region 消息类型及事件类型

    /// <summary>
    /// 消息类型
    /// </summary>
    public enum AlipayMsgType
    {
        /// <summary>
        /// 文本消息
        /// </summary>
        TEXT,

        /// <summary>
        /// 图片消息
        /// </summary>
        IMAGE,

        /// <summary>
        /// 音频消息
        /// </summary>
        VOICE,

        /// <summary>
        /// 视频消息
        /// </summary>
        VIDEO,

        /// <summary>
        /// 短视频消息
        /// </summary>
        SHORTVIDEO,

        /// <summary>
        /// 地理位置消息
        /// </summary>
        LOCATION,

        /// <summary>
        /// 链接消息
        /// </summary>
        LINK,

        /// <summary>
        /// 事件
        /// </summary>
        EVENT,

        /// <summary>
        /// 图文
        /// </summary>
        News
    }

    /// <summary>
    /// 事件类型
    /// </summary>
    public enum AlipayEventType
    {
        /// <summary>
        /// 订阅
        /// </summary>
        Subscribe,

        /// <summary>
        /// 退订
        /// </summary>
        Unsubscribe,

        /// <summary>
        /// 用户进入
        /// </summary>
        Enter,

        /// <summary>
        /// 点击事件
        /// </summary>
        Click
    }
    #endregion
}
