/*
 * Reads and writes Pub_AudioController rows by calling stored procedures through DbHelperMSSQL.
 * Each method builds its own SqlParameter array, runs one procedure, and turns the output
 * parameter, the returned count or the result rows into a value for the caller. Add and Update
 * copy entity fields into parameters. GetModel and the unpaged GetList build entities from a data
 * reader. The paged GetList hands a fixed table name, a key column and the caller's condition and
 * ordering to the shared Pageation procedure, then reads the page and a total count from its two
 * result tables. No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Data;
using MELTERIA.Interface;
using MELTERIA.Entity;
using Dapper;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_AudioController
    /// </summary>
    public class Pub_AudioController : IPub_AudioController
    {
        public bool Exists()
        {
            return false;
        }
        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_AudioController model)
        {
            int ret = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,30)};
            // AutoId is an output parameter, so model.AutoId is never sent; the key the procedure
            // writes back becomes the return value, and ret is ignored.
            parameters[0].Direction = ParameterDirection.Output;
            // ControllerNo goes as VarChar(30); ADO.NET cuts longer strings to the declared size
            // when sending.
            parameters[1].Value = model.ControllerNo;
            DbHelperMSSQL.RunProcedure("Pub_AudioController_ADD", parameters, out ret);
            // An output left as DBNull becomes an empty string here, which Convert.ToInt32 rejects
            // with a FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_AudioController model)
        {
            int ret = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,30)};
            parameters[0].Value = model.AutoId;
            parameters[1].Value = model.ControllerNo;
            DbHelperMSSQL.RunProcedure("Pub_AudioController_Update", parameters, out ret);
            // Success is judged only by the count the helper hands back through ret: 1 gives true,
            // while 0 or a negative value gives false.
            if (ret > 0)
                return true;
            else
                return false;
        }

        #region  ExtensionMethod

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoId)
        {
            int ret = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
            parameters[0].Value = AutoId;
            DbHelperMSSQL.RunProcedure("Pub_AudioController_Delete", parameters, out ret);
            if (ret > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_AudioController GetModel(int AutoId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
            parameters[0].Value = AutoId;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_AudioController_GetModel", parameters))
            {
                // Only the first row is mapped. The using block disposes the reader on both the
                // return path and the null path.
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Pub_AudioController(dr);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_AudioController> GetList()
        {
            SqlParameter[] parameters = {
			};
            IList<MELTERIA.Entity.Pub_AudioController> list = new List<MELTERIA.Entity.Pub_AudioController>();
            // No parameters are sent. Every row read becomes an entity, and an empty result gives
            // an empty list rather than null.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_AudioController_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new MELTERIA.Entity.Pub_AudioController(dr));
                }
            }
            return list;

        }


        #region 分页方法

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_AudioController> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null, empty or blank filter becomes " where 2>1 ", a condition that is always
            // true, so @Condition is never empty and every row qualifies.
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
					        new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table, the "*" select list and the AutoId key column are fixed here; only the
            // filter, ordering and page values come from the caller.
            parameters[3].Value = "Pub_AudioController";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoId";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.Pub_AudioController> list = new List<MELTERIA.Entity.Pub_AudioController>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Pub_AudioController.GetList(ds.Tables[0]);
                }
                // The total match count sits in the first cell of the second result table.
                // RecordCount is left at the caller's value when no DataSet comes back.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion
        #endregion  ExtensionMethod
        #endregion  BasicMethod
    }
}
