/*
 * Reads and writes Toll_DiningRoom rows, each with an AutoID key, a RoomName of up to 20
 * characters and a Remark of up to 50. Add, Update, Delete and GetModel pass these through
 * table-named stored procedures via DbHelperMSSQL. GetList pages through the shared Pageation
 * procedure, and DataRowToModel maps result columns onto entity properties by name for every read.
 */
using ELVENIX.Entity;
using ELVENIX.Interface;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ELVENIX.DAL
{
    public class Toll_DiningRoom : IToll_DiningRoom, BaseClass<ELVENIX.Entity.Toll_DiningRoom>
    {
        public Toll_DiningRoom()
        { }
        #region  BasicMethod


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.Toll_DiningRoom model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@RoomName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)
					};

            // AutoID is output only, so the database assigns the key, and Add returns it after the
            // call; Convert.ToInt64 throws if it comes back as DBNull.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.RoomName;
            parameters[2].Value = model.Remark;

            DbHelperMSSQL.RunProcedure("Toll_DiningRoom_ADD", parameters, out int rows);

            return Convert.ToInt64(parameters[0].Value);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.Toll_DiningRoom model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@RoomName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
            // AutoID is passed as an input alongside the two text fields, and success means the
            // procedure reports at least one affected row.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.RoomName;
            parameters[2].Value = model.Remark;

            DbHelperMSSQL.RunProcedure("Toll_DiningRoom_Update", parameters, out int rows);
            if (rows > 0)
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
        public bool Delete(long AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)};
            // The long key is sent as an Int parameter, and the result is true only when
            // Toll_DiningRoom_Delete reports affected rows.
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Toll_DiningRoom_Delete", parameters, out int rows);
            if (rows > 0)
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
        public ELVENIX.Entity.Toll_DiningRoom GetModel(long AutoID)
        {

            // GetModel sends the key as BigInt, so the full long range reaches
            // Toll_DiningRoom_GetModel; only the first returned row is mapped, and an empty result
            // gives null.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            DataSet ds = DbHelperMSSQL.RunProcedure("Toll_DiningRoom_GetModel", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.Toll_DiningRoom DataRowToModel(DataRow row)
        {
            ELVENIX.Entity.Toll_DiningRoom model = new ELVENIX.Entity.Toll_DiningRoom();
            if (row != null)
            {
                // Each public property is copied from its same-named column after
                // Convert.ChangeType, and missing columns or unconvertible values such as DBNull
                // are skipped and keep their defaults; a null row gives an all-default entity.
                foreach (System.Reflection.PropertyInfo p in model.GetType().GetProperties())
                {
                    try
                    {
                        object _value = Convert.ChangeType(row[p.Name], p.PropertyType);
                        p.SetValue(model, _value, null);
                    }
                    catch { continue; }
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ELVENIX.Entity.Toll_DiningRoom> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes an always-true where clause, and a non-blank one is passed
            // through unchanged as @Condition.
            if (string.IsNullOrWhiteSpace(Where))
                Where = " where 2>1 ";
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
            parameters[3].Value = "Toll_DiningRoom";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // AutoID is named as the key column for Pageation, and the whole row is selected from
            // Toll_DiningRoom.
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ELVENIX.Entity.Toll_DiningRoom> list = new List<ELVENIX.Entity.Toll_DiningRoom>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        list.Add(DataRowToModel(dr));
                    }
                }
                // The first table supplies the page's entities and the second table's first cell
                // the total count, so both tables must be present whenever ds is not null.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  BasicMethod
    }
}
