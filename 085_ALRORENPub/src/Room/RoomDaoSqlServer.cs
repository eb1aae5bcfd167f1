/*
 * Loads rooms from the VW_Room view through the DbContext given to the constructor, either all of
 * them or one by RoomID. Both queries share the SQL_GET column list and pass each DataRow through
 * ProcessResultSet, which copies the room, uptown, building, floor and cell columns into a
 * RoomModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TordeNia.Common.Data;
namespace ALROREN.Pub.Room
{
	/// <summary>
	/// 房间数据访问接口实现(SqlServer)
	/// </summary>
	public class RoomDaoSqlServer : RoomDao
	{
		/// <summary>
		/// 数据库操作基础操作类
		/// </summary>
		private DbContext _db;

		/// <summary>
		/// 初始化SqlServer数据访问
		/// </summary>
		public RoomDaoSqlServer(DbContext db)
		{
			this._db = db;
		}

		#region 查询


		/// <summary>
		/// 获取数据SQL
		/// </summary>
		private const string SQL_GET = @"
            SELECT [RoomID],[PID],[Room],[RoomCode]
                  ,[UptownID],[Uptown],[UptownCode]
                  ,[BuildID],[Building],[BuildingCode]
                  ,[FloorID],[FloorNo],[FloorCode],FloorSeqNo,LivingSituationType
                  ,[CellID],[Cells],[CellCode]
              FROM VW_Room";

		/// <summary>
		/// 处理数据行
		/// </summary>
		public RoomModel ProcessResultSet(DataRow row)
		{
			//创建实例
			RoomModel resEntity = new RoomModel();

			// Every column is checked for DBNull before conversion, so a null column leaves the
			// matching property at its default. RoomID feeds AutoID, Room feeds FullName and
			// RoomCode feeds Code.
			if (row["RoomID"] != System.DBNull.Value)
				resEntity.AutoID = Convert.ToInt32(row["RoomID"]);
			if (row["PID"] != System.DBNull.Value)
				resEntity.PID = Convert.ToInt32(row["PID"]);
			if(row["Room"] != System.DBNull.Value)
				resEntity.FullName = Convert.ToString(row["Room"]);
			if(row["RoomCode"] != System.DBNull.Value)
				resEntity.Code = Convert.ToString(row["RoomCode"]);
			// LivingSituationType is set with the room fields here, but SQL_GET selects it among
			// the floor columns.
			if (row["LivingSituationType"] != System.DBNull.Value)
				resEntity.LivingSituationType = Convert.ToInt32(row["LivingSituationType"]);

			if (row["UptownID"] != System.DBNull.Value)
				resEntity.UptownID = Convert.ToInt32(row["UptownID"]);
			if (row["Uptown"] != System.DBNull.Value)
				resEntity.Uptown = Convert.ToString(row["Uptown"]);
			if (row["UptownCode"] != System.DBNull.Value)
				resEntity.UptownCode = Convert.ToString(row["UptownCode"]);

			if (row["BuildID"] != System.DBNull.Value)
				resEntity.BuildID = Convert.ToInt32(row["BuildID"]);
			if (row["Building"] != System.DBNull.Value)
				resEntity.Building = Convert.ToString(row["Building"]);
			if (row["BuildingCode"] != System.DBNull.Value)
				resEntity.BuildingCode = Convert.ToString(row["BuildingCode"]);

			if (row["FloorID"] != System.DBNull.Value)
				resEntity.FloorID = Convert.ToInt32(row["FloorID"]);
			if (row["FloorNo"] != System.DBNull.Value)
				resEntity.FloorNo = Convert.ToString(row["FloorNo"]);
			if (row["FloorCode"] != System.DBNull.Value)
				resEntity.FloorCode = Convert.ToString(row["FloorCode"]);
			if (row["FloorSeqNo"] != System.DBNull.Value)
				resEntity.FloorSeqNo = Convert.ToInt32(row["FloorSeqNo"]);

			if (row["CellID"] != System.DBNull.Value)
				resEntity.CellID = Convert.ToInt32(row["CellID"]);
			if (row["Cells"] != System.DBNull.Value)
				resEntity.Cells = Convert.ToString(row["Cells"]);
			if (row["CellCode"] != System.DBNull.Value)
				resEntity.CellCode = Convert.ToString(row["CellCode"]);
			return resEntity;
		}

		/// <summary>
		/// 获取房间列表
		/// </summary>
		public List<RoomModel> GetRoomList()
		{
			List<RoomModel> resLst = null;
			// Only the first table of the returned DataSet is read.
			DataSet ds = _db.QueryDataSet(SQL_GET);
			// With no rows the method returns null rather than an empty list, so callers must
			// check for null. Otherwise one model is added per row, in the order the view returns
			// them.
			if (ds.Tables[0].Rows.Count > 0)
			{
				resLst = new List<RoomModel>();
				foreach (DataRow row in ds.Tables[0].Rows)
				{
                    resLst.Add(ProcessResultSet(row));
				}
			}
			return resLst;
		}

        /// <summary>
        /// 获取房间
        /// </summary>
        public RoomModel GetRoomInfo(int roomID)
        {
            // SQL_GET ends with its FROM clause, so the filter can be appended directly; roomID 12
            // gives "... FROM VW_Room WHERE RoomID=12".
            string sql = string.Format("{0} WHERE RoomID={1}", SQL_GET, roomID);
            DataSet ds = _db.QueryDataSet(sql);
            // The first matching row is converted, or null is returned when no row matches.
            return (ds.Tables[0].Rows.Count == 0 ? null : ProcessResultSet(ds.Tables[0].Rows[0]));
        }

        #endregion
	}
}
