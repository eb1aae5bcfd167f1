/*
 * Maps rows of the Elev_RoomManage table to and from the entity through DbHelperMSSQL. Each row is
 * a room number tied to a Struct and an Elev value, plus door-limit and position codes with their
 * descriptions. Inserts, updates, deletes and single-row reads go through table-specific stored
 * procedures, while both paged reads use the shared Pageation procedure. Rows become entities by
 * three routes: the entity's IDataReader constructor for GetModel and the unpaged GetList, the
 * entity's static GetList for the loose-parameter paged GetList, and the private
 * ConvertRowToEntity for GetListByPage. The class holds no fields, so calls do not affect each
 * other.
 */
using MELTERIA.Entity;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MELTERIA.DAL
{
    public class Elev_RoomManage : IElev_RoomManage
    {
        #region private
        /// <summary>
        /// Builds an entity from one DataRow, copying each column only when it is not DBNull. A
        /// null column therefore leaves the entity's default value in place. Every column named
        /// here must exist in the row's table, or the DataRow indexer throws.
        /// </summary>
        private MELTERIA.Entity.Elev_RoomManage ConvertRowToEntity(DataRow row)
        {
            MELTERIA.Entity.Elev_RoomManage entity = new MELTERIA.Entity.Elev_RoomManage();

            if (row["AutoID"] != DBNull.Value)
            {
                // The column is named AutoID but the property is AutoId. Convert.ToInt32 accepts
                // whatever numeric type the column holds.
                entity.AutoId = Convert.ToInt32(row["AutoID"]);
            }

            if (row["RoomNumber"] != DBNull.Value)
            {
                entity.RoomNumber = Convert.ToString(row["RoomNumber"]);
            }

            if (row["FrontAndBackDoorLimit"] != DBNull.Value)
            {
                // FrontAndBackDoorLimit is sent to the database as SmallInt but read back into an
                // int through Convert.ToInt32, and PositionType below is handled the same way.
                entity.FrontAndBackDoorLimit = Convert.ToInt32(row["FrontAndBackDoorLimit"]);
            }

            if (row["PositionType"] != DBNull.Value)
            {
                entity.PositionType = Convert.ToInt32(row["PositionType"]);
            }

            if (row["FrontAndBackDoorLimitDescription"] != DBNull.Value)
            {
                entity.FrontAndBackDoorLimitDescription = Convert.ToString(row["FrontAndBackDoorLimitDescription"]);
            }

            if (row["PositionTypeDescription"] != DBNull.Value)
            {
                entity.PositionTypeDescription = Convert.ToString(row["PositionTypeDescription"]);
            }
            if (row["Struct"] != DBNull.Value)
            {
                entity.Struct = Convert.ToString(row["Struct"]);
            }
            if (row["Elev"] != DBNull.Value)
            {
                entity.Elev = Convert.ToString(row["Elev"]);
            }
            return entity;
        }

        /// <summary>
        /// Materialises the rows first, then maps each one in turn, so the list keeps the table's
        /// row order. An empty table gives an empty list.
        /// </summary>
        private List<MELTERIA.Entity.Elev_RoomManage> ConvertDtToList(DataTable dt)
        {
            var rows = dt.AsEnumerable().ToList();

            List<MELTERIA.Entity.Elev_RoomManage> list = new List<MELTERIA.Entity.Elev_RoomManage>();

            foreach (var row in rows)
            {
                var entity = ConvertRowToEntity(row);
                list.Add(entity);
            }

            return list;
        }
        #endregion

      

        #region 自定义

        /// <summary>
        /// 分页获取房间列表
        /// </summary>
        public List<MELTERIA.Entity.Elev_RoomManage> GetListByPage(Pub_PageVM pageVM, ref int RecordCount)
        {
            // Unlike GetList, this writes the default " where 1=1 " back into the caller's pageVM,
            // so pageVM.Where is no longer blank after the call.
            if (pageVM.Where == null || pageVM.Where.Trim().Length == 0)
            {
                pageVM.Where = " where 1=1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", System.Data.SqlDbType.Int,4),
					new SqlParameter("@PageIndex", System.Data.SqlDbType.Int,4),
					new SqlParameter("@Condition", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", System.Data.SqlDbType.VarChar,8000)
					};

            // PageSize, PageIndex and OrderByString come straight from pageVM. The table name, the
            // * column list and the AutoID key column are fixed.
            parameters[0].Value = pageVM.PageSize;
            parameters[1].Value = pageVM.PageIndex;
            parameters[2].Value = pageVM.Where;
            parameters[3].Value = "Elev_RoomManage";
            parameters[4].Value = "*";
            parameters[5].Value = pageVM.OrderByString;
            parameters[6].Value = "AutoID";
            DataSet data = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            List<MELTERIA.Entity.Elev_RoomManage> list = new List<MELTERIA.Entity.Elev_RoomManage>();
            // Page rows come from Tables[0], and the total comes from the first cell of Tables[1].
            // A null DataSet returns an empty list and leaves RecordCount at the caller's value.
            if (data != null)
            {
                if (data.Tables[0] != null)
                {
                    list = ConvertDtToList(data.Tables[0]);
                }
                RecordCount = Convert.ToInt32(data.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        /// <summary>
        /// 判断表记录是否存在
        /// </summary>
        public bool Exists(String roomNumber, string structName)
        {
            // Checks the RoomNumber and Struct pair, so one room number under two different Struct
            // values counts as two separate records. No row is excluded, so checking an existing
            // room's own values also matches that room.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Elev_RoomManage");
            strSql.Append(" where RoomNumber=@RoomNumber and Struct = @Struct");
            SqlParameter[] parameters = {
					new SqlParameter("@RoomNumber",  System.Data.SqlDbType.VarChar, 50),
					new SqlParameter("@Struct",  System.Data.SqlDbType.VarChar, 50)
                              
                                        };
            parameters[0].Value = roomNumber;
            parameters[1].Value = structName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        public Int32 Add(MELTERIA.Entity.Elev_RoomManage model)
        {
            // Add returns the new AutoID, not outvalue. The AutoID comes from parameter 0, which
            // is set up as an output.
            int outvalue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", System.Data.SqlDbType.Int,4),
					new SqlParameter("@RoomNumber", System.Data.SqlDbType.VarChar,50),
					new SqlParameter("@FrontAndBackDoorLimit",  System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@PositionType",  System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@FrontAndBackDoorLimitDescription", System.Data.SqlDbType.VarChar,50),
					new SqlParameter("@PositionTypeDescription", System.Data.SqlDbType.VarChar,50),
                               new SqlParameter("@Struct", System.Data.SqlDbType.VarChar,50),
                                        new SqlParameter("@Elev", System.Data.SqlDbType.VarChar,50)};
            // The output direction must be set before RunProcedure runs, so that the procedure's
            // AutoID is copied back into parameters[0].
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.RoomNumber;
            parameters[2].Value = model.FrontAndBackDoorLimit;
            parameters[3].Value = model.PositionType;
            parameters[4].Value = model.FrontAndBackDoorLimitDescription;
            parameters[5].Value = model.PositionTypeDescription;
            parameters[6].Value = model.Struct;
            parameters[7].Value = model.Elev;
            DbHelperMSSQL.RunProcedure("Elev_RoomManage_ADD", parameters, out outvalue);
            // The output value is read only after the call returns and is converted through its
            // text form.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public bool Update(MELTERIA.Entity.Elev_RoomManage model)
        {
            // Update identifies the row by model.AutoId and resends all eight fields. The result
            // is true only when outvalue is above zero.
            int outvalue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", System.Data.SqlDbType.Int,4),
					new SqlParameter("@RoomNumber",  System.Data.SqlDbType.VarChar,50),
					new SqlParameter("@FrontAndBackDoorLimit", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@PositionType", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@FrontAndBackDoorLimitDescription", System.Data.SqlDbType.VarChar,50),
					new SqlParameter("@PositionTypeDescription", System.Data.SqlDbType.VarChar,50),
                                new SqlParameter("@Struct", System.Data.SqlDbType.VarChar,50),
                                        new SqlParameter("@Elev", System.Data.SqlDbType.VarChar,50)};
            parameters[0].Value = model.AutoId;
            parameters[1].Value = model.RoomNumber;
            parameters[2].Value = model.FrontAndBackDoorLimit;
            parameters[3].Value = model.PositionType;
            parameters[4].Value = model.FrontAndBackDoorLimitDescription;
            parameters[5].Value = model.PositionTypeDescription;
            parameters[6].Value = model.Struct;
            parameters[7].Value = model.Elev;
            DbHelperMSSQL.RunProcedure("Elev_RoomManage_Update", parameters, out outvalue);
            if (outvalue > 0)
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
        public bool Delete(int AutoID)
        {
            // Deletes by AutoID, and the same positive-outvalue rule decides the bool.
            int outvalue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", System.Data.SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Elev_RoomManage_Delete", parameters, out outvalue);
            if (outvalue > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 自动生成
        /// <summary>
        /// Looks up one room by AutoID and builds it with the entity's IDataReader constructor
        /// rather than ConvertRowToEntity. Returns null when the procedure yields no row.
        /// </summary>
        public MELTERIA.Entity.Elev_RoomManage GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", System.Data.SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_RoomManage_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Elev_RoomManage(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 根据房间号和结构获取一条记录
        /// </summary>
        public MELTERIA.Entity.Elev_RoomManage GetModel(String roomNumber, string structName)
        {
            // Looks up by the same RoomNumber and Struct pair that Exists checks. If several rows
            // come back, only the first one read is returned.
            SqlParameter[] parameters = {
					new SqlParameter("@RoomNumber", System.Data.SqlDbType.VarChar,50),
					new SqlParameter("@Struct", System.Data.SqlDbType.VarChar,50)
					};

            parameters[0].Value = roomNumber;
            parameters[1].Value = structName;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_RoomManage_GetModel_ByRoomNumber", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Elev_RoomManage(dr);
                }
            }

            return null;
        }
        /// <summary>
        /// Unpaged read of every row, returning an empty list rather than null when there are none.
        /// </summary>
        public IList<MELTERIA.Entity.Elev_RoomManage> GetList()
        {
            SqlParameter[] parameters = {
											};
            IList<MELTERIA.Entity.Elev_RoomManage> list = new List<MELTERIA.Entity.Elev_RoomManage>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_RoomManage_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new MELTERIA.Entity.Elev_RoomManage(dr));
                }
            }
            return list;
        }

        public IList<MELTERIA.Entity.Elev_RoomManage> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // In this loose-parameter paged read, the " where 2>1 " default is assigned only to
            // the local Where, so the caller's string is unchanged.
            if (Where == null || Where.Trim().Length == 0)
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", System.Data.SqlDbType.Int,4),
					new SqlParameter("@PageIndex", System.Data.SqlDbType.Int,4),
					new SqlParameter("@Condition", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", System.Data.SqlDbType.VarChar,8000)
					};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Elev_RoomManage";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The call matches GetListByPage, but the rows are mapped through the entity's static
            // GetList instead of ConvertDtToList.
            DataSet data = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.Elev_RoomManage> list = new List<MELTERIA.Entity.Elev_RoomManage>();
            // Same result layout as GetListByPage: page rows in Tables[0] and the total count in
            // the first cell of Tables[1].
            if (data != null)
            {
                if (data.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Elev_RoomManage.GetList(data.Tables[0]);
                }
                RecordCount = Convert.ToInt32(data.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion
    }
}
