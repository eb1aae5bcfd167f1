/*
 * Response to a plate check; it adds AfterPay to the ParkRes result to say whether payment is
 * needed before passing.
 */
using System.Runtime.Serialization;
namespace ALROREN.Pub.TelneVia
{
    /// <summary>
    /// 车牌号检验返回
    /// </summary>
    [DataContract]
    public class CheckCarRuleRes:ParkRes
    {
        public CheckCarRuleRes()
        { }
        public CheckCarRuleRes(int code, string msg) : base(code,msg) { }
        /// <summary>
        /// This value is 0 when unset, which the doc comment gives as automatic handling.
        /// </summary>
        private int _afterPay;
        /// <summary>
        /// 是否需要预缴 0 通过自动处理 1 需要强制预缴费处理 2 非注册车辆需要缴费
        /// </summary>
        [DataMember(Name="afterPay")]
        public int AfterPay
        {
            get { return _afterPay; }
            set { _afterPay = value; }
        }
    }
}
