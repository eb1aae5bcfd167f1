/*
 * Business-layer access to card records: each CRUD and paged query is passed straight to a
 * data-access object built by DataAccess. The two Hashtable overloads turn a sort field and
 * direction into an order-by clause, run the paged query, and return the rows under "data" and the
 * record count under "total". The view overload also sets each row's GrantName from the full grant
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;

using MELTERIA.Entity;
using MELTERIA.Factory;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 卡捉取记录
    /// </summary>
	public class Acss_CardInfo
	{
        /// <summary>
        /// Returns a new instance on every call rather than a shared one, so each caller gets its
        /// own data-access object.
        /// </summary>
        public static Acss_CardInfo Instance()
        {
            return new Acss_CardInfo();
        }

        /// <summary>
        /// Created once per instance at construction and used by every method here.
        /// </summary>
        private readonly MELTERIA.Interface.IAcss_CardInfo dal = DataAccess.CreateAcss_CardInfo();
        public Acss_CardInfo()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            return dal.Exists();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(MELTERIA.Entity.Acss_CardInfo model)
        {
            dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_CardInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string CardNo)
        {
            return dal.Delete(CardNo);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Acss_CardInfo GetModel(string CardNo)
        {
            return dal.GetModel(CardNo);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_CardInfo> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<MELTERIA.Entity.Acss_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // RecordCount is passed by reference so the data layer can write the total match count
            // back to the caller alongside the page.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListVW(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }


        public Hashtable GetListVW(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordTotal = 0;
            Hashtable Table = new Hashtable();
            // The sort field is used only if it is non-blank and made of word characters, dots and
            // square brackets, e.g. "a.[CardNo]" is accepted but "CardNo desc" is rejected and the
            // query runs without ordering.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // Any direction other than "desc" (case and surrounding spaces ignored), including
                // null, becomes "asc", e.g. ("CardNo", " DESC ") gives " order by CardNo desc".
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            // sortOrder now holds the whole order-by clause or an empty string, and is passed as
            // the OrderBy argument.
            IList<MELTERIA.Entity.VW_AcssCardInfo> Data = dal.GetListVW(PageSize, PageIndex, Where, sortOrder, ref RecordTotal);

            // Loaded once and searched for every row, instead of one lookup per row.
            IList<MELTERIA.Entity.Acss_GrantM> grantLst = Acss_GrantM.Instance().GetList();

            foreach (var entity in Data)
            {
                string grantName = "";
                // Rows with AllGrant set or card type 10 show the all-permissions label whatever
                // their GrantID.
                if (entity.AllGrant || entity.CardTypeID == 10)
                {
                    grantName = "所有权限";
                }
                else
                {
                    // SingleOrDefault throws if two grants share an AutoID; with no match the name
                    // stays empty.
                    var searchedGrant = grantLst.SingleOrDefault(a => a.AutoID == entity.GrantID);
                    if (searchedGrant != null)
                    {
                        grantName = searchedGrant.GrantName;
                    }
                }
                entity.GrantName = grantName;  //对应的权限名字
            }

            Table.Add("data", Data);
            if (Data != null)
            {
                // "total" is added only when the data layer returned a list.
                Table.Add("total", RecordTotal);
            }

            return Table;
        }


        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordTotal = 0;
            Hashtable Table = new Hashtable();
            // Same whitelist and direction rule as the view overload.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<MELTERIA.Entity.Acss_CardInfo> Data = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordTotal);
            Table.Add("data", Data);
            if (Data != null)
            {
                Table.Add("total", RecordTotal);
            }
            return Table;
        }

        #endregion  BasicMethod


    }
}
