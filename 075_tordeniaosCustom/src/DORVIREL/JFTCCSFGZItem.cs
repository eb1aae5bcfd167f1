using System.Collections.Generic;
using tordenia.os.Park;
using tordenia.os.Util;
using RestSharp;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Wrapper that carries several fee rule items in one push; its only content is the dataItems
    /// list.
    /// </summary>
    public class JFTCCSFGZParm
    {

        /// <summary>
        /// The list is created here, so a new wrapper always starts with an empty list rather than
        /// null.
        /// </summary>
        public JFTCCSFGZParm()
        {
            dataItems = new List<JFTCCSFGZItem>();
        }
        public List<JFTCCSFGZItem> dataItems { get; set; }

    }

    /// <summary>
    /// One fee rule record; the three content strings hold separate rules for two-wheel,
    /// shared-power and monthly-rental charging, and operatorTime is kept as a string.
    /// </summary>
    public class JFTCCSFGZItem
    {
        /// <summary>
        /// 唯一id
        /// </summary>
        /// <value></value>
        public string itemId{ get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        /// <value></value>
        public string name{ get; set; }
        /// <summary>
        /// 两轮收费规则内容
        /// </summary>
        /// <value></value>
        public string ltContent{ get; set; }
        /// <summary>
        /// 共电收费规则内容
        /// </summary>
        /// <value></value>
        public string gdContent{ get; set; }
        /// <summary>
        /// 月租收费规则内容
        /// </summary>
        /// <value></value>
        public string yzContent{ get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        /// <value></value>
        public string remark{ get; set; }
        /// <summary>
        /// 操作人姓名
        /// </summary>
        /// <value></value>
        public string operatorName{ get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        /// <value></value>
        public string operatorTime{ get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        /// <value></value>
        public long timestamp{ get; set; }

    }

    /// <summary>
    /// Same fields as JFTCCSFGZItem plus an integer AutoID; keep both classes' field names in step,
    /// since the pushed item is filled from matching fields.
    /// </summary>
    public class JFTCCSFGZItemSrc
    {
        /// <summary>
        /// autoID
        /// </summary>
        /// <value></value>
        public int AutoID{ get; set; }
        /// <summary>
        /// 唯一id
        /// </summary>
        /// <value></value>
        public string itemId{ get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        /// <value></value>
        public string name{ get; set; }
        /// <summary>
        /// 两轮收费规则内容
        /// </summary>
        /// <value></value>
        public string ltContent{ get; set; }
        /// <summary>
        /// 共电收费规则内容
        /// </summary>
        /// <value></value>
        public string gdContent{ get; set; }
        /// <summary>
        /// 月租收费规则内容
        /// </summary>
        /// <value></value>
        public string yzContent{ get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        /// <value></value>
        public string remark{ get; set; }
        /// <summary>
        /// 操作人姓名
        /// </summary>
        /// <value></value>
        public string operatorName{ get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        /// <value></value>
        public string operatorTime{ get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        /// <value></value>
        public long timestamp{ get; set; }

    }
}
