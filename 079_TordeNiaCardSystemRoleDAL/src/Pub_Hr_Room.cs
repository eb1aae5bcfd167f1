/*
 * Reads and writes room records, each tied to a cell by CellID, and pages both the room table and
 * the VW_HR_Room view. Exists builds its own count query. Add, Update, Delete, GetModel and the
 * unpaged GetList call named stored procedures through DbHelperMSSQL and map the rows into
 * Entity.Pub_Hr_Room. Add and Update do not call Exists, so the caller decides whether to run the
 * duplicate check first. The three paged methods follow one pattern with the Pageation procedure
 * and differ only in source name, key column and entity type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Interface;

namespace TordeNia.CardSystem.Role.DAL
{
    public class Pub_Hr_Room : IPub_Hr_Room
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int CellID, string Room, int RoomNo, int RoomID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_Hr_Room");
            // A match on either the room name or the room number within the same cell counts as a
            // clash. Rooms in other cells are never matched.
            strSql.Append(" where CellID=@CellID and (Room=@Room or RoomNo=@RoomNo )");
            // A positive RoomID leaves that row out of the count, so a room being edited is not
            // matched against itself. For example, RoomID 7 appends and RoomID<>7. An ID of zero
            // or less checks every room in the cell.
            if (RoomID > 0)
            {
                strSql.Append(" and RoomID<>" + RoomID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@CellID", SqlDbType.SmallInt),
					new SqlParameter("@Room", SqlDbType.VarChar,50),                   
					new SqlParameter("@RoomNo", SqlDbType.SmallInt)				  
			};
            parameters[0].Value = CellID;
            parameters[1].Value = Room;
            parameters[2].Value = RoomNo;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Pub_Hr_Room model)
        {
            int rowsAffected = 0;
            // The ten parameters mirror the room columns. Values are assigned by index below, so
            // this order must match those assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@RoomID", SqlDbType.SmallInt,2),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@RoomNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Room", SqlDbType.VarChar,50),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@DoorPlate", SqlDbType.VarChar,20)
			};
            // RoomID is not sent. The procedure fills it as an output, and its value is read back
            // after the call as the new room's ID.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.CellID;
            parameters[2].Value = model.RoomNo;
            parameters[3].Value = model.Room;
            parameters[4].Value = model.FloorNo;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;
            parameters[9].Value = model.DoorPlate;           
            // The affected-row count is not used here. The result depends only on the output
            // parameter.
            DbHelperMSSQL.RunProcedure("Pub_Hr_Room_ADD", parameters, out rowsAffected);
            // The output value is converted through its string form, so the smallint ID is
            // returned as an int.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_Hr_Room model)
        {
            int rowsAffected = 0;
            // Unlike Add, every parameter here is an input, including RoomID, so the model must
            // already carry the ID of the row to change.
            SqlParameter[] parameters = {
					new SqlParameter("@RoomID", SqlDbType.SmallInt,2),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@RoomNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Room", SqlDbType.VarChar,50),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@DoorPlate", SqlDbType.VarChar,20)
			};
            parameters[0].Value = model.RoomID;
            parameters[1].Value = model.CellID;
            parameters[2].Value = model.RoomNo;
            parameters[3].Value = model.Room;
            parameters[4].Value = model.FloorNo;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;
            parameters[9].Value = model.DoorPlate;
            DbHelperMSSQL.RunProcedure("Pub_Hr_Room_Update", parameters, out rowsAffected);
            // Success means the procedure reported at least one changed row. A report of zero rows
            // gives false.
            if (rowsAffected > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int RoomID)
        {
            int rowsAffected = 0;
            // RoomID is sent as smallint, so it must fit -32768 to 32767.
            SqlParameter[] parameters = {					
					new SqlParameter("@RoomID", SqlDbType.SmallInt)
			};
            parameters[0].Value = RoomID;
            // The result follows the row count the procedure reports, as in Update.
            DbHelperMSSQL.RunProcedure("Pub_Hr_Room_Delete", parameters, out rowsAffected);
            if (rowsAffected > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_Hr_Room GetModel(int RoomID)
        {
            SqlParameter[] parameters = {					
					new SqlParameter("@RoomID", SqlDbType.SmallInt)
			};
            parameters[0].Value = RoomID;
            // The using block disposes the reader both on the early return and when control falls
            // through to null.
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_Hr_Room_GetModel", parameters))
            {
                // Only the first row is mapped. With no row, the method returns null.
                if (reader.Read())
                {
                    return new Entity.Pub_Hr_Room(reader);
                }
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Pub_Hr_Room> GetList()
        {
            SqlParameter[] parameters = { };
            IList<Entity.Pub_Hr_Room> list = new List<Entity.Pub_Hr_Room>();
            // No arguments are sent and no filter or paging is applied, so every row the procedure
            // yields is mapped.
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_Hr_Room_GetList", parameters))
            {
                // Each row becomes one entity in reader order. An empty result gives an empty
                // list, never null.
                while (reader.Read())
                {
                    list.Add(new Entity.Pub_Hr_Room(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<Entity.Pub_Hr_Room> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter is replaced by an always-true where clause, so the paging procedure
            // gets a condition. Callers supply the clause together with its where keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)			  
			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The room table, all columns and RoomID as the key are fixed. The caller controls
            // only page size, page index, filter and order.
            parameters[3].Value = "Pub_Hr_Room";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "RoomID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Pub_Hr_Room> list = new List<Entity.Pub_Hr_Room>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Rows of the first result table are mapped by the entity's own GetList.
                    list = Entity.Pub_Hr_Room.GetList(ds.Tables[0]);
                }
                // The total is read from the second result table whenever ds is not null, so the
                // procedure's output must include that table. With a null ds, RecordCount is left
                // as the caller passed it.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<VW_HR_Room> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Same paging as the GetList overload, but over the VW_HR_Room view and mapped to
            // VW_HR_Room objects, still keyed by RoomID.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)			  
			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The view name replaces the table name, so Where and OrderBy must use the view's
            // column names.
            parameters[3].Value = "VW_HR_Room";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "RoomID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<VW_HR_Room> list = new List<VW_HR_Room>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = VW_HR_Room.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
