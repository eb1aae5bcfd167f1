/*
 * Forwards audio-check record operations to a data object from PELVOTO.Factory.DataAccess and
 * returns the results unchanged. Add returns an int, and Delete and GetModel take AutoId. The
 * Hashtable GetList overload checks a sort field, builds an order-by clause, and returns the page
 * under "data" with its count under "total".
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
    /// <summary>
    /// Its only state is the read-only dal field set at construction.
    /// </summary>
    public class Pub_AudioCheck
    {

        public static Pub_AudioCheck Instance()
        {
            return new Pub_AudioCheck();
        }
        private readonly PELVOTO.Interface.IPub_AudioCheck dal = PELVOTO.Factory.DataAccess.CreatePub_AudioCheck();
        public Pub_AudioCheck()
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
        public int Add(PELVOTO.Entity.Pub_AudioCheck model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_AudioCheck model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoId)
        {
            return dal.Delete(AutoId);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Pub_AudioCheck GetModel(int AutoId)
        {
            return dal.GetModel(AutoId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AudioCheck> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Pub_AudioCheck> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获得动态数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            Hashtable ht = new Hashtable();
            int recordCount = 0;
            // Non-blank sort fields made of word characters, dots and square brackets are kept.
            // Null, whitespace, or anything with spaces or other symbols produces no ordering.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // With sortField "AutoId" and sortOrder null the clause is " order by AutoId asc".
                // Null becomes "", and only "desc" selects descending.
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Pub_AudioCheck> ilt = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            // If the list is null the table holds only "data" mapped to null, so callers must not
            // assume "total" exists.
            ht.Add("data", ilt); if (ilt != null) ht.Add("total", recordCount);
            return ht;
        }
        #endregion

    }
}
