/*
 * Reads and writes area records in the Acss_AreaParams table through the IAcss_AreaParams
 * interface. Exists builds a parameterized count query in the class. Writes, the single-row read
 * and the full list each call a named stored procedure through DbHelperMSSQL. Paging calls the
 * shared Pageation procedure, which returns a table of rows and a table holding the total count.
 * Rows become entities through the entity's reader constructor or its static GetList. The class
 * keeps no state, so a caller can run Exists to check that an AreaNo is free before Add or Update.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;
namespace ALROREN.AM.DAL
{
    /// <summary>
    /// 数据访问类:Acss_AreaParams
    /// </summary>
    public class Acss_AreaParams : IAcss_AreaParams
    {
        /// <summary>
        /// Holds no fields; every method builds its own parameter array and talks to the database
        /// only through DbHelperMSSQL.
        /// </summary>
        public Acss_AreaParams()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string AreaNo, int AreaID)
        {
            // Counts rows carrying the given AreaNo, and DbHelperMSSQL.Exists turns that count
            // into the returned bool.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_AreaParams");
            strSql.Append(" where ");
            strSql.Append(" AreaNo = @AreaNo  ");
            // An AreaID of -1 or lower means a new area, so any row with the number counts. An
            // AreaID of 0 or more means an edit, so that area's own row is left out. Example:
            // editing area 5 to number "A01" finds a match only if another area already holds
            // "A01".
            if (AreaID > -1)
            {
                strSql.Append(" and AreaID<>@AreaID");//如果是编辑区域信息
            }
            // Both parameters are always sent, even when the query text never mentions @AreaID;
            // SQL Server accepts an unused parameter.
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@AreaID", SqlDbType.Int,4)			};
            parameters[0].Value = AreaNo;
            parameters[1].Value = AreaID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(ALROREN.AM.Entity.Acss_AreaParams model)
        {
            // The helper receives result by reference, but Add never reads it after the call.
            int result = 0;
            // The array is positional: index 0 to 7 are filled below from the matching model
            // properties, so the order here and in the assignments must stay in step.
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark",SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.AreaNo;
            parameters[1].Value = model.Location;
            parameters[2].Value = model.AreaID;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_AreaParams_ADD", parameters, ref result);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_AreaParams model)
        {
            int result = 0;
            // Sends the same eight values in the same order as Add, this time to the update
            // procedure.
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark",SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.AreaNo;
            parameters[1].Value = model.Location;
            parameters[2].Value = model.AreaID;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_AreaParams_Update", parameters, ref result);
            // Returns true only when the procedure reports a positive result through the ref
            // argument; zero or a negative value gives false.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新自身的关联区域
        /// </summary>
        /// <param name="AreaID"></param>
        /// <param name="AreaIDS"></param>
        /// <returns></returns>
        public bool Update(int AreaID, string AreaIDS)
        {
            // This overload changes only the list of linked areas for one area, sent as a single
            // string. Because the parameter size is 512, ADO.NET truncates a longer input string
            // to its first 512 characters.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaIDS", SqlDbType.VarChar, 512)};
            parameters[0].Value = AreaID;
            parameters[1].Value = AreaIDS;
            DbHelperMSSQL.RunProcedure("Acss_AreaParams_UpdateAreaIDS", parameters, ref result);
            if (result > 0)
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
        public bool Delete(string AreaNo)
        {
            // Deletes by AreaNo, not by AreaID, and returns true only when the procedure's result
            // is positive.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = AreaNo;

            DbHelperMSSQL.RunProcedure("Acss_AreaParams_Delete", parameters, ref result);
            if (result > 0)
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
        public ALROREN.AM.Entity.Acss_AreaParams GetModel(string AreaNo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = AreaNo;

            // The using block disposes the reader even on the early return. Only the first row is
            // used, and null means no area has that number.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_AreaParams_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_AreaParams(dataReader);
                }
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_AreaParams> GetList()
        {
            SqlParameter[] parameters = { };
            System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_AreaParams> list = new System.Collections.Generic.List<ALROREN.AM.Entity.Acss_AreaParams>();
            // Every row the procedure returns is added in order; an empty result gives an empty
            // list, never null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_AreaParams_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Acss_AreaParams(dataReader));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_AreaParams> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null or blank filter becomes a clause that is true for every row, because the
            // paging procedure takes the full where-clause text as its condition. A non-empty
            // Where is passed through unchanged, so it has to be written the same way, starting
            // with where.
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
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table name, the selected columns and the @TableID value (AreaNo) are fixed here,
            // so the shared procedure works on this table alone.
            parameters[3].Value = "Acss_AreaParams";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AreaNo";

            // The code below expects the page rows in the first table of the DataSet and the total
            // count in the first cell of the second table.
            DataSet set = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_AreaParams> list = new System.Collections.Generic.List<ALROREN.AM.Entity.Acss_AreaParams>();
            if (set != null)
            {
                if (set.Tables[0] != null)
                {
                    // The entity's static GetList converts the whole page table at once and
                    // replaces the empty list.
                    list = ALROREN.AM.Entity.Acss_AreaParams.GetList(set.Tables[0]);
                }
                // RecordCount is set only when a DataSet came back; otherwise the caller's value
                // stays as it was. Example: with 45 matching areas and PageSize 20, the list holds
                // one page and RecordCount is 45.
                RecordCount = Convert.ToInt32(set.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  BasicMethod
    }
}
