/*
 * Business wrapper for audio controller rows. Every create, read, update, delete and list call is
 * forwarded to the factory-supplied data object. The Hashtable GetList overload is the only method
 * that changes its inputs, turning a sort field and direction into an order-by string.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
    /// <summary>
    /// Instance() and the public constructor both yield an independent wrapper with its own dal
    /// field.
    /// </summary>
    public class Pub_AudioController
    {

        public static Pub_AudioController Instance()
        {
            return new Pub_AudioController();
        }
        private readonly PELVOTO.Interface.IPub_AudioController dal = PELVOTO.Factory.DataAccess.CreatePub_AudioController();
        public Pub_AudioController()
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
        public int Add(PELVOTO.Entity.Pub_AudioController model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_AudioController model)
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
        public PELVOTO.Entity.Pub_AudioController GetModel(int AutoId)
        {

            return dal.GetModel(AutoId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AudioController> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Pub_AudioController> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获得动态数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            Hashtable ht = new Hashtable();
            // Starts at 0, so "total" reads 0 if the data layer leaves it unchanged.
            int recordCount = 0;
            // The pattern admits qualified names such as "a.[Name]". It rejects blanks and names
            // with spaces, commas or operators, in which case sortOrder becomes "".
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // The comparison trims and ignores case, so " desc " and "DESC" both give
                // descending. "", "asc" or any other text gives ascending.
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Pub_AudioController> ilt = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            // A null list still gets a "data" entry, but "total" is skipped.
            ht.Add("data", ilt); if (ilt != null) ht.Add("total", recordCount);
            return ht;
        }
        #endregion

    }
}
