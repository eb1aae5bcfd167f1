/*
 * Exposes several tariff and stored-card settings of the park as integers, each backed by a string
 * field on Params. Setters write the number as text and getters parse it back, so Params holds the
 * only state: setting 30 stores "30", and reading returns 30.
 */
namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "消费写卡模式")]
        public int TollCardType
        {
            set
            {
                Params.TollCardType = value.ToString();
            }
            get
            {
                // int.Parse throws if the stored text is null, not numeric or outside the int
                // range, so a field left unset makes this getter fail rather than return a
                // default.
                return int.Parse(Params.TollCardType);
            }
        }

        /// <summary>
        /// 收费表货币单位
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "收费表货币单位")]
        public int TariffCur
        {
            set
            {
                Params.TariffCur = value.ToString();
            }
            get
            {
                return int.Parse(Params.TariffCur);
            }
        }

        /// <summary>
        /// 收费方式
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "重复进出场收费方式")]
        public int HourIterationPay
        {
            set
            {
                Params.HourIterationPay = value.ToString();
            }
            get
            {
                return int.Parse(Params.HourIterationPay);
            }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "储值卡重复进出只收一次费用")]
        public int IOStorageCardRepeat
        {
            set
            {
                Params.IOStorageCardRepeat = value.ToString();
            }
            get
            {
                return int.Parse(Params.IOStorageCardRepeat);
            }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "储值卡低于指定值报语音提示")]
        public int IOStorageRemain
        {
            set
            {
                Params.IOStorageRemain = value.ToString();
            }
            get
            {
                return int.Parse(Params.IOStorageRemain);
            }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "储值卡低于指定值需手工确认开闸")]
        public int IOStorageInConfirm
        {
            set
            {
                Params.IOStorageInConfirm = value.ToString();
            }
            get
            {
                // Like every getter here, this one reparses on each read, so text written straight
                // into Params.IOStorageInConfirm shows up at once.
                return int.Parse(Params.IOStorageInConfirm);
            }
        }
    }
}
