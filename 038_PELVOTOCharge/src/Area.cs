namespace PELVOTO.Charge
{
    /// <summary>
    /// 停车场区域
    /// </summary>
    public class Area
    {

        /// <summary>
        /// A shared default area number, compared by callers to tell areas apart.
        /// </summary>
        public static readonly string DEFAULT_AREA_NO = "FFFFFFFFFF";
        /// <summary>
        /// 车场编号
        /// </summary>
        public string AreaNo { get; set; }

        /// <summary>
        /// 车场ID
        /// </summary>
        public int AreaId { get; set; }

        /// <summary>
        /// 是否是地下
        /// </summary>
        public bool IsBasement { get; set; }
        /// <summary>
        /// 是否是独立计费车场
        /// </summary>
        public bool IsChargeSelf { get; set; }

        /// <summary>
        /// 是否采用自主计费
        /// </summary>
        public bool IsCalcSelf { get; set; }

        /// <summary>
        /// 是否免费车场
        /// </summary>
        public bool IsFree { get; set; }
    }
}
