/*
 * Maps Sys_OperLog entities onto the Sys_OperLog_ADD, _Update, _Delete, _GetModel and _GetList
 * stored procedures, and uses the generic Pageation procedure for paged lists. Each call builds a
 * fresh SqlParameter array whose positions are matched to model fields by index, so the
 * declaration order and the assignment indices must change together. Writes report back through
 * the helper's out result or through an output parameter. Reads wrap the returned data reader in a
 * using block and build one entity per row. No fields are held, so calls are independent of each
 * other.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.DAL
{
    public class Sys_OperLog : TordeNia.CardSystem.Role.Interface.ISys_OperLog
    {
        public int Add(TordeNia.CardSystem.Role.Entity.Sys_OperLog model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4){Direction = ParameterDirection.Output},
					new SqlParameter("@ErrorID", SqlDbType.Int,4),
					new SqlParameter("@ErrorDesc", SqlDbType.VarChar,100),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@OperDateTime", SqlDbType.DateTime),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@LogID1", SqlDbType.Char,8),
					new SqlParameter("@LogID2", SqlDbType.Int,4),
					new SqlParameter("@LogID3", SqlDbType.Int,4),
					new SqlParameter("@Description", SqlDbType.VarChar,100),
					new SqlParameter("@OperResult", SqlDbType.TinyInt,1)};
            // Marks @AutoID as output, so the value set inside Sys_OperLog_ADD can be read from
            // parameters[0] after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.ErrorID;
            parameters[2].Value = model.ErrorDesc;
            parameters[3].Value = model.OperID;
            parameters[4].Value = model.OperDateTime;
            parameters[5].Value = model.WorkStationNo;
            parameters[6].Value = model.LogID1;
            parameters[7].Value = model.LogID2;
            parameters[8].Value = model.LogID3;
            parameters[9].Value = model.Description;
            parameters[10].Value = model.OperResult;
            DbHelperMSSQL.RunProcedure("Sys_OperLog_ADD", parameters,out result);
            // The unboxing cast expects the procedure to have assigned the output; a DBNull there
            // throws InvalidCastException.
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// Sends every column, including the AutoID key. Returns true only when the helper's out
        /// result is above zero, so an AutoID that matches no row yields false.
        /// </summary>
        public bool Update(TordeNia.CardSystem.Role.Entity.Sys_OperLog model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ErrorID", SqlDbType.Int,4),
					new SqlParameter("@ErrorDesc", SqlDbType.VarChar,100),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@OperDateTime", SqlDbType.DateTime),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@LogID1", SqlDbType.Char,8),
					new SqlParameter("@LogID2", SqlDbType.Int,4),
					new SqlParameter("@LogID3", SqlDbType.Int,4),
					new SqlParameter("@Description", SqlDbType.VarChar,100),
					new SqlParameter("@OperResult", SqlDbType.TinyInt,1)};
            // AutoID is an input here, unlike in Add, and identifies the row to overwrite.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.ErrorID;
            parameters[2].Value = model.ErrorDesc;
            parameters[3].Value = model.OperID;
            parameters[4].Value = model.OperDateTime;
            parameters[5].Value = model.WorkStationNo;
            parameters[6].Value = model.LogID1;
            parameters[7].Value = model.LogID2;
            parameters[8].Value = model.LogID3;
            parameters[9].Value = model.Description;
            parameters[10].Value = model.OperResult;
            DbHelperMSSQL.RunProcedure("Sys_OperLog_Update", parameters,out result);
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
        /// Deletes by key and returns false when the helper's out result is 0 or less, for example
        /// for an AutoID that was already removed.
        /// </summary>
        public bool Delete(int AutoID)
        {
            int result=0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
            parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Sys_OperLog_Delete", parameters,out result);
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
        /// Returns the first row the procedure yields as an entity, or null when the reader is
        /// empty. The using block disposes the reader on both paths, including the early return.
        /// </summary>
        public TordeNia.CardSystem.Role.Entity.Sys_OperLog GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
            parameters[0].Value = AutoID;
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Sys_OperLog_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new TordeNia.CardSystem.Role.Entity.Sys_OperLog(dataReader);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads every row from Sys_OperLog_GetList into a list. An empty result gives an empty
        /// list, never null.
        /// </summary>
        public IList<TordeNia.CardSystem.Role.Entity.Sys_OperLog> GetList()
        {
            SqlParameter[] parameters = { };
            IList<TordeNia.CardSystem.Role.Entity.Sys_OperLog> tmpList = new List<TordeNia.CardSystem.Role.Entity.Sys_OperLog>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Sys_OperLog_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    tmpList.Add(new TordeNia.CardSystem.Role.Entity.Sys_OperLog(dataReader));
                }
            }
            return tmpList;
        }

        /// <summary>
        /// Fetches one page through Pageation, passing the table name, the column list "*" and
        /// AutoID as the key column as values; the total match count is written to RecordCount.
        /// </summary>
        public IList<TordeNia.CardSystem.Role.Entity.Sys_OperLog> GetList(int PageSize,int PageIndex,string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes an always-true where clause.
            if (string.IsNullOrWhiteSpace( Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex",SqlDbType.Int,4),
                    new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)			       };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Sys_OperLog";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.CardSystem.Role.Entity.Sys_OperLog> tmpList = new List<TordeNia.CardSystem.Role.Entity.Sys_OperLog>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Each DataRow of the first table is turned into an entity through the
                    // entity's DataRow constructor.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        tmpList.Add(new TordeNia.CardSystem.Role.Entity.Sys_OperLog(ds.Tables[0].Rows[i]));
                }
                // The total sits in the first cell of the second result table. For example, with
                // PageSize 10 and a count of 25, this page holds at most 10 of those 25 rows. The
                // total is assigned only when a DataSet came back.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return tmpList;
        }
    }
}
