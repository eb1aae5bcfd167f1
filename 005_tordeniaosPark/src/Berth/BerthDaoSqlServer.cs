/*
 * Reads berth rows, area berth-count totals and parking-lot rows from SQL Server and maps them
 * into models. Each query is built as SQL text: string values pass through
 * SqlUtil.GetValue4SqlServer and are wrapped in quotes, numbers are written directly. The text
 * then goes to DBAccessor.Query along with a row processor, which is this class for
 * Park_ParkingBerth, TotalDBResultSetProcessor for Park_AreaParams and ParkLotSetProcessor for
 * PLS_ParkLotInfo. Area totals are rolled up recursively, so a parent area's counts include all of
 * its descendant areas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Park.Berth;
using tordenia.os.Util;
using tordenia.os.Park.BerthStatus;


namespace tordenia.os.Park.Berth
{
    public class BerthDaoSqlServer : DaoBase, BerthDao, DBResultSetProcessor
    {
        /// <summary>
        /// select基准sql
        /// </summary>
        private const string SQL_GET = @"
            SELECT SyncType,SyncVersion,AutoID,AreaNo,BerthNo
                  ,BerthStatus,Reserved,BerthDetectID,COperID,CDateTime
                  ,LMOperID,LMDateTime
              FROM Park_ParkingBerth
        ";

        /// <summary>
        /// 查询车位统计
        /// </summary>
        private const string SQL_GET_TOTAL = "SELECT AreaNo, Total, Used, Available, Reserve FROM Park_AreaParams";
        /// <summary>
        /// Maps one Park_ParkingBerth row. SyncType and SyncVersion are converted without a NULL
        /// check, so a NULL there makes Convert.ToInt32 throw, and a NULL AreaNo or BerthNo becomes
        /// an empty string. Every other column is copied only when it is not DBNull, so a NULL
        /// leaves that property at its default.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            BerthModel berth = new BerthModel();
            berth.SyncType = Convert.ToInt32(row["SyncType"]);
            berth.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
            berth.AreaNo = Convert.ToString(row["AreaNo"]);
            berth.BerthNo = Convert.ToString(row["BerthNo"]);
            if (DBNull.Value != row["BerthStatus"])
            {
                berth.BerthStatus = Convert.ToInt32(row["BerthStatus"]);

            }
            if (DBNull.Value != row["Reserved"])
            {
                berth.Reserved = Convert.ToBoolean(row["Reserved"]);
            }
            if (DBNull.Value != row["BerthDetectID"])
            {
                berth.BerthDetectID = Convert.ToInt32(row["BerthDetectID"]);
            }
            if (DBNull.Value != row["COperID"])
            {
                berth.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                berth.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMOperID"])
            {
                berth.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                berth.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            return berth;
        }

        /// <summary>
        /// Returns the first matching berth, or null when the query gives a null or empty list.
        /// </summary>
        public BerthModel GetBerth(string berthNo)
        {
            string sql = string.Format("{0} WHERE BerthNo = '{1}'", SQL_GET, SqlUtil.GetValue4SqlServer(berthNo));
            List<BerthModel> result = DBAccessor.Query<BerthModel>(sql, this, 0);
            if (result == null || result.Count == 0)
            {
                return null;
            }
            else
            {
                return result[0];
            }
        }

        /// <summary>
        /// Looks up parking-lot rows in PLS_ParkLotInfo by number. A null or empty input returns
        /// null rather than an empty list, which also keeps the query from ending up with an empty
        /// IN ().
        /// </summary>
        public List<ParkLotModel> GetBerths(List<string> berthNos)
        {
            if (berthNos == null || !berthNos.Any()) return null;
            // Values are quoted first and duplicates are then dropped. For example,
            // ["A1","A1","B2"] becomes in('A1','B2').
            var temList = berthNos.Select(p => "'" + SqlUtil.GetValue4SqlServer(p) + "'").Distinct();
            string sql = string.Format("select * from PLS_ParkLotInfo where ParkLotNo in({0})", string.Join(",", temList));
            List<ParkLotModel> result = DBAccessor.Query<ParkLotModel>(sql, new ParkLotSetProcessor(), 0);
            return result;
        }

        /// <summary>
        /// A null condition gives an empty filter, so every berth row is returned.
        /// </summary>
        public List<BerthModel> GetBerthList(BerthConditionModel condition)
        {
            string sql = SQL_GET + GetWhere(condition);
            List<BerthModel> result = DBAccessor.Query<BerthModel>(sql, this, 0);
            return result;
        }

        /// <summary>
        /// Takes the first Park_AreaParams row for the area and adds to it the counts of all its
        /// descendant areas. Returns null when the area has no row.
        /// </summary>
        public BerthTotalModel GetBerthTotalByAreaNo(string areaNo)
        {
            BerthTotalModel total = null;
            string sql = string.Format("{0} WHERE AreaNo = '{1}'", SQL_GET_TOTAL, SqlUtil.GetValue4SqlServer(areaNo));
            List<BerthTotalModel> resultTotal = DBAccessor.Query<BerthTotalModel>(sql, new TotalDBResultSetProcessor(), 0);
            if (resultTotal != null && resultTotal.Count > 0)
            {
                total = resultTotal[0];

                // 将汇总的子区域记录加进去
                AddChildrenBerthTotal(total);
            }
            return total;
        }

        /// <summary>
        /// Works like GetBerthTotalByAreaNo but selects by SiteID instead. If several areas share
        /// the site, only the first returned row is used and rolled up.
        /// </summary>
        public BerthTotalModel GetBerthTotalnBySiteID(int siteID)
        {
            BerthTotalModel total = null;
            string sql = string.Format("{0} WHERE SiteID = {1}", SQL_GET_TOTAL, siteID);
            List<BerthTotalModel> resultTotal = DBAccessor.Query<BerthTotalModel>(sql, new TotalDBResultSetProcessor(), 0);
            if (resultTotal != null && resultTotal.Count > 0)
            {
                total = resultTotal[0];

                // 将汇总的子区域记录加进去
                AddChildrenBerthTotal(total);
            }
            return total;
        }

        /// <summary>
        /// For a non-empty pAreaNo, lists that area's direct children. For null or empty, lists the
        /// top-level areas whose PAreaNo is '' or NULL. Each returned total already includes its
        /// own descendants, and a null or empty result is returned unchanged.
        /// </summary>
        public List<BerthTotalModel> GetBerthTotalListByPAreaNo(string pAreaNo)
        {
            string sql = string.Empty;
            if (!string.IsNullOrEmpty(pAreaNo))
            {
                sql = string.Format("{0} WHERE PAreaNo = '{1}'", SQL_GET_TOTAL, SqlUtil.GetValue4SqlServer(pAreaNo));
            }
            else
            {
                sql = string.Format("{0} WHERE PAreaNo = '' OR PAreaNo IS NULL", SQL_GET_TOTAL);
            }

            List<BerthTotalModel> berthTotals = DBAccessor.Query<BerthTotalModel>(sql, new TotalDBResultSetProcessor(), 0);
            if (berthTotals == null || berthTotals.Count == 0)
            {
                return berthTotals;
            }

            // AddChildrenBerthTotal calls back into this method, so the recursion walks down the
            // area tree and stops at areas that have no children.
            foreach (BerthTotalModel berthTotal in berthTotals)
            {
                AddChildrenBerthTotal(berthTotal);
            }
            return berthTotals;
        }

        /// <summary>
        /// Adds each child's Total, Used, Available and Reserve into the parent object in place.
        /// The children come from GetBerthTotalListByPAreaNo, so they already include their own
        /// subtrees. For example, if A=10, its child B=5 and B's child C=2, then C stays 2, B
        /// becomes 7 and A becomes 17. Calling this twice on the same object would add the children
        /// twice.
        /// </summary>
        private void AddChildrenBerthTotal(BerthTotalModel parentBerthTotal)
        {
            List<BerthTotalModel> childrenBerthTotals = GetBerthTotalListByPAreaNo(parentBerthTotal.AreaNo);
            if (childrenBerthTotals == null || childrenBerthTotals.Count == 0)
            {
                return;
            }

            foreach (BerthTotalModel childBerthTotal in childrenBerthTotals)
            {
                parentBerthTotal.Total += childBerthTotal.Total;
                parentBerthTotal.Used += childBerthTotal.Used;
                parentBerthTotal.Available += childBerthTotal.Available;
                parentBerthTotal.Reserve += childBerthTotal.Reserve;
            }
        }

        /// <summary>
        /// Starting with WHERE 1=1 lets every optional clause begin with AND. A field adds a clause
        /// only when it is set, and a null condition returns an empty string, which means no filter
        /// at all.
        /// </summary>
        private string GetWhere(BerthConditionModel condition)
        {
            if (condition == null)
            {
                return string.Empty;
            }

            string where = " WHERE 1=1";
            if (condition.SyncType > 0)
            {
                where += string.Format(" AND SyncType = {0}", condition.SyncType);
            }
            // SyncVersion is the only range filter: it keeps rows strictly newer than the given
            // version, so 5 selects 6 and above.
            if (condition.SyncVersion > 0)
            {
                where += string.Format(" AND SyncVersion > {0}", condition.SyncVersion);
            }
            if (!string.IsNullOrEmpty(condition.AreaNo))
            {
                where += string.Format(" AND AreaNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.AreaNo));
            }
            if (!string.IsNullOrEmpty(condition.BerthNo))
            {
                where += string.Format(" AND BerthNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.BerthNo));
            }
            // Values of -2 or lower add no clause. Any value from -1 upward is matched exactly, so
            // -1 and 0 are real filters.
            if (condition.BerthStatus > -2)
            {
                where += string.Format(" AND BerthStatus = {0}", condition.BerthStatus);
            }
            // Reserved is a nullable bool: null adds no clause, while true and false are written
            // as 1 and 0.
            if (condition.Reserved != null)
            {
                where += string.Format(" AND Reserved = {0}", condition.Reserved.Value ? 1 : 0);
            }
            if (condition.BerthDetectID > 0)
            {
                where += string.Format(" AND BerthDetectID = {0}", condition.BerthDetectID);
            }
            return where;
        }

        /// <summary>
        /// Maps a Park_AreaParams row. NULL counts stay at the model default, which matters because
        /// these fields are later summed across areas.
        /// </summary>
        private class TotalDBResultSetProcessor : DBResultSetProcessor
        {

            public object ProcessResultSet(DataRow row)
            {
                BerthTotalModel berthTotal = new BerthTotalModel();
                berthTotal.AreaNo = Convert.ToString(row["AreaNo"]);
                if (DBNull.Value != row["Total"])
                {
                    berthTotal.Total = Convert.ToInt32(row["Total"]);
                }
                if (DBNull.Value != row["Used"])
                {
                    berthTotal.Used = Convert.ToInt32(row["Used"]);
                }
                if (DBNull.Value != row["Available"])
                {
                    berthTotal.Available = Convert.ToInt32(row["Available"]);
                }
                if (DBNull.Value != row["Reserve"])
                {
                    berthTotal.Reserve = Convert.ToInt32(row["Reserve"]);
                }

                return berthTotal;
            }
        }

        /// <summary>
        /// Maps a PLS_ParkLotInfo row read with select *, so every column named here must exist in
        /// the result or the DataRow indexer throws. A NULL column leaves its property unset, and
        /// AutoID is copied into both AreaID and AutoID.
        /// </summary>
        private class ParkLotSetProcessor : DBResultSetProcessor
        {

            public object ProcessResultSet(DataRow row)
            {
                ParkLotModel businessSet = new ParkLotModel();
                if (DBNull.Value != row["AutoID"])
                {
                    businessSet.AreaID = Convert.ToInt32(row["AutoID"]);
                }
                if (DBNull.Value != row["ParkLotNo"])
                {
                    businessSet.ParkLotNo = Convert.ToString(row["ParkLotNo"]);

                }
                if (DBNull.Value != row["ParkLotHeight"])
                {
                    businessSet.ParkLotHeight = Convert.ToInt32(row["ParkLotHeight"]);
                }
                if (DBNull.Value != row["ParkLotWidth"])
                {
                    businessSet.ParkLotWidth = Convert.ToInt32(row["ParkLotWidth"]);
                }
                if (DBNull.Value != row["ParkLotName"])
                {
                    businessSet.ParkLotName = Convert.ToString(row["ParkLotName"]);
                }
                if (DBNull.Value != row["IsCharged"])
                {
                    businessSet.IsCharged = Convert.ToString(row["IsCharged"]);
                }
                if (DBNull.Value != row["IsBookShared"])
                {
                    businessSet.IsBookShared = Convert.ToString(row["IsBookShared"]);
                }
                if (DBNull.Value != row["AutoID"])
                {
                    businessSet.AutoID = Convert.ToInt32(row["AutoID"]);
                }

                return businessSet;
            }
        }


        /// <summary>
        /// Returns at most five rows whose uploadstatus is 0 or NULL. There is no ORDER BY, so
        /// which five come back is not fixed.
        /// </summary>
        public List<ParkLotModel> GetPLSParkLotInfoList()
        {
            string sql = "select top(5) * from PLS_ParkLotInfo where ISNULL(uploadstatus,0)=0 ";
            List<ParkLotModel> result = DBAccessor.Query<ParkLotModel>(sql, new ParkLotSetProcessor(), 0);
            return result;
        }

        /// <summary>
        /// Writes 1 or 0 to uploadstatus for one AutoID and returns whatever ExecuteNonQuery
        /// reports. Writing 1 keeps the row out of GetPLSParkLotInfoList, and writing 0 puts it
        /// back.
        /// </summary>
        public int UpdateParkLotStatus(int autoId, bool status)
        {
            string sql = string.Format("update PLS_ParkLotInfo set uploadstatus={1} where AutoID={0} ", autoId, status ? 1 : 0);
            return DBAccessor.ExecuteNonQuery(sql);
        }
    }
}
