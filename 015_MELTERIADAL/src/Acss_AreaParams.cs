/*
 * Reads and writes rows of the Acss_AreaParams table through DbHelperMSSQL. Most calls go to
 * stored procedures named after the table with an action suffix; Exists is the one inline query.
 * Writes copy the entity's fields into positional SqlParameter arrays. Update and Delete turn the
 * integer the helper returns through its out argument into a bool, which is true only when that
 * integer is above zero. Reads build entities either one per row from an IDataReader or from the
 * first table of a DataSet returned by the shared Pageation procedure. The class keeps no state
 * between calls, so its methods can be called in any order.
 */
using MELTERIA.Entity;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace MELTERIA.DAL
{
    /// <summary>
    /// Acss_AreaParams
    /// </summary>
    public class Acss_AreaParams : IAcss_AreaParams
    {
        #region 自定义
        /// <summary>
        /// 判断表记录是否存在
        /// </summary>
        public bool Exists(string AreaNo, int AreaID)
        {
            // The query returns a single count, and DbHelperMSSQL.Exists turns that count into the
            // bool this method returns.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_AreaParams");
            strSql.Append(" where ");
            strSql.Append(" AreaNo = @AreaNo  ");
            // Any AreaID of zero or more is left out of the count. For example, Exists("A1", 3)
            // asks whether a row other than AreaID 3 already uses A1, and Exists("A1", -1) checks
            // every row. The ID is an int, so it is appended straight into the text as digits.
            if (AreaID > -1)
            {
                strSql.Append(" and AreaID<>" + AreaID);
            }
            // AreaNo is bound as VarChar(20) to the @AreaNo marker in the query text, so it is
            // never spliced into the SQL.
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", System.Data.SqlDbType.VarChar,20)			};
            parameters[0].Value = AreaNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        public void Add(MELTERIA.Entity.Acss_AreaParams model)
        {
            // Add discards outvalue, so the method returns nothing the caller can check.
            int outvalue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", System.Data.SqlDbType.VarChar,20),
					new SqlParameter("@Location", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@AreaID", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", System.Data.SqlDbType.VarChar,50),
					new SqlParameter("@COperID", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", System.Data.SqlDbType.DateTime),
					new SqlParameter("@LMOperID", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", System.Data.SqlDbType.DateTime)};
            // Indexes must follow the declaration order above, from AreaNo at 0 to LMDateTime at
            // 7. Both the creator fields and the last-modifier fields are sent on every insert.
            parameters[0].Value = model.AreaNo;
            parameters[1].Value = model.Location;
            parameters[2].Value = model.AreaID;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_AreaParams_ADD", parameters, out outvalue);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_AreaParams model)
        {
            // Update sends the same eight fields as Add, so the procedure always receives the full
            // record, AreaNo included, rather than only the changed columns.
            int outvalue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", System.Data.SqlDbType.VarChar,20),
					new SqlParameter("@Location", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@AreaID", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", System.Data.SqlDbType.VarChar,50),
					new SqlParameter("@COperID", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", System.Data.SqlDbType.DateTime),
					new SqlParameter("@LMOperID", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", System.Data.SqlDbType.DateTime)};
            parameters[0].Value = model.AreaNo;
            parameters[1].Value = model.Location;
            parameters[2].Value = model.AreaID;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_AreaParams_Update", parameters, out outvalue);
            // Any positive outvalue counts as success, and zero or a negative value yields false.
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
        /// 更新子系统交互权限
        /// </summary>
        public bool Update(int AreaID, string AreaIDS)
        {
            // This overload of Update sends only the AreaID key and the AreaIDS text, which is
            // declared at up to 512 characters, to its own procedure.
            int outvalue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AreaID", System.Data.SqlDbType.SmallInt,2),
					new SqlParameter("@AreaIDS", System.Data.SqlDbType.VarChar,512)
                                        };
            parameters[0].Value = AreaID;
            parameters[1].Value = AreaIDS;

            DbHelperMSSQL.RunProcedure("Acss_AreaParams_UpdateAreaIDS", parameters, out outvalue);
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
        public bool Delete(string AreaNo)
        {
            // Rows are deleted by AreaNo, not AreaID. The bool follows the same positive-outvalue
            // rule as Update.
            int outvalue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", System.Data.SqlDbType.VarChar,20)			};
            parameters[0].Value = AreaNo;
            DbHelperMSSQL.RunProcedure("Acss_AreaParams_Delete", parameters, out outvalue);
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
        /// Returns the entity built from the first row the procedure yields, or null when it yields
        /// none. The using block disposes the reader on either path.
        /// </summary>
        public MELTERIA.Entity.Acss_AreaParams GetModel(string AreaNo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", System.Data.SqlDbType.VarChar,20)		};
            parameters[0].Value = AreaNo;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_AreaParams_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Acss_AreaParams(dr);
                }
            }
            return null;
        }


        /// <summary>
        /// Reads every row the procedure returns, one entity per reader row. The result is an empty
        /// list, never null, when no rows come back.
        /// </summary>
        public IList<MELTERIA.Entity.Acss_AreaParams> GetList()
        {
            SqlParameter[] parameters = {
											};
            IList<MELTERIA.Entity.Acss_AreaParams> list = new List<MELTERIA.Entity.Acss_AreaParams>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_AreaParams_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new MELTERIA.Entity.Acss_AreaParams(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// Pages through Acss_AreaParams with the shared Pageation procedure. That procedure takes
        /// the table name, column list, condition, ordering and key column as text.
        /// </summary>
        public IList<MELTERIA.Entity.Acss_AreaParams> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Where must carry its own where keyword. A null or blank value becomes the
            // always-true " where 2>1 ", so every row qualifies.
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
            parameters[3].Value = "Acss_AreaParams";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // AreaNo is passed as @TableID here, whereas the other tables in this layer pass
            // AutoID.
            parameters[6].Value = "AreaNo";
            DataSet data = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.Acss_AreaParams> list = new List<MELTERIA.Entity.Acss_AreaParams>();
            // Tables[0] holds the page of rows, and the first cell of Tables[1] is read as the
            // total. If the DataSet is null, the list stays empty and RecordCount keeps the
            // caller's value.
            if (data != null)
            {
                if (data.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Acss_AreaParams.GetList(data.Tables[0]);
                }
                RecordCount = Convert.ToInt32(data.Tables[1].Rows[0][0].ToString());
            }
            return list;

        }

        #endregion
    }
}
