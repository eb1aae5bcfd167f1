/*
 * Exposes park settings stored as text on Params as typed properties: integer getters read the
 * stored text with int.Parse, which throws on empty or non-numeric text, and setters write it back
 * with ToString. The single boolean flag is stored as "1" or "0".
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public class V1ParkParameters : ParkParameters
    {
        public int GroupcardNeedConfigIn
        {
            get { return int.Parse(Params.GroupcardNeedConfigIn); }
            set { Params.GroupcardNeedConfigIn = value.ToString(); }
        }

        [Display(Name = "中央缴费处理方式")]
        public int HourCharged
        {
            get { return int.Parse(Params.HourCharged); }
            set { Params.HourCharged = value.ToString(); }
        }

        [Display(Name = "出口高峰模式不收费对应的免费出场说明")]
        public string PeakModelFreeId
        {
            get { return Params.PeakModelFreeId; }
            set { Params.PeakModelFreeId = value.ToString(); }
        }

        [Display(Name = "消费抵扣规则")]
        public int DeductionSet
        {
            get { return int.Parse(Params.DeductionSet); }
            set { Params.DeductionSet = value.ToString(); }
        }

        [Display(Name = "手工折扣需输入优惠券编号")]
        public bool InputDiscountId
        {
            // Any stored text other than "1", including null, reads as false.
            get { return Params.InputDiscountId == "1"; }
            set { Params.InputDiscountId = value ? "1" : "0"; }
        }
    }
}
