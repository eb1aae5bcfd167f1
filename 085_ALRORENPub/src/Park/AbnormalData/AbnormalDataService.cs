// Written for the build: abnormal gate openings (Park_AbnormalData), with their type's name (Sys_TypeList 'AbnormalType') and controller's name.
using System;
using System.Collections.Generic;
using System.Data;
using TordeNia.Common.Data;

namespace ALROREN.Park.AbnormalData
{
    /// <summary>
    /// Reads abnormal gate-opening rows from a recent window, optionally only those with a given
    /// upload status, and writes each row's new status back once it is handled. GetAbnormalDataList
    /// builds one SELECT whose positional parameters come from a list in the same order, runs it
    /// through Query and maps each row. UpdateAbnormalDataUploadStatus then sets UploadStatus by
    /// AutoID, so a row marked nonzero drops out of the next read that filters on 0.
    /// </summary>
    public class AbnormalDataService : ParkServiceBase, IAbnormalDataService
    {
        public AbnormalDataService(DbContext db) : base(db) { }

        public List<AbnormalDataModel> GetAbnormalDataList(AbnormalDataConditionModel condition)
        {
            // Both joins are left joins, so a row is still returned when its type has no LangID 1
            // name or its controller is not listed; the name is then null.
            string sql = @"SELECT TOP (@p0) a.AutoID, a.OccurDateTime, a.AbnormalType, t.ItemName AS AbnormalTypeName, a.ControllerNo, c.ControllerName,
                                  a.WorkStationNo, a.OperID, a.OperName, a.InOutFlag, a.LicensePlate
                             FROM Park_AbnormalData a
                        LEFT JOIN Sys_TypeList t ON t.SysType = 'AbnormalType' AND t.LangID = 1 AND t.ItemID = a.AbnormalType
                        LEFT JOIN Park_Controller c ON c.ControllerNo = a.ControllerNo
                            WHERE a.OccurDateTime >= @p1";
            // Values fill @p0 and @p1 in list order. A null TopCount becomes int.MaxValue, so TOP
            // sets no practical cap, and SinceDays turns LastDays into the earliest OccurDateTime
            // returned.
            var values = new List<object> { condition.TopCount ?? int.MaxValue, SinceDays(condition.LastDays) };
            if (condition.UploadStatus.HasValue)
            {
                // @p2 is written out because this is the only optional filter, so it is always the
                // third value. ISNULL lets a filter of 0 also match rows whose UploadStatus was
                // never set.
                sql += " AND ISNULL(a.UploadStatus, 0) = @p2";
                values.Add(condition.UploadStatus.Value);
            }
            sql += " ORDER BY a.OccurDateTime";
            var list = new List<AbnormalDataModel>();
            foreach (DataRow row in Query(sql, values.ToArray()).Rows)
            {
                list.Add(new AbnormalDataModel
                {
                    AutoId = Get<long>(row, "AutoID"),
                    OccurDateTime = Get<DateTime>(row, "OccurDateTime"),
                    AbnormalType = Get<string>(row, "AbnormalType"),
                    AbnormalTypeName = Get<string>(row, "AbnormalTypeName"),
                    ControllerNo = Get<string>(row, "ControllerNo"),
                    ControllerName = Get<string>(row, "ControllerName"),
                    WorkStationNo = Get<string>(row, "WorkStationNo"),
                    OperID = Get<int>(row, "OperID"),
                    OperName = Get<string>(row, "OperName"),
                    InOutFlag = Get<int>(row, "InOutFlag"),
                    LicensePlate = Get<string>(row, "LicensePlate"),
                });
            }
            return list;
        }

        public int UpdateAbnormalDataUploadStatus(long autoId, int status)
        {
            return Execute("UPDATE Park_AbnormalData SET UploadStatus = @p0 WHERE AutoID = @p1", status, autoId);
        }
    }
}
