/*
 * Reads the Sys_InfoSet table through the DbHelperMSSQL helper in three ways: a duplicate check
 * built as parameterized SQL, a page of rows fetched through the shared Pageation stored
 * procedure, and a fixed query for one setting. No state is kept between calls, so the methods can
 * be called in any order. Each one builds its own command text or parameter array and hands it to
 * the helper.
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
    public class Sys_InfoSet : TordeNia.CardSystem.Role.Interface.ISys_InfoSet
    {
        /// <summary>
        /// Counts rows whose SysType, ItemName and ItemValue all match. When an existing record is
        /// being edited, passing its AutoID leaves that row out, so re-saving it unchanged is not
        /// reported as a duplicate. An AutoID of 0 or less applies no exclusion.
        /// </summary>
        public bool Exists(string SysType, string ItemName, string ItemValue, int AutoID = 0)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Sys_InfoSet");
            strSql.Append(" where ");
            strSql.Append("( SysType = @SysType and ( ItemName=@ItemName and  ItemValue=@ItemValue) )");
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100)			};
            parameters[0].Value = SysType;
            parameters[1].Value = ItemName;
            parameters[2].Value = ItemValue;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Returns one page of rows and writes the total match count to RecordCount. Pageation
        /// gives the page rows in its first result table and the count in its second.
        /// </summary>
        public IList<TordeNia.CardSystem.Role.Entity.Sys_InfoSet> GetList(int PageSize,int PageIndex,string Where, string OrderBy,ref int RecordCount)
        {
            // A blank filter becomes an always-true clause, so the procedure still receives a
            // where condition.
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
            parameters[3].Value = "Sys_InfoSet";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.CardSystem.Role.Entity.Sys_InfoSet> tmpList = new List<TordeNia.CardSystem.Role.Entity.Sys_InfoSet>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The entity's GetList maps the first result table into the returned list.
                    tmpList = TordeNia.CardSystem.Role.Entity.Sys_InfoSet.GetList(ds.Tables[0]);
                }
                // RecordCount is assigned only when a DataSet came back; otherwise the caller's
                // value stays as it was.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return tmpList;
        }

        /// <summary>
        /// Returns every matching ItemValue row as a DataSet, without unpacking it.
        /// </summary>
        public DataSet GetCustomerCode()
        {
            string strSql = "select ItemValue from sys_infoset where systype='System'and ItemName='CustomerCode'";
            return DbHelperMSSQL.Query(strSql); 
        }
    }
}
