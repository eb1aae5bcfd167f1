/*
 * Business-layer access to a combined card-information view through an IVW_CardInfoAll data-access
 * object. Single-card lookups by user or card ID run as one-row paged queries with a formatted
 * where clause. Several list methods pass straight through for the card, access, fingerprint, face
 * and elevator views. The two Hashtable methods serve grid paging. One queries VW_PubCardInfo
 * rows. The other loads every matching row, pages it in memory and fills each row's ParkGrantName
 * from the Acss_CardInfo and Acss_GrantM lists.
 */
using System;
using System.Collections.Generic;
using MELTERIA.Interface;
using MELTERIA.Entity;
using MELTERIA.Unity;
using MELTERIA.Factory;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace MELTERIA.BLL
{
    public class VW_CardInfoAll
    {
        public static VW_CardInfoAll Instance()
        {
            return new VW_CardInfoAll();
        }

        private readonly MELTERIA.Interface.IVW_CardInfoAll dal = DataAccess.CreateVW_CardInfoAll();

        /// <summary>
        /// 构造函数
        /// </summary>
        public VW_CardInfoAll()
        {
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.VW_CardInfoAll GetModel(long AutoID)
        {
            return dal.GetModel(AutoID);
        }
        public MELTERIA.Entity.VW_CardInfoAll GetModelByCompanyID(int CompanyID)
        {
            return dal.GetModelByCompanyID(CompanyID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.VW_CardInfoAll GetModelByUserID(int userId)
        {
            // Asks for page 1 with one row, excluding CardStatus 6. RecordCount is the total
            // number of matching rows, so a positive count means list holds the first one. No sort
            // is given, so which card comes first when a user has several is left to the data
            // layer.
            int RecordCount = 0;
            var list = GetList(1, 1, string.Format(" where UserID='{0}' and CardStatus <> 6 ", userId), "", ref RecordCount, "");
            return RecordCount > 0 ? list[0] : null;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.VW_CardInfoAll GetModel(string CardID)
        {
            int RecordCount = 0;
            // A null CardID becomes empty, and each single quote is doubled so the value stays
            // inside its quoted literal; e.g. A'1 becomes 'A''1'.
            var list = GetList(1, 1, string.Format(" where CardID='{0}' and CardStatus <> 6 ", (CardID ?? "").Replace("'", "''")), "", ref RecordCount, "");
            if (RecordCount > 0)
                return list[0];
            else
                return null;
        }


        /// <summary>
        /// 得到卡状态为发放的一个对象实体
        /// </summary>
        public MELTERIA.Entity.VW_CardInfoAll GetNormalCardInfoByUserID(int userId)
        {
            int RecordCount = 0;
            // Unlike GetModelByUserID, this matches only CardStatus 3 rather than excluding 6.
            var list = GetList(1, 1, string.Format(" where UserID='{0}' and CardStatus=3 ", userId), "", ref RecordCount, "");
            return RecordCount > 0 ? list[0] : null;
        }

        /// <summary>
        ///  获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_CardInfoAll> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
        }

        /// <summary>
        ///  获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVW_AcssCardInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            return dal.GetListVW_AcssCardInfo(PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
        }

        /// <summary>
        ///  获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVM_FingerInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            return dal.GetListVM_FingerInfo(PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
        }

        /// <summary>
        ///  获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVM_FaceInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            return dal.GetListVM_FaceInfo(PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
        }

        /// <summary>
        ///  获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_ElevCardInfo> GetListVW_ElevCardInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
        {
            return dal.GetListVW_ElevCardInfo(PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
        }


        /// <summary>
        ///  获得数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder, string SelectField)
        {
            int total = 0;
            Hashtable ht = new Hashtable();
            // The sort field is checked against VW_PubCardInfo, the type this overload actually
            // queries and returns in "data", not VW_CardInfoAll.
            sortOrder = BuildOrderBy(typeof(MELTERIA.Entity.VW_PubCardInfo), sortField, sortOrder);
            IList<MELTERIA.Entity.VW_PubCardInfo> list = dal.GetListByVWPubCardInfo(PageSize, PageIndex, Where, sortOrder, ref total,SelectField);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", total);
            }
            return ht;
        }

        /// <summary>
        ///  获得数据列表
        /// </summary>
        public Hashtable GetListAcss(int PageSize, int PageIndex, string Where, string sortField, string sortOrder, string SelectField)
        {
            int total = 0;
            Hashtable ht = new Hashtable();
            sortOrder = BuildOrderBy(typeof(MELTERIA.Entity.VW_CardInfoAll), sortField, sortOrder);
            // Fetches every matching row as one page (size int.MaxValue, page 1) so that paging
            // and grant names are handled here. total is the full match count.
            var list = dal.GetList(int.MaxValue, 1, Where, sortOrder, ref total, SelectField);

            IList<MELTERIA.Entity.VW_CardInfoAll> newlist = new List<MELTERIA.Entity.VW_CardInfoAll>();

         
            if (total > 0)
            {
                // Both full lists are loaded once per call, and only when at least one row
                // matched.
                var listCardInfo = Acss_CardInfo.Instance().GetList();
                var listGrants = Acss_GrantM.Instance().GetList();

                // Zero-based slice of the full list. For example, PageSize 20 and PageIndex 3 give
                // start 40 and end 60, so indices 40 to 59 are read.
                int start = PageSize * (PageIndex - 1);
                int end = start + PageSize;
                for (int i = start; i < end; i++)
                {
                    // Any exception ends the loop, and that is how the last page stops: once i
                    // passes the end of list, indexing throws and the rows gathered so far are
                    // kept. A PageIndex below 1 makes start negative, so the first index throws
                    // and the page is empty.
                    try
                    {

                      
                        string ParkGrantName = "";

                        var model = listCardInfo.SingleOrDefault(a => a.CardNo == list[i].CardNo);
                        if (model != null)
                        {
                            // Cards with AllGrant set or CardTypeID 10 get the all-permissions
                            // text without a grant lookup. Otherwise the name comes from the grant
                            // whose AutoID equals GrantID. If no card or no grant matches, the
                            // name stays empty.
                            if (model.AllGrant || model.CardTypeID == 10)
                            {
                                ParkGrantName = "所有权限";
                            }
                            else
                            {
                                var listG = listGrants.SingleOrDefault(a => a.AutoID == model.GrantID);
                                if (listG != null)
                                {
                                    ParkGrantName = listG.GrantName;
                                }

                            }

                        }

                        // Written onto the row object taken from list before that row is added to
                        // the page.
                        list[i].ParkGrantName = ParkGrantName;

                        newlist.Add(list[i]);
                    }
                    catch
                    {

                        break;
                    }
                }
            }
            // "data" always holds the page list, which is empty when nothing matched. "total" is
            // the full match count and is added only when list is not null.
            ht.Add("data",newlist);
            if (list != null)
            {
                ht.Add("total", total);
            }
            return ht;
        }

        /// <summary>
        /// Only a public instance property of entityType, matched ignoring case, yields " order by
        /// &lt;Name&gt; asc" or "desc". The direction is desc only when sortOrder is the text desc
        /// in any case; anything else gives asc.
        /// </summary>
        private static string BuildOrderBy(Type entityType, string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            PropertyInfo prop = entityType.GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null) return "";
            string direction = string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
            return " order by " + prop.Name + " " + direction;
        }

    }
}
