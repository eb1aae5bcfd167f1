/*
 * Presents parking-lot entry/exit rules and site details as typed properties over the string
 * values held in Params. Integer settings are parsed on every read and formatted on every write,
 * the flag is stored as "1" or "0", and the name and phone pass through unchanged.
 */
using System.ComponentModel.DataAnnotations;
using PELVOTO.Parameters;
namespace PELVOTO.Parameters
{
    /// <summary>
    /// 车场参数
    /// </summary>
    public partial class ParkParameters
    {
        /// <summary>
        /// 进出权限模式
        /// </summary>
        [Display(Name = "进出权限模式")]
        public int IOGrantMode
        {
            // int.Parse throws if the stored text is null or not a whole number. For example, "2"
            // reads as 2.
            get { return int.Parse(this.Params.IOGrantMode); }
            set { this.Params.IOGrantMode = value.ToString(); }
        }

        /// <summary>
        /// 银行卡入场最少余额
        /// </summary>
        [Display(Name = "银行卡入场最少余额")]
        public int LeastMoney
        {
            // Writing 500 stores "500", which reads back as 500.
            get { return int.Parse(this.Params.LeastMoney); }
            set { this.Params.LeastMoney = value.ToString(); }
        }

        /// <summary>
        /// 满位可取时租卡数
        /// </summary>
        [Display(Name = "满位可取时租卡数")]
        public int EntersOnFull
        {
            // Same string round trip as the other integer settings.
            get { return int.Parse(this.Params.EntersOnFull); }
            set { this.Params.EntersOnFull = value.ToString(); }
        }

        /// <summary>
        /// 进出最小间隔
        /// </summary>
        [Display(Name = "进出最小间隔")]
        public int InOutInterval
        {
            // No range check happens here, so negative values pass through.
            get { return int.Parse(this.Params.InOutInterval); }
            set { this.Params.InOutInterval = value.ToString(); }
        }
        
        /// <summary>
        /// 月卡截止日期不允许修改
        /// </summary>
        [Display(Name = "月卡截止日期不允许修改")]
        public bool NotAllowEditMonthCardDate
        {
            // Any stored text other than exactly "1", including null or "true", reads as false.
            get { return (this.Params.NotAllowEditMonthCardDate == "1"); }
            set { this.Params.NotAllowEditMonthCardDate = (value ? "1" : "0"); }
        }

        /// <summary>
        /// 车场名称
        /// </summary>
        [Display(Name = "车场名称")]
        public string ParkingName
        {
            // Stored without conversion, so null or empty values are kept as given.
            get { return this.Params.ParkingName; }
            set { this.Params.ParkingName = value; }
        }

        /// <summary>
        /// 车场电话
        /// </summary>
        [Display(Name = "车场电话")]
        public string ParkingTel
        {
            get { return this.Params.ParkingTel; }
            set { this.Params.ParkingTel = value; }
        }
    }
}
