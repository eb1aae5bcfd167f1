/*
 * Handles Pub_CardRegList entries. One method removes entries by DeviceID through the
 * Pub_CardRegList_Delete_DeviceID procedure. The other pages through the table with the shared
 * Pageation procedure, keyed on CardNo, and reads the total row count from a second result table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections;
using System.Collections.Generic;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Pub_CardRegList
	/// </summary>
	public class Pub_CardRegList : IPub_CardRegList
	{
        #region 删除
/// <summary>
		/// 删除数据(Pub_CardRegList)
		/// </summary>
		public void DeleteByDeviceID(int DeviceID)
		{
            int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@DeviceID", SqlDbType.Int,4)			};
			            parameters[0].Value = DeviceID;
            // The count placed in result is not returned, so callers get no signal of how many
            // entries were removed or whether any matched.
            DbHelperMSSQL.RunProcedure("Pub_CardRegList_Delete_DeviceID", parameters, out result);
        }
        #endregion

        #region  分页
        public IList<PELVOTO.Entity.Pub_CardRegList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank condition becomes an always-true clause, so Where must be a full clause that
            // starts with where.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = { 
                new SqlParameter("@PageSize", SqlDbType.Int,4),
                new SqlParameter("@PageIndex", SqlDbType.Int,4),
                new SqlParameter("@Condition",SqlDbType.VarChar,8000 ),
                new SqlParameter("@TheTable",SqlDbType.VarChar,8000 ),
                new SqlParameter("@SelectField",SqlDbType.VarChar,8000 ),
                new SqlParameter("@OrderBy",SqlDbType.VarChar,8000 ),
                new SqlParameter("@TableID",SqlDbType.VarChar,8000 )};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_CardRegList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // The key column passed to Pageation is CardNo, not an AutoID as in the other tables.
            parameters[6].Value = "CardNo";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<PELVOTO.Entity.Pub_CardRegList> list = new List<PELVOTO.Entity.Pub_CardRegList>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Pub_CardRegList.GetList(ds.Tables[0]);
                }
                // RecordCount comes from the first cell of the second result table and stays
                // unchanged when no DataSet returns.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  分页
    }
}
