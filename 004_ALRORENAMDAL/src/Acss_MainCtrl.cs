/*
 * Stores and fetches Acss_MainCtrl rows for the IAcss_MainCtrl contract. Entity fields are copied
 * into SqlParameter arrays, and Acss_MainCtrl entities are built from each data reader row or
 * paged DataTable. Changes and single or full reads call dedicated stored procedures through
 * DbHelperMSSQL, the number check is a text count query, and paging goes to the shared Pageation
 * procedure keyed on AutoID. AutoID comes last in these parameter arrays, so its index is 8. The
 * class keeps no state between calls.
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
    //Acss_MainCtrl
    public class Acss_MainCtrl:IAcss_MainCtrl
    {
        #region  BasicMethod

        /// <summary>
        /// Counts rows that share the given MainCtrlNo. Passing the AutoID of a row being edited
        /// leaves that row out, so it does not clash with its own number. An AutoID of 0 or less
        /// checks all rows.
        /// </summary>
        public bool Exists(string MainCtrlNo, int AutoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_MainCtrl");
            strSql.Append(" where ");
            strSql.Append(" MainCtrlNo = @MainCtrlNo  ");
            // For number M1 and AutoID 7 the text becomes select count(1) from Acss_MainCtrl where
            // MainCtrlNo = @MainCtrlNo and AutoID<>7.
            if(AutoID >0)
                strSql.Append(" and AutoID<>" + AutoID);
            SqlParameter[] parameters = {
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = MainCtrlNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts one controller and returns the new key, read from the output parameter at index
        /// 8 once the call returns.
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_MainCtrl model)
        {
            int iRecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
            parameters[0].Value = model.MainCtrlNo;
            parameters[1].Value = model.DeviceID;
            parameters[2].Value = model.Address;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            // Only the last slot is an output. Moving @AutoID in the declaration list would mean
            // changing this index and the one read below along with it.
            parameters[8].Direction = ParameterDirection.Output;

            DbHelperMSSQL.RunProcedure("Acss_MainCtrl_ADD", parameters, out iRecordCount);
            return Convert.ToInt32(parameters[8].Value.ToString());
        }
        /// <summary>
        /// AutoID, sent last, picks the row to change. True means the call reported one or more
        /// affected rows.
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_MainCtrl model)
        {
            int iRecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
            parameters[0].Value = model.MainCtrlNo;
            parameters[1].Value = model.DeviceID;
            parameters[2].Value = model.Address;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            parameters[8].Value = model.AutoID;
            DbHelperMSSQL.RunProcedure("Acss_MainCtrl_Update", parameters, out iRecordCount);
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
        /// Removes by AutoID and reports false when the count from the call is zero or less.
        /// </summary>
        public bool Delete(int AutoID)
        {
            int iRecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Acss_MainCtrl_Delete", parameters, out iRecordCount);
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
        /// Returns an entity built from the first row for the AutoID, or null when the reader has
        /// no rows.
        /// </summary>
        public ALROREN.AM.Entity.Acss_MainCtrl GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_MainCtrl_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Acss_MainCtrl(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// Lists every controller. Each reader row adds one entity, and no rows leaves the list
        /// empty.
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_MainCtrl> GetList()
        {
            SqlParameter[] parameters = { };
            IList<ALROREN.AM.Entity.Acss_MainCtrl> systemSettings = new List<ALROREN.AM.Entity.Acss_MainCtrl>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_MainCtrl_GetList", parameters))
            {
                while (dr.Read())
                {
                    systemSettings.Add(new ALROREN.AM.Entity.Acss_MainCtrl(dr));
                }
            }
            return systemSettings;
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_MainCtrl> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // With no filter given, where 2>1 stands in. The condition matches all rows while
            // keeping the where keyword in @Condition.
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
            // Paging reads all columns of Acss_MainCtrl with AutoID as the key column. The caller
            // sets only size, index, filter and order.
            parameters[3].Value = "Acss_MainCtrl";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_MainCtrl> acss_MainCtrl = new List<ALROREN.AM.Entity.Acss_MainCtrl>();
            if (ds != null)
            {
                // Table 0 is mapped to entities. If ds is null, the empty list created above is
                // returned.
                if (ds.Tables[0] != null)
                    acss_MainCtrl = ALROREN.AM.Entity.Acss_MainCtrl.GetList(ds.Tables[0]);

                // Table 1 is expected to hold the total row count in its first cell. RecordCount
                // is only written when ds is not null.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return acss_MainCtrl;
        }

        #endregion  BasicMethod


    }
}
