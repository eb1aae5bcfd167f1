namespace tordenia.Util
{
	/// <summary>
	/// Values are explicit, so stored codes stay the same if members are reordered.
	/// </summary>
	public enum PageContentType : int
	{
		/// <summary>
		/// Json格式
		/// </summary>
		Json = 0,
        /// <summary>
        /// 单链接参数格式，如：http://www.abc.com/?a=1&b=2&c=3
        /// </summary>
        UrlParams = 1,
        /// <summary>
        /// 多链接参数格式
        /// </summary>
        /// http://www.abc.com/?a=1&a=2&b=3
        KeyValue =2,
        /// <summary>
        /// http body 格式
        /// </summary>
        Body=3,
        /// <summary>
        /// 表单格式 (a=1&b=2): 2 as the other copy of this enum (021) numbers it, the key-value body above
        /// </summary>
        Form = KeyValue,
        /// <summary>
        /// 只取链接和表单参数 (033 QtGuestAddCallbackPage): no number stands for it anywhere in the tree, so it follows on
        /// </summary>
        Get = 4
	}
}
