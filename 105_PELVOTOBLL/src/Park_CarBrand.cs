/*
 * Business layer for car brand records that forwards each call to one IPark_CarBrand instance. The
 * Hashtable overload of GetList turns a sort field and direction into an order-by clause, admitted
 * only when IsSafeSortField accepts the field. It then packs the page and its total for a page to
 * bind.
 */
using System;
using System.Collections.Generic;
using PELVOTO.Common;
using PELVOTO.Entity;
using System.Collections;
using PELVOTO.Interface;
using PELVOTO.Factory;


namespace PELVOTO.BLL
{
    /// <summary>
    /// 业务逻辑类Park_CarBrand 的摘要说明。
    /// </summary>
    public class Park_CarBrand
    {
        /// <summary>
        /// Returns a fresh object on each call, each with its own data access instance, so nothing
        /// is shared between callers through it.
        /// </summary>
        public static Park_CarBrand Instance() 
        {
            return new Park_CarBrand();
        }
        

        private readonly IPark_CarBrand dal = DataAccess.CreatePark_CarBrand();
        public Park_CarBrand()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string CarTypeName,int CarTypeID)
        {
            return dal.Exists(CarTypeName,CarTypeID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Park_CarBrand model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Park_CarBrand model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int BrandID)
        {
            
            return dal.Delete(BrandID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Park_CarBrand GetModel(int BrandID)
        {
            
            return dal.GetModel(BrandID);
        }

        public IList<Entity.Park_CarBrand> GetList()
        {

            return dal.GetList();
        }

        public IList<Entity.Park_CarBrand> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        //绑定页面一揽子列表
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            var resultHashtable = new Hashtable();
            // Whitespace-only or rejected fields drop sorting. For example, sortField "A.Name"
            // with sortOrder " DESC " yields " order by A.Name desc", any other direction becomes
            // asc, and "Name;x" yields "".
            if (!string.IsNullOrWhiteSpace(sortField) && IsSafeSortField(sortField))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else 
            {
                sortOrder = "";
            }
            // The built clause goes into the OrderBy slot, and totalCount, which starts at 0, is
            // filled through ref.
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            resultHashtable.Add("data", list);
            // "data" is always present, even as null, but "total" only when a list came back, so
            // readers must check for that key.
            if (list!=null)
            {
                resultHashtable.Add("total", totalCount);
            } 
            return resultHashtable;
        }
        #endregion  BasicMethod

        /// <summary>
        /// Accepts letters, digits, underscores and dots; any other character, such as a space or a
        /// quote, rejects the field. An empty string passes, but the caller screens it out first.
        /// </summary>
        private static bool IsSafeSortField(string field)
        {
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
