/*
 * Business-layer access to map road records, mostly as direct pass-through calls to a
 * factory-supplied data-access object. The Hashtable GetList overload adds the only logic here: it
 * turns a caller's sort field and direction into an ORDER BY fragment, fetches one page, and packs
 * the rows and total into a table keyed "data" and "total".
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
    /// PLS_MapRoad
    /// </summary>
    public class PLS_MapRoad
    {
        private readonly IPLS_MapRoad dal = DataAccess.CreatePLS_MapRoad();
        public PLS_MapRoad()
        { }

        public static PLS_MapRoad Instance()
        {
            return new PLS_MapRoad();
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string MapNo)
        {
            return dal.Exists(MapNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Entity.PLS_MapRoad model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.PLS_MapRoad model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string MapNo)
        {

            return dal.Delete(MapNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_MapRoad GetModel(string MapNo)
        {
            return dal.GetModel(MapNo);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_MapRoad> GetList()
        {
            return dal.GetList();
        }

        #endregion  BasicMethod

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public IList<Entity.PLS_MapRoad> GetList(int PageSize, int PageIndex, string Where, string OrderBy,
            ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 车道列表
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
            // Only a name that starts with a letter or underscore and continues with letters,
            // digits, underscores or dots is put into the ORDER BY text; anything else, including
            // null or blank, yields no ordering clause.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                // The direction is desc only when sortOrder trims to "desc" in any case, otherwise
                // asc; for example sortField "MapNo" with " DESC " becomes " order by MapNo desc",
                // and with null becomes " order by MapNo asc".
                string direction = "desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                sortOrder = " order by " + sortField + " " + direction;
            }
            else
            {
                sortOrder = "";
            }
            // Where is handed on unchanged; only the sort text is built in this method.
            IList<Entity.PLS_MapRoad> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            output.Add("data", list);
            // "data" is always present, even when the list is null, but "total" is added only when
            // a list came back, so readers should check for that key.
            if (list != null)
                output.Add("total", recordCount);
            return output;
        }


    }
}
