namespace tordenia.AlipayServices.Menu
{
    /// <summary>
    /// 自定义菜单类型。
    /// 详见 <see href="https://doc.open.alipay.com/doc2/detail?treeId=87&amp;articleId=103793&amp;docType=1"/>
    /// </summary>
    public class AlipayMenuType
    {
        /// <summary>
        /// 用户点击后由应用处理
        /// </summary>
        public const string Event = "out";

        /// <summary>
        /// 用户点击后跳转某个链接
        /// </summary>
        public const string Link = "link";

        /// <summary>
        /// 用户点击后触发拨打电话
        /// </summary>
        public const string Tel = "tel";
    }
}
