/*
 * Business-layer access to similar licence plate records keyed by AutoID, mostly pass-through
 * calls to a factory-supplied data-access object. The Hashtable GetList overload builds an ORDER
 * BY fragment from a checked sort field and direction, fetches one page, and returns the rows
 * under "data" and the row count under "total".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// PLS_ParkSimilitude
    /// </summary>
    public class PLS_ParkSimilitude
    {
        private readonly IPLS_ParkSimilitude dal = DataAccess.CreatePLS_ParkSimilitude();
        public PLS_ParkSimilitude()
        { }
        #region  BasicMethod

        public static PLS_ParkSimilitude Instance()
        {
            return new PLS_ParkSimilitude();
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string Character, int AutoID)
        {
            return dal.Exists(Character, AutoID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.PLS_ParkSimilitude model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.PLS_ParkSimilitude model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_ParkSimilitude GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_ParkSimilitude> GetList()
        {
            return dal.GetList();
        }

        #endregion  BasicMethod

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public IList<Entity.PLS_ParkSimilitude> GetList(int PageSize, int PageIndex, string Where, string OrderBy,
            ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 类似车牌列表
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="sortField"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable output = new Hashtable();
            // Sort fields must match an identifier pattern of a letter or underscore followed by
            // letters, digits, underscores or dots, such as "Character" or "a.AutoID"; a field
            // such as "AutoID desc" contains a space, fails the match, and no ordering clause is
            // sent.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                // Any sortOrder other than "desc" after trimming, compared without regard to case
                // and including null, becomes asc; "Desc" with field Character gives " order by
                // Character desc".
                string direction = "desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                sortOrder = " order by " + sortField + " " + direction;
            }
            else
            {
                sortOrder = "";
            }
            // recordCount starts at 0 and is filled through ref by the data layer.
            IList<Entity.PLS_ParkSimilitude> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            output.Add("data", list);
            // Callers always get a "data" key, which may hold null; "total" appears only when a
            // list was returned.
            if (list != null)
                output.Add("total", recordCount);
            return output;
        }
    }
}
