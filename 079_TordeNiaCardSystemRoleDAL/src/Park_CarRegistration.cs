/*
 * Data access for the Park_CarRegistration table. Lookups by plate use inline parameterized SQL.
 * Add, update, delete and fetch call the Park_CarRegistration_* procedures with fixed, typed
 * parameter lists. Two methods write instead to the temporary-car history through the
 * Park_TempInsideCarHistory_* procedures, copying plate, name, mobile and comment from a
 * registration model. Rows read back become entities through the entity's reader constructor or
 * its static GetList over a DataTable. Write methods use the integer DbHelperMSSQL returns through
 * its ref argument, and the bool variants treat any value above zero as success.
 */
using System;
using System.Text;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.DAL
{
    public class Park_CarRegistration : IPark_CarRegistration
    {
        /// <summary>
        /// Returns the row id for a plate, or 0 when no row matches; a null plate is sent as an
        /// empty string, because a null Value would leave the parameter unset.
        /// </summary>
        public int GetAutoId(string plate)
        {
            string sql = "select AutoId from Park_CarRegistration where Plate = @Plate";
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20)           };
            parameters[0].Value = plate ?? string.Empty;
            object autoId = DbHelperMSSQL.GetSingle(sql, parameters);
            if (autoId == null)
            {
                return 0;
            }
            else
            {
                // The scalar is parsed through its string form, so an id of 42 comes back as "42"
                // and then as 42.
                return Int32.Parse(autoId.ToString());
            }
        }
        /// <summary>
        /// Counts the rows with this plate; unlike GetAutoId, this method passes a null plate on
        /// unchanged.
        /// </summary>
        public bool Exists(string plate)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_CarRegistration");
            strSql.Append(" where ");
            strSql.Append(" Plate = @Plate");
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20)           };
            parameters[0].Value = plate;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.CardSystem.Role.Entity.Park_CarRegistration model)
        {
            int r = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20),
					new SqlParameter("@Color", SqlDbType.VarChar,10),
					new SqlParameter("@Name", SqlDbType.VarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,100),
					new SqlParameter("@IdNum", SqlDbType.VarChar,200),
					new SqlParameter("@RoomNo", SqlDbType.VarChar,200),
					new SqlParameter("@Comment", SqlDbType.VarChar,200)};
            parameters[0].Value = model.Plate;
            parameters[1].Value = model.Color;
            parameters[2].Value = model.Name;
            parameters[3].Value = model.Mobile;
            parameters[4].Value = model.IdNum;
            parameters[5].Value = model.RoomNo;
            parameters[6].Value = model.Comment;
            // Returns the count the helper reports; AutoId is not sent.
            DbHelperMSSQL.RunProcedure("Park_CarRegistration_ADD", parameters,ref r);
            return r;
        }
        /// <summary>
        /// Records the car in the temporary-inside history using the registration's plate, name,
        /// mobile and comment; color, id number and room are not sent.
        /// </summary>
        public int AddHistory(TordeNia.CardSystem.Role.Entity.Park_CarRegistration model)
        {
            int r = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20),
					new SqlParameter("@Name", SqlDbType.VarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,100),
					new SqlParameter("@Comment", SqlDbType.VarChar,200)};
            parameters[0].Value = model.Plate;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Mobile;
            parameters[3].Value = model.Comment;
            DbHelperMSSQL.RunProcedure("Park_TempInsideCarHistory_ADD", parameters, ref r);
            return r;
        }
        /// <summary>
        /// 当车辆离开时，将历史记录中符合条件的的出库记录进行修改
        /// </summary>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        public bool Update(string plateNo)
        {
            int r = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20)};
            parameters[0].Value = plateNo;
            // The plate alone selects the history rows to change, and the result is true only when
            // the helper's count is above zero.
            DbHelperMSSQL.RunProcedure("Park_TempInsideCarHistory_Update", parameters, ref r);
            if (r > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.CardSystem.Role.Entity.Park_CarRegistration model)
        {
            int r = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20),
					new SqlParameter("@Color", SqlDbType.VarChar,10),
					new SqlParameter("@Name", SqlDbType.VarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,100),
					new SqlParameter("@IdNum", SqlDbType.VarChar,200),
					new SqlParameter("@RoomNo", SqlDbType.VarChar,200),
					new SqlParameter("@Comment", SqlDbType.VarChar,200),
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
            parameters[0].Value = model.Plate;
            parameters[1].Value = model.Color;
            parameters[2].Value = model.Name;
            parameters[3].Value = model.Mobile;
            parameters[4].Value = model.IdNum;
            parameters[5].Value = model.RoomNo;
            parameters[6].Value = model.Comment;
            // AutoId is the last parameter and identifies the row, while the other seven carry the
            // new values.
            parameters[7].Value = model.AutoId;
            DbHelperMSSQL.RunProcedure("Park_CarRegistration_Update", parameters, ref r);
            if (r > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes by id; an unknown id gives a count of 0 and so returns false.
        /// </summary>
        public bool Delete(int autoId)
        {
            int r = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
            parameters[0].Value = autoId;
            DbHelperMSSQL.RunProcedure("Park_CarRegistration_Delete", parameters, ref r);
            if (r > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public TordeNia.CardSystem.Role.Entity.Park_CarRegistration GetModel(int autoId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)
			};
            parameters[0].Value = autoId;

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_CarRegistration_GetModel", parameters))
            {
                // Only the first row is read; when the procedure returns none, the reader is
                // disposed and null is returned.
                if (dataReader.Read())
                {
                    return new TordeNia.CardSystem.Role.Entity.Park_CarRegistration(dataReader);
                }
            }
            return null;
        }
        public IList<TordeNia.CardSystem.Role.Entity.Park_CarRegistration> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[] { };
            IList<TordeNia.CardSystem.Role.Entity.Park_CarRegistration> r = new List<TordeNia.CardSystem.Role.Entity.Park_CarRegistration>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_CarRegistration_GetList", parameters))
            {
                // Builds one entity per row from the reader; an empty result gives an empty list,
                // never null.
                while (dataReader.Read())
                {
                    r.Add(new TordeNia.CardSystem.Role.Entity.Park_CarRegistration(dataReader));
                }
            }
            return r;
        }

        public IList<TordeNia.CardSystem.Role.Entity.Park_CarRegistration> GetList(int pageSize, int pageIndex, string where,
            string orderBy, ref int recordCount)
        {
            // An empty filter becomes an always-true clause, so @Condition is never empty.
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
            // Table and key column are fixed here, so only the filter, order and paging come from
            // the caller.
            parameters[3].Value = "Park_CarRegistration";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoId";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.CardSystem.Role.Entity.Park_CarRegistration> r = new List<TordeNia.CardSystem.Role.Entity.Park_CarRegistration>();
            // If ds is null, the list stays empty and recordCount keeps the caller's value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    r = TordeNia.CardSystem.Role.Entity.Park_CarRegistration.GetList(ds.Tables[0]);
                }
                // The first cell of the procedure's second result set holds the total row count,
                // which is written back through recordCount.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return r;
        }
    }
}
