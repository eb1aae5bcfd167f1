/*
 * Holds a car park's space counts and builds one from an area's parameters, using the area ID as
 * parkId.
 */
using tordenia.os.Park.Area;

namespace tordenia.WSConsole.Models
{
    /// <summary>
    /// 车场车位数信息
    /// </summary>
    public class ParkSlotCountInfo
    {
        public string parkId { get; set; }

        public string sectionId { get; set; }

        public string floorNum { get; set; }

        public int remainCount { get; set; }

        public int totalCount { get; set; }

        public string gdSourceId { get; set; }

        /// <summary>
        /// 由区域参数生成车位数信息
        /// </summary>
        /// <param name="areaParams"></param>
        /// <returns></returns>
        public static ParkSlotCountInfo From(AreaParamsModel areaParams)
        {
            // Only totalCount, remainCount and parkId are filled; sectionId, floorNum and
            // gdSourceId stay null.
            return new ParkSlotCountInfo()
            {
                totalCount = areaParams.Total,
                remainCount = areaParams.Available,
                parkId = areaParams.AreaID.ToString()
            };
        }
    }
}
