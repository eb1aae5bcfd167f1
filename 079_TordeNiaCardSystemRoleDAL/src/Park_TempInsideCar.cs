/*
 * Data access for the Park_TempInsideCar table, keyed by CarId and looked up by plate. Plate
 * checks use inline parameterized SQL. Add, update, delete and fetch go through the
 * Park_TempInsideCar_* procedures, with fixed parameter lists covering plate, name, mobile and
 * comment. DbHelperMSSQL reports a count through its ref argument, and the bool methods treat any
 * value above zero as success. Paged listing reuses the shared Pageation procedure with this table
 * and CarId fixed.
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
    public class Park_TempInsideCar:IPark_TempInsideCar
    {
        public bool Exists(string plate)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_TempInsideCar");
            strSql.Append(" where ");
            strSql.Append(" Plate = @Plate");
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20)			};
            parameters[0].Value = plate;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Returns the CarId for a plate, or 0 when none matches; a null plate is sent as an empty
        /// string.
        /// </summary>
        public int GetCarId(string plate)
        {
            string sql = "select CarId from Park_TempInsideCar where Plate = @Plate";
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20)			};
            parameters[0].Value = plate ?? string.Empty;
            object carId = DbHelperMSSQL.GetSingle(sql, parameters);
            if (carId == null)
            {
                return 0;
            }
            else
            {
                // The scalar is parsed through its string form, so a CarId of 7 comes back as "7"
                // and then as 7.
                return Int32.Parse(carId.ToString());
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.CardSystem.Role.Entity.Park_TempInsideCar model)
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
            // Returns the helper's count; CarId is not sent.
            DbHelperMSSQL.RunProcedure("Park_TempInsideCar_ADD", parameters,ref r);
            return r;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.CardSystem.Role.Entity.Park_TempInsideCar model)
        {
            int r = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20),
					new SqlParameter("@Name", SqlDbType.VarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,100),
					new SqlParameter("@Comment", SqlDbType.VarChar,200),
					new SqlParameter("@CarId", SqlDbType.Int,4)};
            parameters[0].Value = model.Plate;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Mobile;
            parameters[3].Value = model.Comment;
            // CarId selects the row, and the four other values overwrite its fields.
            parameters[4].Value = model.CarId;
            DbHelperMSSQL.RunProcedure("Park_TempInsideCar_Update", parameters, ref r);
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
        /// Returns false when nothing was removed, for example when carId is unknown.
        /// </summary>
        public bool Delete(int carId)
        {
            int r = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CarId", SqlDbType.Int,4)		};
            parameters[0].Value = carId;
            DbHelperMSSQL.RunProcedure("Park_TempInsideCar_Delete", parameters, ref r);
            if (r > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public TordeNia.CardSystem.Role.Entity.Park_TempInsideCar GetModel(int carId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@CarId", SqlDbType.Int,4)
			};
            parameters[0].Value = carId;

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_TempInsideCar_GetModel", parameters))
            {
                // Only the first row is read; null is returned when the procedure yields none.
                if (dataReader.Read())
                {
                    return new TordeNia.CardSystem.Role.Entity.Park_TempInsideCar(dataReader);
                }
            }
            return null;
        }
        public IList<TordeNia.CardSystem.Role.Entity.Park_TempInsideCar> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[] { };
            IList<TordeNia.CardSystem.Role.Entity.Park_TempInsideCar> r = new List<TordeNia.CardSystem.Role.Entity.Park_TempInsideCar>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_TempInsideCar_GetList", parameters))
            {
                // Each row becomes an entity through the reader constructor; an empty result gives
                // an empty list, never null.
                while (dataReader.Read())
                {
                    r.Add(new TordeNia.CardSystem.Role.Entity.Park_TempInsideCar(dataReader));
                }
            }
            return r;
        }

        public IList<TordeNia.CardSystem.Role.Entity.Park_TempInsideCar> GetList(int pageSize, int pageIndex, string where,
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
            parameters[3].Value = "Park_TempInsideCar";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            // CarId is the key column passed to Pageation as @TableID.
            parameters[6].Value = "CarId";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.CardSystem.Role.Entity.Park_TempInsideCar> r = new List<TordeNia.CardSystem.Role.Entity.Park_TempInsideCar>();
            // If ds is null, the list stays empty and recordCount keeps the caller's value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    r = TordeNia.CardSystem.Role.Entity.Park_TempInsideCar.GetList(ds.Tables[0]);
                }
                // The total row count comes from the first cell of the second result set and is
                // written back through recordCount.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return r;
        }
    }
}
