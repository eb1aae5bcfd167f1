// Written for the build: manual gate openings (Park_ManualOpen), with the names of their controller and workstation.
using System;
using System.Collections.Generic;
using System.Data;
using TordeNia.Common.Data;

namespace ALROREN.Park.ManualOpen
{
    public class ManualOpenService : ParkServiceBase, IManualOpenService
    {
        public ManualOpenService(DbContext db) : base(db) { }

        public List<ManualOpenModel> GetManualOpenList(ManualOpenConditionModel condition)
        {
            // Both joins are left joins, so an opening whose controller or workstation is missing
            // from its table is still returned, with a null name.
            string sql = @"SELECT TOP (@p0) m.AutoID, m.OccurDateTime, m.ControllerNo, c.ControllerName, m.WorkStationNo, w.FullName AS WorkStationName,
                                  m.OperType, m.OperID, m.OperName, m.InOutFlag, m.LicensePlate
                             FROM Park_ManualOpen m
                        LEFT JOIN Park_Controller c ON c.ControllerNo = m.ControllerNo
                        LEFT JOIN Park_WorkStation w ON w.WorkStationNo = m.WorkStationNo
                            WHERE m.OccurDateTime >= @p1";
            // A null TopCount gives int.MaxValue, so TOP sets no practical cap; @p1 is the
            // earliest OccurDateTime.
            var values = new List<object> { condition.TopCount ?? int.MaxValue, SinceDays(condition.LastDays) };
            if (condition.UploadStatus.HasValue)
            {
                // This is the only optional filter, so it is always @p2. ISNULL lets 0 match rows
                // whose UploadStatus was never set.
                sql += " AND ISNULL(m.UploadStatus, 0) = @p2";
                values.Add(condition.UploadStatus.Value);
            }
            sql += " ORDER BY m.OccurDateTime";
            var list = new List<ManualOpenModel>();
            foreach (DataRow row in Query(sql, values.ToArray()).Rows)
            {
                list.Add(new ManualOpenModel
                {
                    AutoId = Get<long>(row, "AutoID"),
                    OccurDateTime = Get<DateTime>(row, "OccurDateTime"),
                    ControllerNo = Get<string>(row, "ControllerNo"),
                    ControllerName = Get<string>(row, "ControllerName"),
                    WorkStationNo = Get<string>(row, "WorkStationNo"),
                    WorkStationName = Get<string>(row, "WorkStationName"),
                    OperType = Get<string>(row, "OperType"),
                    OperID = Get<int>(row, "OperID"),
                    OperName = Get<string>(row, "OperName"),
                    InOutFlag = Get<int>(row, "InOutFlag"),
                    LicensePlate = Get<string>(row, "LicensePlate"),
                });
            }
            return list;
        }

        public int UpdateManualOpenUploadStatus(long autoId, int status)
        {
            // Only the row with that AutoID changes, so a caller marks each reported opening
            // separately.
            return Execute("UPDATE Park_ManualOpen SET UploadStatus = @p0 WHERE AutoID = @p1", status, autoId);
        }
    }
}
