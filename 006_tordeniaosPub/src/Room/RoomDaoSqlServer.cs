/*
 * Reads rooms from the VW_Room view on SQL Server and turns each result row into a RoomModel. The
 * query methods pass themselves to DBAccessor.Query as the row processor, so ProcessResultSet is
 * the per-row mapper. The two single-room lookups append a WHERE clause to the shared SELECT and
 * return the first row or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Pub.Room
{
    public class RoomDaoSqlServer : DaoBase, RoomDao, DBResultSetProcessor
    {
        #region SQLs
        /// <summary>
        /// Base SELECT shared by all three queries; the lookups append WHERE text directly after
        /// it, so it must not already contain a WHERE or ORDER BY clause, since the appended text
        /// would then break the statement.
        /// </summary>
        private const string SQL_GET = @"
            SELECT [RoomID],[PID],[Room],[RoomCode]
                  ,[UptownID],[Uptown],[UptownCode]
                  ,[BuildID],[Building],[BuildingCode]
                  ,[FloorID],[FloorNo],[FloorCode],FloorSeqNo,LivingSituationType
                  ,[CellID],[Cells],[CellCode]
                  ,HouseType,HouseUse,HouseRightType,OwnerName,OwnerCountry,OwnerIdentityType,OwnerIdentityNo,OwnerPhone
                  ,CDateTime,LMDateTime
              FROM VW_Room";
        #endregion

        #region DBResultSetProcessor
        /// <summary>
        /// Maps one row to a RoomModel: a column holding DBNull leaves the matching property at its
        /// default, and every other value goes through Convert, so a column missing from SQL_GET's
        /// list would make the row indexer throw. Several columns land on differently named
        /// properties, such as RoomID on AutoID, Room on FullName and RoomCode on Code.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            RoomModel model = new RoomModel();

            if (DBNull.Value != row["RoomID"]) model.AutoID = Convert.ToInt32(row["RoomID"]);          // 自增长ID
            if (DBNull.Value != row["PID"]) model.PID = Convert.ToInt32(row["PID"]);                    // 上级ID
            if (DBNull.Value != row["Room"]) model.FullName = Convert.ToString(row["Room"]);         // 名称
            if (DBNull.Value != row["RoomCode"]) model.Code = Convert.ToString(row["RoomCode"]);             // 代码
            if (DBNull.Value != row["LivingSituationType"]) model.LivingSituationType = Convert.ToInt32(row["LivingSituationType"]);  // 居住状况类型【枚举】
            if (DBNull.Value != row["UptownID"]) model.UptownID = Convert.ToInt32(row["UptownID"]);           // 小区ID
            if (DBNull.Value != row["Uptown"]) model.Uptown = Convert.ToString(row["Uptown"]);       // 小区名称
            if (DBNull.Value != row["UptownCode"]) model.UptownCode = Convert.ToString(row["UptownCode"]);   // 小区代码
            if (DBNull.Value != row["BuildID"]) model.BuildID = Convert.ToInt32(row["BuildID"]);           // 楼栋ID
            if (DBNull.Value != row["Building"]) model.Building = Convert.ToString(row["Building"]);           // 楼栋名称
            if (DBNull.Value != row["BuildingCode"]) model.BuildingCode = Convert.ToString(row["BuildingCode"]);            // 楼栋代码
            if (DBNull.Value != row["FloorID"]) model.FloorID = Convert.ToInt32(row["FloorID"]);                    // 楼层ID
            if (DBNull.Value != row["FloorNo"]) model.FloorNo = Convert.ToString(row["FloorNo"]);                   // 楼层号
            if (DBNull.Value != row["FloorCode"]) model.FloorCode = Convert.ToString(row["FloorCode"]);           // 楼层代码
            if (DBNull.Value != row["FloorSeqNo"]) model.FloorSeqNo = Convert.ToInt32(row["FloorSeqNo"]);                   // 楼层排序
            if (DBNull.Value != row["CellID"]) model.CellID = Convert.ToInt32(row["CellID"]);                    // 单元ID
            if (DBNull.Value != row["Cells"]) model.Cells = Convert.ToString(row["Cells"]);           // 单元名称
            if (DBNull.Value != row["CellCode"]) model.CellCode = Convert.ToString(row["CellCode"]);           // 单元代码
            if (DBNull.Value != row["HouseType"]) model.HouseType = Convert.ToInt32(row["HouseType"]);                      // 房屋类型【枚举】
            if (DBNull.Value != row["HouseUse"]) model.HouseUse = Convert.ToInt32(row["HouseUse"]);                       // 房屋用途【枚举】
            if (DBNull.Value != row["HouseRightType"]) model.HouseRightType = Convert.ToInt32(row["HouseRightType"]);           // 房屋权属性质【枚举】
            if (DBNull.Value != row["OwnerName"]) model.OwnerName = Convert.ToString(row["OwnerName"]);        // 业主姓名
            if (DBNull.Value != row["OwnerCountry"]) model.OwnerCountry = Convert.ToInt32(row["OwnerCountry"]);             // 业主国籍【枚举】
            if (DBNull.Value != row["OwnerIdentityType"]) model.OwnerIdentityType = Convert.ToInt32(row["OwnerIdentityType"]);                // 业主身份证件类型【枚举】
            if (DBNull.Value != row["OwnerIdentityNo"]) model.OwnerIdentityNo = Convert.ToString(row["OwnerIdentityNo"]);            // 业主身份证件号码
            if (DBNull.Value != row["OwnerPhone"]) model.OwnerPhone = Convert.ToString(row["OwnerPhone"]);          // 业主联系方式
            // Creation and edit times are left unset when the view returns NULL, so callers see
            // the DateTime default rather than an error.
            if (DBNull.Value != row["CDateTime"]) model.CDateTime = Convert.ToDateTime(row["CDateTime"]);                 // 创建时间
            if (DBNull.Value != row["LMDateTime"]) model.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);                 // 编辑时间

            return model;
        }
        #endregion

        #region RoomDao members
        public List<RoomModel> GetRoomList()
        {
            // Returns every row in the view, unfiltered and in whatever order the database yields.
            return DBAccessor.Query<RoomModel>(SQL_GET, this);
        }

        public RoomModel GetRoomInfo(int roomID)
        {
            // The int is formatted into the SQL text; for roomID 15 the statement ends with WHERE
            // RoomID=15.
            string sql = string.Format("{0} WHERE RoomID={1}", SQL_GET, roomID);
            List<RoomModel> list = DBAccessor.Query<RoomModel>(sql, this);
            // No match, or a null list from DBAccessor, gives null; if several rows match, only
            // the first is used.
            return list == null || list.Count == 0 ? null : list[0];
        }

        public RoomModel GetRoomInfoByCode(string code)
        {
            // Doubles each single quote so the value stays inside the quoted literal: code O'1
            // becomes O''1, giving WHERE RoomCode='O''1'. A null code stays null, and
            // string.Format writes null as an empty string inside the quotes.
            string safeCode = code == null ? null : code.Replace("'", "''");
            string sql = string.Format("{0} WHERE RoomCode='{1}'", SQL_GET, safeCode);
            List<RoomModel> list = DBAccessor.Query<RoomModel>(sql, this);
            return list == null || list.Count == 0 ? null : list[0];
        }
        #endregion
    }
}
