/*
 * Reads pages from the VW_Park_AbnormalData view by passing the caller's filter and ordering to
 * the shared Pageation procedure through DbHelperMSSQL. The first result table is turned into
 * entities, and the total row count is taken from the second.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using PELVOTO.Interface;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:VW_Park_AbnormalData
    /// </summary>
    public class VW_Park_AbnormalData:IVW_Park_AbnormalData
    {      
        #region  Method


        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public System.Collections.Generic.IList<PELVOTO.Entity.VW_Park_AbnormalData> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
        {
            // A blank filter becomes an always-true where clause, so a non-blank Where must itself
            // begin with the where keyword.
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
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
					};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_Park_AbnormalData";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            // When no DataSet comes back, the caller gets this empty list rather than null.
            System.Collections.Generic.IList<PELVOTO.Entity.VW_Park_AbnormalData> List = new System.Collections.Generic.List<PELVOTO.Entity.VW_Park_AbnormalData>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    List = PELVOTO.Entity.VW_Park_AbnormalData.GetList(ds.Tables[0]);
                }                
                // Read from the first cell of the second table; when no DataSet comes back,
                // RecordCount is left unchanged.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return List;
        }

        #endregion  Method
    }
}
