/*
 * Manages monitoring map records keyed by the integer AutoID, and each method delegates to the
 * factory-created data object. Exists takes the map name, a device structure ID and an AutoID and
 * passes all three to the data layer. The Hashtable paging overload builds a filtered order clause
 * and returns the rows under "data" and the count under "total".
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace MELTERIA.BLL
{
    public class Pub_MonMapInfo
    {
        /// <summary>
        /// Returns a new instance on every call, each with its own data-access object.
        /// </summary>
        public static Pub_MonMapInfo Instance()
        {
            return new Pub_MonMapInfo();
        }
        private readonly MELTERIA.Interface.IPub_MonMapInfo dal = MELTERIA.Factory.DataAccess.CreatePub_MonMapInfo();
        #region  BasicMethod

        public Pub_MonMapInfo()
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string MapName, int DeviceStructID, int AutoID)
        {
            return dal.Exists(MapName, DeviceStructID, AutoID);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_MonMapInfo model)
        {
            // The integer comes straight from the data layer, and no validation happens here.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_MonMapInfo model)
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
        public MELTERIA.Entity.Pub_MonMapInfo GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_MonMapInfo> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<MELTERIA.Entity.Pub_MonMapInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }


        /// <summary>
        /// Where is forwarded unchanged, and sortOrder is reused to carry the full clause. The
        /// "total" key is present only when the query returned a list.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<MELTERIA.Entity.Pub_MonMapInfo> records = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", records);
            if (records!=null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }

        /// <summary>
        /// An empty result means no ordering. This happens for a blank field, or for one containing
        /// anything outside letters, digits, '_' and '.'. A direction other than asc or desc,
        /// ignoring case, is dropped, so "MapName" with "" gives " order by MapName ".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return "";
            }
            string direction = (sortOrder ?? "").Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                direction = "";
            }
            return " order by " + field + " " + direction;
        }
        #endregion  BasicMethod
    }
}
