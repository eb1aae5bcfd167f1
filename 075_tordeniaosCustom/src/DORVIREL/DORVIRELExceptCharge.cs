using System.Collections.Generic;
using tordenia.os.Park;
using tordenia.os.Util;
using RestSharp;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Wrapper that carries several exceptional charge items in one push; its only content is the
    /// dataItems list.
    /// </summary>
    public class DORVIRELExceptChargeParm
    {

        /// <summary>
        /// The list is created here, so a new wrapper always starts with an empty list rather than
        /// null.
        /// </summary>
        public DORVIRELExceptChargeParm()
        {
            dataItems = new List<DORVIRELExceptChargeItem>();
        }
        public List<DORVIRELExceptChargeItem> dataItems { get; set; }

    }

    /// <summary>
    /// One exceptional charge record; exceptMoney is a double in yuan per hour, and timestamp is in
    /// UTC seconds.
    /// </summary>
    public class DORVIRELExceptChargeItem
    {
        /// <summary>
        /// 唯一id
        /// </summary>
        /// <value></value>
        public string itemId{ get; set; }
        /// <summary>
        /// 停车场编号
        /// </summary>
        /// <value></value>
        public string parkCode{ get; set; }
        /// <summary>
        /// 停车场名称
        /// </summary>
        /// <value></value>
        public string parkName{ get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        /// <value></value>
        public string date{ get; set; }
        /// <summary>
        /// 收费金额（元/小时）
        /// </summary>
        /// <value></value>
        public double exceptMoney{ get; set; }
        /// <summary>
        /// 操作时间戳（UTC 秒级）
        /// </summary>
        /// <value></value>
        public long timestamp{ get; set; }


    }
}
