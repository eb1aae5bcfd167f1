/*
 * Loads the mapping from gate controllers to lanes. GetBayoneInfos runs one fixed query against
 * park_controller and passes this object as the DBResultSetProcessor, whose ProcessResultSet turns
 * a DataRow into a BayonetInfo.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace tordenia.os.Custom.MIVOTIA
{
    public class BayonetService : DaoBase, DBResultSetProcessor, IBayonetService
    {


        /// <summary>
        /// DBNull in a text column becomes "" and in DriverWayNo becomes 0; otherwise DriverWayNo
        /// is parsed from text, so "3" gives 3 and a non-numeric Remark throws a FormatException.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {

            BayonetInfo parkingInfo = new BayonetInfo()
            {
                ControllerNo = row["ControllerNo"] is DBNull ? "" : row["ControllerNo"].ToString(),
                GateId = row["GateId"] is DBNull ? "" : row["GateId"].ToString(),
                DirectType = row["DirectType"] is DBNull ? "" : row["DirectType"].ToString() ,
                DriverWayNo = row["DriverWayNo"] is DBNull ? 0 : Convert.ToInt32(row["DriverWayNo"].ToString()),
            };

            return parkingInfo;

        }
        public List<BayonetInfo> GetBayoneInfos()
        {
            // GateId is always the empty string; DirectType comes from InOutFlag and DriverWayNo
            // from Remark. Rows whose Remark is empty or NULL are skipped.
            return DBAccessor.Query<BayonetInfo>("select ControllerNo, ''  as GateId, InOutFlag as DirectType ,Remark as DriverWayNo  from park_controller where Remark <> '' and Remark is not NULL", this, 0);
        }
    }
}
