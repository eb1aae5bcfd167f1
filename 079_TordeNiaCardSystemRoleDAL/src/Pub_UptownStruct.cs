/*
 * Fetches paged room and floor lists from the VW_Room and VW_Floor views through the shared
 * Pageation procedure. Both methods fill the same seven parameters, read page rows from table 0
 * and the total from table 1, and leave the mapping of rows to RoomModel.GetRoomList or
 * FloorModel.GetFloorList.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
namespace TordeNia.CardSystem.Role.DAL
{
    /// <summary>
    /// 数据访问类:Pub_UptownStruct
    /// </summary>
    public class Pub_UptownStruct : IPub_UptownStruct
    {
        #region 扩展方法

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<RoomModel> GetRoomList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // A blank filter is swapped for an always-true clause containing "where", so any
            // filter passed in must carry that keyword itself.
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            // Rooms are read from the VW_Room view, with RoomID passed as the key column through
            // @TableID.
            parameters[3].Value = "VW_Room";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "RoomID";
            // The returned set is expected to hold the page rows in table 0 and a one-cell total
            // in table 1.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<RoomModel> list = new List<RoomModel>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // RoomModel.GetRoomList maps the whole page table at once, replacing the empty
                    // list made above.
                    list = RoomModel.GetRoomList(ds.Tables[0]);
                }
                // recordCount changes only when a DataSet came back; for 120 rooms and pageSize 20
                // it becomes 120 while the list holds up to 20.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }



        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<FloorModel> GetFloorList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            // Floors come from the VW_Floor view, keyed by FloorID; the filter and order text go
            // to Pageation unchanged.
            parameters[3].Value = "VW_Floor";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "FloorID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<FloorModel> list = new List<FloorModel>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // FloorModel.GetFloorList maps the page table; the total below is taken from
                    // table 1 the same way as for rooms.
                    list = FloorModel.GetFloorList(ds.Tables[0]);
                }
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  扩展方法

    }
}
