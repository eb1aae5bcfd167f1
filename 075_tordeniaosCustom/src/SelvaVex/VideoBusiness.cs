/*
 * Looks up detection devices for a set of parking lots. GetParkingVideoList builds a query joining
 * lots to their devices and passes it to DBAccessor.Query, with this object as the processor whose
 * ProcessResultSet maps each row to a ParkingVideoModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace tordenia.os.Custom.SelvaVex
{
    /// <summary>
    /// 停车场摄像机信息
    /// </summary>
    public class VideoBusiness:tordenia.os.Util.DaoBase, tordenia.os.Util.DBResultSetProcessor,VideoService
        {
        /// <summary>
        /// 获取列表的通用方法
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            // Because of the left join, a lot with no device gives DBNull device columns, which
            // ToString turns into empty strings.
            ParkingVideoModel pv = new ParkingVideoModel()
            {
                AutoId = Convert.ToInt64(row["AutoId"].ToString()),
                ParkingNo = row["ParkLotNo"].ToString(),
                ParkingName = row["ParkLotName"].ToString(),
                DeviceNo = row["DevNo"].ToString(),
                AreaName = row["GroupName"].ToString(),

            };
            return pv;
        }
        /// <summary>
        /// 获取停车场摄像机列表
        /// </summary>
        /// <param name="parkingNos"></param>
        /// <returns></returns>
        public List<ParkingVideoModel> GetParkingVideoList(List<string> parkingNos)
        {
            // A null or empty list returns null rather than an empty list, so no empty "in()"
            // clause is built.
            if (parkingNos == null || parkingNos.Count == 0)
                return null;
            // Each lot number is quoted with its single quotes doubled, so O'Hare becomes
            // 'O''Hare', and the results are joined with commas.
            string strParking=string.Join(",", parkingNos.Select(p => string.Format("'{0}'", p == null ? p : p.Replace("'", "''"))));
            string sql = string.Format(@"select t1.AutoID,t1.ParkLotNo,t1.ParkLotName,t2.DevNo,t2.Lane as GroupName
from PLS_ParkLotInfo t1
left join PLS_ParkLotDetectionDevItem t2 on t1.ParkLotNo=t2.ParkLotNo
where t1.ParkLotNo in({0})",strParking);
            return DBAccessor.Query<ParkingVideoModel>(sql, this, 0);
        }


    }
}
