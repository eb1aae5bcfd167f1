using System;
using System.Collections.Generic;
using PELVOTO.Charge.Discount;

namespace PELVOTO.Charge
{
    /// <summary>
    /// 计费结果
    /// </summary>
    public class CalcResult
    {
        private List<DiscountRecord> _discounts;
        private List<string> _messages;

        #region 属性

        /// <summary>
        /// HTTP状态码
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 折前金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        public DateTime OriginInTime { get; set; }

        /// <summary>
        /// 计费开始时间
        /// </summary>
        public DateTime CalcBeginTime { get; set; }

        /// <summary>
        /// 计费时间
        /// </summary>
        public DateTime CalcEndTime { get; set; }

        /// <summary>
        /// 折免时长
        /// </summary>
        public int DiscountTimeSpan { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 需要支付的金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 是否重复支付
        /// </summary>
        public bool IsRepeated { get; set; }

        /// <summary>
        /// 计费结果描述
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// 优惠详情
        /// </summary>
        public IEnumerable<DiscountRecord> DiscountDetails {
            // These return the internal lists, so callers holding them see later additions.
            get {
                return _discounts;
            }
        }

        /// <summary>
        /// 附加信息
        /// </summary>
        public IEnumerable<string> Messages
        {
            get
            {
                return _messages;
            }
        }

        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public CalcResult()
        {
            // Both lists start empty, so DiscountDetails and Messages are never null.
            this._discounts = new List<DiscountRecord>();
            this._messages = new List<string>();
        }

        /// <summary>
        /// 添加优惠记录
        /// </summary>
        /// <param name="record">优惠记录</param>
        public void AddDiscountRecord(DiscountRecord record)
        {
            this._discounts.Add(record);
        }

        /// <summary>
        /// 增加附加信息
        /// </summary>
        /// <param name="message"></param>
        public void AddMessage(string message)
        {
            this._messages.Add(message);
        }
    }
}
