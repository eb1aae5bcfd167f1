/*
 * Stores and reads per-plate welcome and farewell messages in SQL Server through DbHelperMSSQL.
 * Only Exists builds its query text here; every other call goes to a named stored procedure with
 * typed parameters: plate up to 20 characters, message and comment texts up to 200, ids as Int.
 * Add and AddHistory send the same four fields to two different procedures, so a change lands in
 * the main table and in a history table only if both are called. UpdateHistoryUploadStatus later
 * marks that plate's history as uploaded. Reads turn rows into entities through the entity's own
 * reader constructor or its static list helper, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 个性化语音欢迎信息  数据访问
    /// </summary>
    public class Park_PersonalizedGreetings : IPark_PersonalizedGreetings
    {
        /// <summary>
        /// Answers whether any greeting row exists for the plate by counting matches with a
        /// parameterized query. The helper turns that count into the bool.
        /// </summary>
        public bool Exists(string plate)
        {
            var strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_PersonalizedGreetings");
            strSql.Append(" where ");
            strSql.Append(" Plate = @Plate");

            var parameters = new[] {
					new SqlParameter("@Plate", SqlDbType.VarChar, 20)};
            parameters[0].Value = plate;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Park_PersonalizedGreetings model)
        {
            // The procedure's integer comes back through the out parameter and is returned
            // unchanged. Its meaning, such as a new id or an affected count, is whatever
            // Park_PersonalizedGreetings_ADD reports.
            int iResult = 0;
            var parameters = new[] {
				      new SqlParameter("@Plate", SqlDbType.VarChar,20),
                      new SqlParameter("@Welcome", SqlDbType.VarChar,200),
                      new SqlParameter("@Farewell", SqlDbType.VarChar,200),
                      new SqlParameter("@Comment", SqlDbType.VarChar,200)};
            parameters[0].Value = model.Plate;
            parameters[1].Value = model.Welcome;
            parameters[2].Value = model.Farewell;
            parameters[3].Value = model.Comment;
            DbHelperMSSQL.RunProcedure("Park_PersonalizedGreetings_ADD", parameters, out iResult);
            return iResult;
        }

        /// <summary>
        /// 新增个性化设置修改记录
        /// </summary>
        /// <param name="modelGreetings"></param>
        /// <returns></returns>
        public int AddHistory(MELTERIA.Entity.Park_PersonalizedGreetings modelGreetings)
        {
            // Same four parameters as Add, sent to the history procedure instead. Add never writes
            // history itself, so a history entry exists only when this method is also called.
            int iResult = 0;
            var parameters = new[] {
				      new SqlParameter("@Plate", SqlDbType.VarChar,20),
                      new SqlParameter("@Welcome", SqlDbType.VarChar,200),
                      new SqlParameter("@Farewell", SqlDbType.VarChar,200),
                      new SqlParameter("@Comment", SqlDbType.VarChar,200)};
            parameters[0].Value = modelGreetings.Plate;
            parameters[1].Value = modelGreetings.Welcome;
            parameters[2].Value = modelGreetings.Farewell;
            parameters[3].Value = modelGreetings.Comment;
            DbHelperMSSQL.RunProcedure("Park_PersonalizedGreetingsHistory_ADD", parameters, out iResult);
            return iResult;
        }

        /// <summary>
        /// 更新个性化记录为已上传
        /// </summary>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        public bool UpdateHistoryUploadStatus(string plateNo)
        {
            int iResult = 0;
            var parameters = new[] {
                      new SqlParameter("@Plate", SqlDbType.VarChar,20)
            };
            parameters[0].Value = plateNo;
            // Success is judged only by the procedure's out value; any positive number gives true,
            // and zero or a negative gives false.
            DbHelperMSSQL.RunProcedure("Park_PersonalizedGreetingsHistory_Update", parameters, out iResult);
            if (iResult > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Park_PersonalizedGreetings model)
        {
            // The row is found by AutoId rather than by Plate, so the plate column itself can be
            // changed. All four text fields are overwritten with the model's values.
            int iResult = 0;
            var parameters = new[] {
					new SqlParameter("@Plate", SqlDbType.VarChar,20),
					new SqlParameter("@Welcome", SqlDbType.VarChar,200),
					new SqlParameter("@Farewell", SqlDbType.VarChar,200),
					new SqlParameter("@Comment", SqlDbType.VarChar,200),
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
            parameters[0].Value = model.Plate;
            parameters[1].Value = model.Welcome;
            parameters[2].Value = model.Farewell;
            parameters[3].Value = model.Comment;
            parameters[4].Value = model.AutoId;

            DbHelperMSSQL.RunProcedure("Park_PersonalizedGreetings_Update", parameters, out iResult);
            if (iResult > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoId)
        {
            // Removes by AutoId and, like Update, reports true only for a positive out value from
            // the procedure.
            int iResult = 0;
            var parameters = new[] {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
            parameters[0].Value = autoId;

            DbHelperMSSQL.RunProcedure("Park_PersonalizedGreetings_Delete", parameters, out iResult);
            if (iResult > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Park_PersonalizedGreetings GetModel(int autoId)
        {
            var parameters = new[] {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
            parameters[0].Value = autoId;

            // The first row becomes the entity and any further rows are ignored; with no row the
            // result is null. The using block disposes the reader on both paths.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_PersonalizedGreetings_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Park_PersonalizedGreetings(dr);
                }
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Park_PersonalizedGreetings> GetList()
        {
            // The procedure takes no arguments, so an empty parameter array is passed. With no
            // rows the result is an empty list, never null.
            var parameters = new SqlParameter[] { };

            IList<MELTERIA.Entity.Park_PersonalizedGreetings> modelList = new List<MELTERIA.Entity.Park_PersonalizedGreetings>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_PersonalizedGreetings_GetList", parameters))
            {
                while (dr.Read())
                {
                    modelList.Add(new MELTERIA.Entity.Park_PersonalizedGreetings(dr));
                }
            }
            return modelList;
        }

        /// <summary>
        /// Pages through the table with the shared Pageation procedure, passing the table name, the
        /// select list "*", the caller's order text and Plate as the key column, all as strings.
        /// </summary>
        public IList<MELTERIA.Entity.Park_PersonalizedGreetings> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // A blank filter is replaced with an always-true where clause, so the procedure still
            // receives a complete condition.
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
            parameters[3].Value = "Park_PersonalizedGreetings";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "Plate";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Park_PersonalizedGreetings> list = new List<MELTERIA.Entity.Park_PersonalizedGreetings>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Park_PersonalizedGreetings.GetList(ds.Tables[0]);
                }
                // Pageation is expected to return a second table whose first cell holds the total
                // number of matches. When the dataset is null, recordCount keeps the caller's
                // value and the list stays empty.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
