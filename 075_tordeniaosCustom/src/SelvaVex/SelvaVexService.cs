/*
 * Reads and updates LED screen data in the PLS_ParkLotLed and PLS_LedInfo tables through
 * DBAccessor with hand-built SQL. Single quotes in each string value are doubled before it is
 * inserted. ScreenBusiness maps screen-list rows itself, a nested processor maps screen-info rows,
 * and SetScreenInfo writes back the three columns GetScreenInfo reads.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace tordenia.os.Custom.SelvaVex
{
    public class ScreenBusiness : DaoBase, DBResultSetProcessor, ScreenService
    {
        /// <summary>
        /// Maps a PLS_ParkLotLed row to AutoId and DeviceNo (from LedNo); AutoId must parse as a
        /// long, or Convert throws.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            return new DeviceNoModel
            {
                AutoId = Convert.ToInt64(row["AutoId"].ToString()),
                DeviceNo = row["LedNo"].ToString(),
            };
        }

        public List<DeviceNoModel> GetParkingScreenList(List<string> parkingNos)
        {
            // Returns null, not an empty list, for null or empty input.
            if (parkingNos == null || parkingNos.Count == 0)
            {
                return null;
            }

            // Each number is quoted with its single quotes doubled, and null entries become empty
            // strings; A1 and B'2 give 'A1','B''2'.
            string inCond = string.Join(",", parkingNos.Select(p => string.Format("'{0}'", (p ?? string.Empty).Replace("'", "''"))));

            string sql = string.Format(@"select * from PLS_ParkLotLed 
where ParkLotNo in({0})", inCond);

            return DBAccessor.Query<DeviceNoModel>(sql, this, 0);
        }

        public ScreenModel GetScreenInfo(string deviceNo)
        {
            string sql = string.Format(@"select top 1  ArrowAspect, RemainCarNum, ConnectDevType from PLS_LedInfo
where LedNo='{0}'", (deviceNo ?? string.Empty).Replace("'", "''"));
            var datas = DBAccessor.Query<ScreenModel>(sql, new ScreenInfoSetProcessor(), 0);
            // A null result from DBAccessor yields null; otherwise the first row, or null when
            // none matched.
            if (datas == null) return null;

            return datas.FirstOrDefault();
        }

        private class ScreenInfoSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                return new ScreenModel
                {
                    ArrowDirection = Convert.ToInt32(row["ArrowAspect"].ToString()),
                    FreeBerthNum = row["RemainCarNum"].ToString(),
                    ControlMode = Convert.ToInt32(row["ConnectDevType"].ToString()),
                };
            }
        }

        public bool SetScreenInfo(string deviceNo, ScreenModel model)
        {
            // Returns false without querying for an empty device number or a null model; otherwise
            // true only when a row was updated. FreeBerthNum is converted to int, so non-numeric
            // text throws.
            if (string.IsNullOrEmpty(deviceNo) || model == null)
            {
                return false;
            }

            // ConnectDevType is written from ControlMode, and the read path fills
            // ControlMode from the same column.
            string sql = string.Format(@"update PLS_LedInfo set ArrowAspect={0},RemainCarNum={1}, 
ConnectDevType={2} where LedNo='{3}'",
                model.ArrowDirection,
                Convert.ToInt32(model.FreeBerthNum),
                model.ControlMode,
                deviceNo.Replace("'", "''"));
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }
    }


    /// <summary>
    /// 地磁数据
    /// </summary>
    public class DeviceData
    {
        private List<DeviceModel> _deviceInfo;
        public List<DeviceModel> DeviceInfo { get => _deviceInfo; set => _deviceInfo = value; }
    }


}
