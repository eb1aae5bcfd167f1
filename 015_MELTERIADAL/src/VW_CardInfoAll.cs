// Data access for the all-cards views (VW_CardInfoAll and its access, elevator, finger, face and card-list views),
// written from the calls of the BLL (023) and the paging the other DAL classes do through the Pageation procedure.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;

namespace MELTERIA.DAL
{
    /// <summary>
    /// Every list method pages one database view through the Pageation stored procedure in Page and
    /// turns the returned table into entities. If the procedure gives back no data set, or fewer
    /// than two tables, callers get an empty list and RecordCount keeps the value passed in.
    /// </summary>
    public class VW_CardInfoAll : IVW_CardInfoAll
    {
        public MELTERIA.Entity.VW_CardInfoAll GetModel(long AutoID)
        {
            // Asks for page 1 with a page size of 1, so at most one row comes back. The condition
            // must carry its own "where", because Page passes a non-empty Where on unchanged. Null
            // when nothing matches.
            int n = 0;
            var list = GetList(1, 1, " where AutoID=" + AutoID, "", ref n, "*");
            return list.Count > 0 ? list[0] : null;
        }

        public MELTERIA.Entity.VW_CardInfoAll GetModelByCompanyID(int CompanyID)
        {
            int n = 0;
            // With no order given, this returns only the first matching row in the procedure's
            // default order, even when the company has several rows in the view.
            var list = GetList(1, 1, " where CompanyID=" + CompanyID, "", ref n, "*");
            return list.Count > 0 ? list[0] : null;
        }

        public IList<MELTERIA.Entity.VW_CardInfoAll> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            DataTable dt = Page("VW_CardInfoAll", PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
            return dt == null ? new List<MELTERIA.Entity.VW_CardInfoAll>() : MELTERIA.Entity.VW_CardInfoAll.GetList(dt);
        }

        public IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVW_AcssCardInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            return AcssList("VW_AcssCardInfo", PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
        }

        /// <summary>
        /// VM_FingerInfo rows are read into VW_AcssCardInfo entities by the same mapper as the
        /// access view, so its columns have to suit that entity.
        /// </summary>
        public IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVM_FingerInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            return AcssList("VM_FingerInfo", PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
        }

        /// <summary>
        /// Face rows also come back as VW_AcssCardInfo entities, through the same shared helper.
        /// </summary>
        public IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVM_FaceInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            return AcssList("VM_FaceInfo", PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
        }

        public IList<MELTERIA.Entity.VW_ElevCardInfo> GetListVW_ElevCardInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            DataTable dt = Page("VW_ElevCardInfo", PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
            return dt == null ? new List<MELTERIA.Entity.VW_ElevCardInfo>() : MELTERIA.Entity.VW_ElevCardInfo.GetList(dt);
        }

        public IList<MELTERIA.Entity.VW_PubCardInfo> GetListByVWPubCardInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            DataTable dt = Page("VW_PubCardInfo", PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
            return dt == null ? new List<MELTERIA.Entity.VW_PubCardInfo>() : MELTERIA.Entity.VW_PubCardInfo.GetList(dt);
        }

        /// <summary>
        /// The access, finger and face views share this helper and differ only in the view name
        /// handed to Page.
        /// </summary>
        private static IList<MELTERIA.Entity.VW_AcssCardInfo> AcssList(string view, int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            DataTable dt = Page(view, PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
            return dt == null ? new List<MELTERIA.Entity.VW_AcssCardInfo>() : MELTERIA.Entity.VW_AcssCardInfo.GetList(dt);
        }

        private static DataTable Page(string view, int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            // An always-true condition stands in when none is given, so the procedure always
            // receives a full where clause. Any Where that is given must already start with
            // "where".
            if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }
            if (string.IsNullOrWhiteSpace(SelectField)) { SelectField = "*"; }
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
            parameters[3].Value = view;
            parameters[4].Value = SelectField;
            // A null order becomes an empty string rather than a database null. @TableID is always
            // AutoID, so every view paged here needs an AutoID column.
            parameters[5].Value = OrderBy ?? "";
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            // Returning null leaves RecordCount as the caller passed it and makes each caller hand
            // back an empty list.
            if (ds == null || ds.Tables.Count < 2) return null;
            // The first table is the page of rows, and the first cell of the second table is the
            // total match count.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            return ds.Tables[0];
        }
    }
}
