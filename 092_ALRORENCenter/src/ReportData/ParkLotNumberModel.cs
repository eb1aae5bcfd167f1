/*
 * Plain property bags with no attributes or logic. Area is null until assigned.
 */
using System.Collections.Generic;

namespace ALROREN.Center.ReportData
{
    /// <summary>
    /// 车位数推送模型：总车位、剩余车位及各区域车位(PushParklotInfoJob 填写，ReportDataBusiness.PushParklotInfo 推送)
    /// </summary>
    public class ParkLotNumberModel
    {
        public int Total { get; set; }
        public int Remain { get; set; }
        /// <summary>
        /// Nothing here ties Total or Remain to the sums of the area figures. Whoever fills the
        /// model keeps them consistent.
        /// </summary>
        public List<AreaParkLotInfo> Area { get; set; }
    }

    /// <summary>
    /// 区域车位信息
    /// </summary>
    public class AreaParkLotInfo
    {
        public string AreaID { get; set; }
        public string AreaName { get; set; }
        public int AreaTotal { get; set; }
        public int AreaRemain { get; set; }
    }
}
