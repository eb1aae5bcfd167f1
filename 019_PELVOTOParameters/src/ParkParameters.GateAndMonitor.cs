/*
 * Exposes parking-lot gate, billing and monitor settings as typed properties over string fields
 * held in Params, and the Display names supply their on-screen labels. Integer properties go
 * through Int32.Parse, so a non-numeric stored string throws on read, and they are written back
 * with ToString. Boolean properties read true only when the stored string is exactly "1", so "0",
 * empty or anything else reads as false, and they are written as "1" or "0".
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    /// <summary>
    /// 停车场参数
    /// </summary>
    public partial class ParkParameters
    {
        /// <summary>
        /// 通讯端口号
        /// </summary>
        [Display(Name = "与道闸板通讯端口号")]
        public int GatePort { get { return Int32.Parse(Params.GatePort); } set { Params.GatePort = value.ToString(); } }
        /// <summary>
        /// 跨段跨天收费
        /// </summary>
        [Display(Name = "跨段跨天收费")]
        public bool ChargeFromSevenClock { get { return (Params.ChargeFromSevenClock == "1") ? true : false; } set { Params.ChargeFromSevenClock = value ? "1" : "0"; } }
        /// <summary>
        /// 是否汇总出口扫码金额
        /// </summary>
        [Display(Name = "交班时统计出在出口扫码支付的金额")]
        public bool ExchangeCalcQRAmount { get { return (Params.ExchangeCalcQRAmount == "1") ? true : false; } set { Params.ExchangeCalcQRAmount = value ? "1" : "0"; } }
        /// <summary>
        /// 监控服务器，如203.0.113.30:2222
        /// </summary>
        [Display(Name = "监控服务器")]
        public string MonitorIP { get { return Params.MonitorIP; } set { Params.MonitorIP = value; } }
        /// <summary>
        /// SpaceA and SpaceB pass strings to and from Params unchanged, with no parsing and no
        /// Display label, unlike the neighbouring properties.
        /// </summary>
        public string SpaceA { get { return Params.SpaceA; } set { Params.SpaceA = value; } }
        public string SpaceB { get { return Params.SpaceB; } set { Params.SpaceB = value; } }

        /// <summary>
        /// 车牌识别到无牌车后，XX秒内扫码抬杆配置
        /// </summary>
        [Display(Name = "识别到无牌车后的XX秒内扫码有效")]
        public int UnlicensedScanCodeDuration { get { return Int32.Parse(Params.UnlicensedScanCodeDuration); } set { Params.UnlicensedScanCodeDuration = value.ToString(); } }
    }
}
