/*
 * Keeps the Acss_LineSetM table in step with its entity for the IAcss_LineSetM contract. Entity
 * fields are packed into SqlParameter arrays, and reader or DataTable rows are unpacked into
 * Acss_LineSetM objects. Insert, update, delete, single-row and full reads each call their own
 * stored procedure through DbHelperMSSQL. The name check is a text count query, and paging goes
 * through the shared Pageation procedure with AutoID as its key. No fields are kept between calls,
 * so any method can be used on its own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using System.Collections.Generic;
using ALROREN.AM.Interface;


namespace ALROREN.AM.DAL
{
    public class Acss_LineSetM : IAcss_LineSetM
    {
        #region  BasicMethod

        /// <summary>
        /// Counts every row that has this line name, with no row left out of the count. The name is
        /// passed as a VarChar parameter of size 20.
        /// </summary>
        public bool Exists(string LineName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_LineSetM");
            strSql.Append(" where ");
            strSql.Append(" LineName = @LineName  ");
            SqlParameter[] parameters = {
					new SqlParameter("@LineName", SqlDbType.VarChar,20)			};
            parameters[0].Value = LineName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts one line and returns its new AutoID, read from the output parameter in slot 0
        /// after the call. The model's AutoID is not sent.
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_LineSetM model)
        {
            int iRecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@LineName", SqlDbType.VarChar,20),
					new SqlParameter("@LineType", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Marking slot 0 as Output is what lets the new key be read back. The other slots are
            // filled by index and must match the declaration order.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.LineName;
            parameters[2].Value = model.LineType;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;

            // The affected-row count is filled in but ignored, so only the output value decides
            // the result.
            DbHelperMSSQL.RunProcedure("Acss_LineSetM_ADD", parameters, out iRecordCount);
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// Writes all fields to the row whose AutoID matches. Returns true only when the call
        /// reports more than zero rows affected.
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_LineSetM model)
        {
            int iRecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@LineName", SqlDbType.VarChar,20),
					new SqlParameter("@LineType", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.LineName;
            parameters[2].Value = model.LineType;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_LineSetM_Update", parameters, out iRecordCount);
            if (iRecordCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The int argument goes out as a SmallInt parameter. The result is false when the
        /// procedure reports no row removed.
        /// </summary>
        public bool Delete(int AutoID)
        {
            int iRecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Acss_LineSetM_Delete", parameters, out iRecordCount);
            if (iRecordCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Reads one line by AutoID, again sent as SmallInt. The first reader row becomes the
        /// entity, and an empty result gives null.
        /// </summary>
        public ALROREN.AM.Entity.Acss_LineSetM GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_LineSetM_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Acss_LineSetM(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one entity per returned row. With no rows the result is an empty list rather than
        /// null.
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_LineSetM> GetList()
        {
            SqlParameter[] parameters = { };
            IList<ALROREN.AM.Entity.Acss_LineSetM> systemSettings = new List<ALROREN.AM.Entity.Acss_LineSetM>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_LineSetM_GetList", parameters))
            {
                while (dr.Read())
                {
                    systemSettings.Add(new ALROREN.AM.Entity.Acss_LineSetM(dr));
                }
            }
            return systemSettings;
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_LineSetM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter is replaced by where 2>1. That condition matches every row and brings
            // its own where keyword.
            if (string.IsNullOrWhiteSpace(Where))
                Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
					};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pageation is pointed at Acss_LineSetM, selects all columns and uses AutoID as the
            // key column.
            parameters[3].Value = "Acss_LineSetM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_LineSetM> acss_LineSetM = new List<ALROREN.AM.Entity.Acss_LineSetM>();
            if (ds != null)
            {
                // Page rows come from table 0 and are mapped by the entity's static GetList.
                if (ds.Tables[0] != null)
                    acss_LineSetM = ALROREN.AM.Entity.Acss_LineSetM.GetList(ds.Tables[0]);

                // The total count is taken from the first cell of table 1. If ds is null,
                // RecordCount is left as the caller set it.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return acss_LineSetM;
        }

        #endregion  BasicMethod
    }
}
