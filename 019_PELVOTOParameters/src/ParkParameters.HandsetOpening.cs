/*
 * Wraps settings that Params holds as strings in typed properties for the parking configuration.
 * Booleans are stored as "1" or "0" and integers as their decimal text, so each getter converts on
 * every read and each setter overwrites the stored string.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
	public partial class ParkParameters
	{
		/// <summary>
		/// 计费控制
		/// </summary>
        [Display(Name = "出场时将扫码缴费记录的工作站和收费员更新为与出场工作站及收费员相同")]
		public bool OutSyncWsAndOper
		{
			// Only the exact string "1" reads as true; "0", null or any other text reads as false,
			// and setting false writes "0".
			get { return Params.OutSyncWsAndOper == "1"; }
			set { Params.OutSyncWsAndOper = value ? "1" : "0"; }
		}
		
		[Display(Name = "需确认出场时接收到手动按钮开闸")]
		public int HandsetConfirmType
		{
			// int.Parse throws if the stored text is empty, null or non-numeric, so a missing
			// setting fails here rather than defaulting to zero; the other integer getters behave
			// the same way.
			get { return int.Parse(Params.HandsetConfirmType); }
			set { Params.HandsetConfirmType = value.ToString(); }
		}
		
		[Display(Name = "手动按钮开闸出场时的免费出场原因")]
		public int HandsetOutRemId
		{
			get { return int.Parse(Params.HandsetOutRemId); }
			set { Params.HandsetOutRemId = value.ToString(); }
		}
		
		/// <summary>
		/// 手动按钮开闸时与最近XX秒内识别的车辆进行匹配并将车牌进或出场
		/// </summary>
		[Display(Name = "手动按钮开闸时与最近XX秒内识别的车辆进行匹配并将车牌进或出场")]
		public int HandsetMatchPlateInOut
		{
			get { return int.Parse(Params.HandsetMatchPlateInOut); }
			set { Params.HandsetMatchPlateInOut = value.ToString(); }
		}
		
		[Display(Name = "需确认出入场时接收到的手动按钮开闸,手动按钮开闸也记入异常表")]
		public bool HandsetConfirmCreateAbnormal
		{
			get { return Params.HandsetConfirmCreateAbnormal == "1"; }
			set { Params.HandsetConfirmCreateAbnormal = value ? "1" : "0"; }
		}

        /// <summary>
        /// 月卡车牌需要区分颜色
        /// </summary>
        [Display(Name = "月卡车牌需要区分颜色")]
        public bool PlateColor
        {
            get { return Params.PlateColor == "1"; }
            set { Params.PlateColor = value ? "1" : "0"; }
        }
    }
}
