/*
 * Reads stored-card charge records from the VW_Park_StoredCardChargeInfo view and turns each row
 * into a PELVOTO.Entity.Park_StoredCardChargeInfo; the class has no write methods. The single and
 * full reads send inline SQL through DbHelperMSSQL.ExecuteReader. The paged read passes the view
 * to the same Pageation procedure Park_CarBrand uses, keyed on AutoID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Entity;
using PELVOTO.Common;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_StoredCardChargeInfo
    /// </summary>
    public class Park_StoredCardChargeInfo : IPark_StoredCardChargeInfo
    {

        #region  BasicMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_StoredCardChargeInfo GetModel(int autoId)
        {
            // The autoId is appended to the query text as a number. Only the first matching row is
            // used, and null is returned when none is found.
            using (IDataReader reader = DbHelperMSSQL.ExecuteReader("select * from VW_Park_StoredCardChargeInfo where AutoID=" + autoId))
            {
                if (reader.Read())
                {
                    return new PELVOTO.Entity.Park_StoredCardChargeInfo(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_StoredCardChargeInfo> GetList()
        {
            IList<PELVOTO.Entity.Park_StoredCardChargeInfo> iList = new List<PELVOTO.Entity.Park_StoredCardChargeInfo>();
            // Reads every row of the view, and no rows gives an empty list rather than null.
            using (IDataReader idr = DbHelperMSSQL.ExecuteReader("select * from VW_Park_StoredCardChargeInfo"))
            {
                while (idr.Read())
                {
                    iList.Add(new PELVOTO.Entity.Park_StoredCardChargeInfo(idr));
                }
            }
            return iList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_StoredCardChargeInfo> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // A blank condition becomes an always-true where clause, so any condition a caller
            // passes must include its own where keyword.
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }

            SqlParameter[] parameters ={
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                };

            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            // The view name, all columns and AutoID as the key column are fixed for paging.
            parameters[3].Value = "VW_Park_StoredCardChargeInfo";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoID";

            // The code expects the page rows in the first table and the total count in the first
            // cell of the second. recordCount is set only when a DataSet comes back.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_StoredCardChargeInfo> categoryList = new List<PELVOTO.Entity.Park_StoredCardChargeInfo>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    categoryList = PELVOTO.Entity.Park_StoredCardChargeInfo.GetList(ds.Tables[0]);
                }
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            }


            return categoryList;
        }

        #endregion  BasicMethod



    }
}
