/*
 * Wraps the string-valued fields of Params as typed parking settings. Flags are stored as "1" or
 * "0", numbers as decimal text, and addresses pass through unchanged. Each Display attribute
 * supplies the property's label.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// 是否发送车牌至车位屏上
        /// </summary>
        [Display(Name = "入场车牌往车位屏上发送")]
        public bool SendPlateToLotled {
            // Only the exact text "1" reads as true, so null, "0" or "true" all give false.
            get { return Params.SendPlateToLotled == "1"; }
            // Writing back "1" or "0" keeps the getter's round trip exact.
            set { Params.SendPlateToLotled = value ? "1" : "0"; }
        }

        /// <summary>
        /// webserver的地址
        /// </summary>
        [Display(Name = "Webserver地址")]
        public string ParkWebServer
        {
            // There is no validation, so any string, including null, is stored as given.
            get { return Params.ParkWebServer; }
            set { Params.ParkWebServer = value; }
        }

        /// <summary>
        /// 第三方服务器的webserver的地址
        /// </summary>
        [Display(Name = "第三方WebServer地址")]
        public string ParkWebServer2
        {
            get { return Params.ParkWebServer2; }
            set { Params.ParkWebServer2 = value; }
        }

        /// <summary>
        /// 启用团体卡保留车位
        /// </summary>
        [Display(Name = "启用团体卡保留车位")]
        public bool EnableTeamReserve
        {
            get { return Params.EnableTeamReserve == "1"; }
            set { Params.EnableTeamReserve = value ? "1" : "0"; }
        }

        /// <summary>
        /// 团体卡保留车位已满时入场处理
        /// </summary>
        [Display(Name = "团体卡车位已满时入场处理")]
        public int GroupFullBerthInHandle
        {
            // int.Parse throws on null or non-numeric text, so the field must hold a number such
            // as "2", which reads as 2.
            get { return int.Parse(Params.GroupFullBerthInHandle); }
            set { Params.GroupFullBerthInHandle = value.ToString(); }
        }

        /// <summary>
        /// 团体卡车位已满时
        /// </summary>
        [Display(Name = "团体卡车位已满时")]
        public int GroupcardFullLotNotIn
        {
            // Fails in the same way as the other parsed getters.
            get { return int.Parse(Params.GroupcardFullLotNotIn); }
            set { Params.GroupcardFullLotNotIn = value.ToString(); }
        }

        /// <summary>
        /// 扫码出场
        /// </summary>
        [Display(Name = "扫码出场")]
        public int OpenIdAndPlate
        {
            // Fails in the same way as the other parsed getters.
            get { return int.Parse(Params.OpenIdAndPlate); }
            set { Params.OpenIdAndPlate = value.ToString(); }
        }
    }
}
