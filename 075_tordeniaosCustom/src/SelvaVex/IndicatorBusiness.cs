/*
 * Queries parking-lot indicator tables with SQL built by string formatting. Text values are passed
 * through EscapeSql, which doubles single quotes. The class maps light rows to DeviceNoModel
 * itself, and a nested processor maps status rows to ParkingStateModel.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace tordenia.os.Custom.SelvaVex
{
    public class IndicatorBusiness : DaoBase, DBResultSetProcessor, IndicatorService
    {
        /// <summary>
        /// AutoId is converted through its string form. A null or non-numeric value makes
        /// Convert.ToInt64 throw.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            return new DeviceNoModel
            {
                AutoId = Convert.ToInt64(row["AutoId"].ToString()),
                DeviceNo = row["ParkingLightNo"].ToString(),
            };
        }
        public List<DeviceNoModel> GetParkingIndicatorList(List<string> parkingNos)
        {
            // Null or empty input returns null, not an empty list, so callers must check for null.
            if (parkingNos == null || parkingNos.Count == 0) return null;
            // Each number is quoted with inner quotes doubled. ["P1","A'2"] becomes 'P1','A''2'.
            string strParking = string.Join(",", parkingNos.Select(p => string.Format("'{0}'", EscapeSql(p))));
            string sql = string.Format(@"select * from PLS_ParkLotLight 
where ParkLotNo in({0})", strParking);
            // Passing this makes ProcessResultSet above map each row.
            return DBAccessor.Query<DeviceNoModel>(sql, this);
        }
        public List<ParkingStateModel> GetIndicatorParkingStates(string deviceNo)
        {
            // The subquery selects the lots linked to the given light, then returns the status of
            // each. A null deviceNo becomes '' through EscapeSql.
            string sql = string.Format(@"select ParkLotNo, Status from PLS_ParkLotStatus
where ParkLotNo in(select ParkLotNo from PLS_ParkLotLight
where ParkingLightNo='{0}')", EscapeSql(deviceNo));
            return DBAccessor.Query<ParkingStateModel>(sql, new ParkingStateSetProcessor());
        }
        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        private class ParkingStateSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(System.Data.DataRow row)
            {
                return new ParkingStateModel 
                {
                    ParkingNo = row["ParkLotNo"].ToString(),
                    ParkingState = Convert.ToInt32(row["Status"].ToString())
                };
            }
        }
    }
}
