/*
 * Business-layer access to parking-space detection devices, keyed by device number string. Most
 * methods forward to a data-access object from the DataAccess factory. The Hashtable GetList
 * overload builds its order-by through BuildOrderBy. GetListNoUsed composes a where clause that
 * keeps a map's devices that still have binding room. PLS_ParkingLightInfo.Delete uses the
 * string-filter GetList and Update here to clear light numbers from devices.
 */
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    public class PLS_ParkLotDetectionDev {
        public static PLS_ParkLotDetectionDev Instance() { return new PLS_ParkLotDetectionDev(); }
        private readonly IPLS_ParkLotDetectionDev dal = DataAccess.CreatePLS_ParkLotDetectionDev();
    	public 	PLS_ParkLotDetectionDev() { }
		
		#region  成员方法

        public bool ExistsFullName(string FullName, string DevNo)
		{
            return dal.ExistsFullName(FullName,DevNo);
		}

        public bool ExistsIP(string IP, string DevNo) {
            return dal.ExistsIP(IP, DevNo);
        }
        public bool Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev model)
        {
            return dal.Add(model);
        }
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev model)
        {
            return dal.Update(model);
        }
        public bool Delete(string DevNo)
		{			
			return dal.Delete(DevNo);
		}

        public bool AddMac(string ip, string mac) {
            return dal.AddMac(ip, mac);
        }
		public TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetModel(string DevNo)
		{
			
			return dal.GetModel(DevNo);
		}
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetLastModelByMapNo(string MapNo)
        {

            return dal.GetLastModelByMapNo(MapNo);
        }
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetMaxModelByMapNo(string MapNo) {

            return dal.GetMaxModelByMapNo(MapNo);
        }
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetNextModelByMapNo(string MapNo, string ip) {
            return dal.GetNextModelByMapNo(MapNo, ip);
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetList()
        {
            return dal.GetList();
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy, ref RecordCount);
		}
        /// <summary>
        /// Same shape as the car localizer version: "data" always holds the list, while "total"
        /// appears only when the list is non-null.
        /// </summary>
        public System.Collections.Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> t_list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", t_list);
            if (t_list != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }
        /// <summary>
        /// Accepts the trimmed field only if every character is a letter, digit or underscore,
        /// otherwise returns "". The direction survives only as asc or desc, in any case. Example:
        /// ("IP", "Asc") gives " order by IP Asc".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_') return "";
            }
            string direction = (sortOrder ?? "").Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                direction = "";
            }
            return " order by " + field + " " + direction;
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetListForParkLotName(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListForParkLotName(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获取可用的视频车位检测设备
        /// </summary>
        /// <param name="MapNo">电子地图</param>
        /// <param name="VideoParkLotDetectionCount">视频车位检测设备最多绑定的车位数量</param>
        /// <param name="DevNO">已绑定过的设备编号</param>
        /// <returns></returns>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetListNoUsed(string MapNo, int VideoParkLotDetectionCount,  string DevNO="") {
            string Where = "";
            // Example with MapNo "M1", limit 2 and DevNO "D3": the filter reads where MapNo='M1'
            // and ( DevNO='D3' or (item count for the device)<2 ). So it keeps devices with fewer
            // than 2 bound items, plus D3 even when full. Quotes are doubled, and a blank DevNO
            // drops the or-branch.
            Where = string.Format(" where MapNo='{0}' and ( ", (MapNo ?? "").Replace("'", "''"));
            if (!string.IsNullOrWhiteSpace(DevNO)) { 
                Where += string.Format(" DevNO='{0}' or ",DevNO.Replace("'", "''"));
            }
            // The subquery counts PLS_ParkLotDetectionDevItem rows with the same DevNo; a limit of
            // 0 or less lets no device through this branch.
            Where += string.Format(" (cast((select count(1) from PLS_ParkLotDetectionDevItem where PLS_ParkLotDetectionDevItem.DevNo=PLS_ParkLotDetectionDev.DevNo ) as int)<{0})  ", VideoParkLotDetectionCount);
            Where += " ) ";

            string OrderBy = " order by IP ";
            int recordCount = 0;
            // All matches come back on one page ordered by IP, and the total count is discarded.
            return dal.GetList(int.MaxValue, 1, Where, OrderBy, ref recordCount);
        }
		#endregion
        
    }
}
