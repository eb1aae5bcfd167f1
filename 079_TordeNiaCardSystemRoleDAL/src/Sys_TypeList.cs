/*
 * Stores Sys_TypeList entries, which are named items grouped by CategoryID, through a duplicate
 * check built as parameterized SQL, the Sys_TypeList_* stored procedures, and Pageation for
 * paging. The key is a 64-bit AutoID, so Add, Delete and GetModel use BigInt parameters and long
 * values. Parameter arrays are positional: the model field assigned at each index must match the
 * SqlParameter declared there. Add and Update share the same 15-entry layout, with AutoID at index
 * 11. Every method issues its own command through DbHelperMSSQL and keeps no state.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.DAL
{
    public class Sys_TypeList : TordeNia.CardSystem.Role.Interface.ISys_TypeList
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string ItemName, int CategoryID, int AutoID = 0)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Sys_TypeList");
            strSql.Append(" where ");
            strSql.Append(" ItemName = @ItemName  ");
            strSql.Append(" and CategoryID = @CategoryID  ");
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@ItemName", SqlDbType.NVarChar,100),
					new SqlParameter("@CategoryID", SqlDbType.Int,4)};
            parameters[0].Value = ItemName;
            parameters[1].Value = CategoryID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        public long Add(TordeNia.CardSystem.Role.Entity.Sys_TypeList model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@LangID", SqlDbType.TinyInt,1),
					new SqlParameter("@InputCode", SqlDbType.NVarChar,256),
					new SqlParameter("@Remark", SqlDbType.NVarChar,256),
					new SqlParameter("@OrderNum", SqlDbType.Int,4),
					new SqlParameter("@IsEnable", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.Int,4),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemID", SqlDbType.Int,4),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100),
					new SqlParameter("@AutoID", SqlDbType.BigInt,8){Direction = ParameterDirection.Output},
					new SqlParameter("@CategoryID", SqlDbType.Int,4),
					new SqlParameter("@PingYing", SqlDbType.NVarChar,256),
					new SqlParameter("@WuBi", SqlDbType.NVarChar,256)
                                           };
            parameters[0].Value = model.LangID;
            parameters[1].Value = model.InputCode;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.OrderNum;
            parameters[4].Value = model.IsEnable;
            parameters[5].Value = model.CreateTime;
            parameters[6].Value = model.OperID;
            parameters[7].Value = model.SysType;
            parameters[8].Value = model.ItemID;
            parameters[9].Value = model.ItemName;
            parameters[10].Value = model.ItemValue;
            // Index 11 is @AutoID, already an output from its initializer; no input value is sent
            // for it.
            parameters[11].Direction = ParameterDirection.Output;
            parameters[12].Value = model.CategoryID;
            parameters[13].Value = model.PingYing;
            parameters[14].Value = model.WuBi;
            DbHelperMSSQL.RunProcedure("Sys_TypeList_ADD", parameters, out result);
            // Unboxing to long matches the BigInt output; a DBNull here throws
            // InvalidCastException.
            return (long)parameters[11].Value;
        }
        /// <summary>
        /// Sends every field of the model for the row identified by model.AutoID, so fields left at
        /// their defaults in the model are sent as those defaults. Returns true only when the
        /// helper's out result is positive.
        /// </summary>
        public bool Update(TordeNia.CardSystem.Role.Entity.Sys_TypeList model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@LangID", SqlDbType.TinyInt,1),
					new SqlParameter("@InputCode", SqlDbType.NVarChar,256),
					new SqlParameter("@Remark", SqlDbType.NVarChar,256),
					new SqlParameter("@OrderNum", SqlDbType.Int,4),
					new SqlParameter("@IsEnable", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.Int,4),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemID", SqlDbType.Int,4),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100),
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryID", SqlDbType.Int,4),
					new SqlParameter("@PingYing", SqlDbType.NVarChar,256),
					new SqlParameter("@WuBi", SqlDbType.NVarChar,256)
                                           };
            parameters[0].Value = model.LangID;
            parameters[1].Value = model.InputCode;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.OrderNum;
            parameters[4].Value = model.IsEnable;
            parameters[5].Value = model.CreateTime;
            parameters[6].Value = model.OperID;
            parameters[7].Value = model.SysType;
            parameters[8].Value = model.ItemID;
            parameters[9].Value = model.ItemName;
            parameters[10].Value = model.ItemValue;
            // AutoID is an input here and selects the row, whereas at the same index in Add it was
            // the output.
            parameters[11].Value = model.AutoID;
            parameters[12].Value = model.CategoryID;
            parameters[13].Value = model.PingYing;
            parameters[14].Value = model.WuBi;
            DbHelperMSSQL.RunProcedure("Sys_TypeList_Update", parameters,out result);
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
        /// Removes one entry by its 64-bit key and returns false when the helper's out result is 0
        /// or less.
        /// </summary>
        public bool Delete(long AutoID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)}; parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Sys_TypeList_Delete", parameters,out result);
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
        /// Looks up one entry and returns null when Sys_TypeList_GetModel yields no rows. Only the
        /// first row is read, even if more come back, and the using block disposes the reader on
        /// every path.
        /// </summary>
        public TordeNia.CardSystem.Role.Entity.Sys_TypeList GetModel(long AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)};
            parameters[0].Value = AutoID;
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Sys_TypeList_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new TordeNia.CardSystem.Role.Entity.Sys_TypeList(dataReader);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one entity per reader row. The list is empty, not null, when the procedure
        /// returns nothing.
        /// </summary>
        public IList<TordeNia.CardSystem.Role.Entity.Sys_TypeList> GetList()
        {
            SqlParameter[] parameters = { };
            IList<TordeNia.CardSystem.Role.Entity.Sys_TypeList> tmpList = new List<TordeNia.CardSystem.Role.Entity.Sys_TypeList>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Sys_TypeList_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    tmpList.Add(new TordeNia.CardSystem.Role.Entity.Sys_TypeList(dataReader));
                }
            }
            return tmpList;
        }

        /// <summary>
        /// Returns one page of entries and writes the total match count to RecordCount. RecordCount
        /// is left unchanged when no DataSet comes back.
        /// </summary>
        public IList<TordeNia.CardSystem.Role.Entity.Sys_TypeList> GetList(int PageSize,int PageIndex,string Where, string OrderBy,ref int RecordCount)
        {
            // A blank filter becomes an always-true where clause, so Pageation always receives a
            // condition.
            if (string.IsNullOrWhiteSpace(Where))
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
            parameters[3].Value = "Sys_TypeList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // Pageation receives the table, the column list and the key column as values, and
            // returns the page rows in its first table and the total in its second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.CardSystem.Role.Entity.Sys_TypeList> tmpList = new List<TordeNia.CardSystem.Role.Entity.Sys_TypeList>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Each DataRow of the page is wrapped by the entity's DataRow constructor, in
                    // page order.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        tmpList.Add(new TordeNia.CardSystem.Role.Entity.Sys_TypeList(ds.Tables[0].Rows[i]));
                }
                // Reads the count from the first cell of the second table.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return tmpList;
        }
    }
}
