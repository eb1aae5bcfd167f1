/*
 * Reads parking-lot occupancy rows from the TimingInData table and turns each row into a
 * ParkingStateData with a head part and a data part. GetUploadParkingState passes the SQL and this
 * object to the shared DB accessor, which calls ProcessResultSet once for each returned row and
 * collects the results into a list.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace tordenia.os.Custom.JiaoGuanSuo.ParkingState
{
    public class ParkingStateDaoSqlServer : DaoBase, ParkingStateDao, DBResultSetProcessor
    {
        private const string SQL_GET_PARKINGSTATE = @"select AutoId, bh, mc, cjbs, cwzs, ztsjid, tcczt, scsj, sycws, gdcws, sygdcws, lscws, sylscws from TimingInData";


        #region

        public object ProcessResultSet(System.Data.DataRow row)
        {
            ParkingStateData parkstateData = new ParkingStateData();
            Head head = new Head();
            // The park number comes from configuration, not from the selected bh column, so every
            // row gets the same Bh.
            head.Bh = Config.Get("system.parkID");
            head.Mc = Convert.ToString(row["mc"]);
            // Each nullable numeric column is checked against DBNull first, because
            // Convert.ToInt32 throws on DBNull; a null column leaves the property at its default.
            if ((DBNull.Value != row["cwzs"]))
            {
                head.Cwzs = Convert.ToInt32(row["cwzs"]);
            }
            head.Version = JiaoGuanSuoConfig.GetVersion;
            parkstateData.Head = head;

            Data data = new Data();
            data.Ztsjid = Convert.ToString(row["AutoId"]);
            data.Tcczt = Convert.ToString(row["tcczt"]);
            // When scsj is present, Scsj is set to the current time as formatted by DateUtil, and
            // the column's own value is not read; a null scsj leaves Scsj unset.
            if ((DBNull.Value != row["scsj"]))
            {
                data.Scsj = DateUtil.Format(DateTime.Now);
            }
            if ((DBNull.Value != row["sycws"]))
            {
                data.Sycws = Convert.ToInt32(row["sycws"]);
            }
            if ((DBNull.Value != row["gdcws"]))
            {
                data.Gdcws = Convert.ToInt32(row["gdcws"]);
            }
            if ((DBNull.Value != row["sygdcws"]))
            {
                data.Sygdcws = Convert.ToInt32(row["sygdcws"]);
            }
            if ((DBNull.Value != row["lscws"]))
            {
                data.Lscws = Convert.ToInt32(row["lscws"]);
            }
            if ((DBNull.Value != row["sylscws"]))
            {
                data.Sylscws = Convert.ToInt32(row["sylscws"]);
            }

            parkstateData.Data = data;

            return parkstateData;
        }

        public List<ParkingStateData> GetUploadParkingState()
        {
            return base.DBAccessor.Query<ParkingStateData>(string.Format(SQL_GET_PARKINGSTATE), this, 0);
        }

        #endregion
    }
}
