/*
 * Reads card information in pages from three database views through the shared Pageation procedure
 * and maps every result into the same VW_CardInfoRelate entity. The three methods differ only in
 * the source name they send: VW_CardInfoCarNoLicensePlateNo, VW_CardInfoRelate and
 * VW_CardInfoSelection, each keyed by NumNo. Each call sends the page size, page index, the
 * caller's condition and the ordering. It reads the page from the first result table and the total
 * match count from the second, and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Data;
using MELTERIA.Interface;
using MELTERIA.Entity;


namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:VW_CardInfoRelate
    /// </summary>
    public class VW_CardInfoRelate : IVW_CardInfoRelate
    {
        #region  ExtensionMethod
        #region 分页方法

        /// <summary>
        /// 分页获得无车牌号的卡信息列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_CardInfoRelate> GetListNoLicensePlateNo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null, empty or blank Where becomes " where 2>1 ", which is always true, so the
            // condition sent never filters anything out.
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
					        new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Rows come from VW_CardInfoCarNoLicensePlateNo, with all columns selected and NumNo
            // passed as the key column.
            parameters[3].Value = "VW_CardInfoCarNoLicensePlateNo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "NumNo";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.VW_CardInfoRelate> list = new List<MELTERIA.Entity.VW_CardInfoRelate>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Rows of the first result table become entities through the entity's own
                    // GetList mapper; a null table leaves the list empty.
                    list = MELTERIA.Entity.VW_CardInfoRelate.GetList(ds.Tables[0]);
                }
                // The second table's first cell is the total across all pages; for example, 23
                // matches with PageSize 10 spread over three pages.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_CardInfoRelate> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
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
					        new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Same steps as above, but the source is the VW_CardInfoRelate view itself.
            parameters[3].Value = "VW_CardInfoRelate";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "NumNo";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.VW_CardInfoRelate> list = new List<MELTERIA.Entity.VW_CardInfoRelate>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = MELTERIA.Entity.VW_CardInfoRelate.GetList(ds.Tables[0]);
                }
                // RecordCount is assigned only when a DataSet is returned; otherwise the caller's
                // ref value is unchanged.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        /// <summary>
        /// 分页获得可选卡信息列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_CardInfoRelate> GetCardInfoSelectionList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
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
					        new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The source is VW_CardInfoSelection, but results still go through the
            // VW_CardInfoRelate mapper, so that view's rows are read with the same column mapping.
            parameters[3].Value = "VW_CardInfoSelection";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "NumNo";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.VW_CardInfoRelate> list = new List<MELTERIA.Entity.VW_CardInfoRelate>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = MELTERIA.Entity.VW_CardInfoRelate.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            // When no DataSet comes back, the empty list created above is returned.
            return list;
        }

        #endregion
        #endregion
    }
}
