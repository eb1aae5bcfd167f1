/*
 * Business-layer access to sites arranged as a tree through each site's parent id, PSiteID.
 * Besides forwarding CRUD and paging to a data-access object, it keeps the full site list in a
 * shared cache under one key. Cached lookups by id read from that list. GetNames walks from a site
 * up through its parents via GetPubSiteNameCollect, collecting names child-first. It then reverses
 * them into a path joined by arrows.
 */
using PELVOTO.Common;
using PELVOTO.Entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
namespace PELVOTO.BLL {
    public class Pub_Site {
        public static Pub_Site Instance() {
            return new Pub_Site();
        }

        private readonly PELVOTO.Interface.IPub_Site dal = PELVOTO.Factory.DataAccess.CreatePub_Site();
        public Pub_Site() { }

        #region  BasicMethod

        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        /// <param name="SiteName"></param>
        /// <param name="SiteID"></param>
        /// <returns></returns>
        public bool Exists(string SiteName, int SiteID = 0) { return dal.Exists(SiteName, SiteID); }
        
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Pub_Site model) { return dal.Add(model); }
        
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_Site model) { return dal.Update(model); }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int SiteID) { return dal.Delete(SiteID); }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Pub_Site GetModel(int SiteID) { return dal.GetModel(SiteID); }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_Site> GetList() { return dal.GetList(); }

        /// <summary>
        /// 取得网点列表
        /// </summary>
        /// <returns></returns>
        public IList<PELVOTO.Entity.Pub_Site> GetListByCache() {
            // One key shared by every caller. On a miss the full list is read and stored; on a hit
            // the stored object is cast back. Add, Update and Delete in this class do not touch
            // this entry, so the cached list can differ from the table until the entry is replaced
            // or removed.
            string key = "Pub_SiteAll";
            object objModel = TordeNia.CardSystem.Function.DataCache.GetCache(key);
            if (objModel == null) {
                IList<PELVOTO.Entity.Pub_Site> listModel = GetList();
                TordeNia.CardSystem.Function.DataCache.SetCache(key, listModel);
                return listModel;
            }
            else
                return objModel as IList<PELVOTO.Entity.Pub_Site>;
        }

        /// <summary>
        /// 按网点自动编号取得网点信息
        /// </summary>
        /// <param name="AutoID"></param>
        /// <returns></returns>
        public PELVOTO.Entity.Pub_Site GetModelByCache(int AutoID) {
            IList<PELVOTO.Entity.Pub_Site> listSite = GetListByCache();
            // Returns null for an unknown id, and throws if two cached sites share the id.
            return listSite.SingleOrDefault(a => a.SiteID == AutoID);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_Site> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder) {
            int recordCount = 0; Hashtable ht = new Hashtable();
            // Only a checked column name (word characters and dots) is used. For example,
            // "SiteName" with "DESC" gives " order by SiteName desc".
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$")) sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            else sortOrder = "";
            IList<PELVOTO.Entity.Pub_Site> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", list);
            // On a null list, total is left out of the table.
            if (list != null) ht.Add("total", recordCount);
            return ht;
        }

        /// <summary>
        /// 取得网点所有名称，显示如A市-》B区-》某网点
        /// </summary>
        /// <returns></returns>
        public static string GetNames(int id) {
            ArrayList al = new ArrayList();
            // Reads from the cached list, so a site added after caching may not be found and then
            // yields null.
            PELVOTO.Entity.Pub_Site entity = Pub_Site.Instance().GetModelByCache(id);
            // Names are gathered from the site upward. al[0] is the site itself and the last entry
            // is the topmost ancestor reached.
            GetPubSiteNameCollect(entity, ref al);
            StringBuilder sb = new StringBuilder();
            // count is the last index. With an empty list it is -1, the loop body never runs, and
            // an empty string is returned.
            int count = al.Count - 1;
            // The loop walks backward to print from the root down. For example, collected [Site, B
            // district, A city] prints "A city->B district->Site". An arrow is written before
            // every item except the first one printed.
            for (int i = count; i > -1; i--) {
                if (i < count) sb.Append("->");
                sb.Append(al[i].ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// 网点名称列表(如：A市->B网点）
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="temp"></param>
        public static void GetPubSiteNameCollect(PELVOTO.Entity.Pub_Site entity, ref System.Collections.ArrayList temp, HashSet<int> visited = null) {
            // Any exception is swallowed and the names gathered so far are kept. A null entity for
            // an unknown id throws before any name is added, so GetNames returns an empty string.
            // A parent missing from the cache ends the path at the last site found.
            try {
                temp.Add(entity.SiteName);
                // One set is created at the top call and passed down, so every level checks
                // against the same visited ids.
                visited = visited ?? new HashSet<int>();
                // Recursion stops when the parent id is null, zero or negative, or equal to the
                // site's own id or to a site already visited.
                if (entity.PSiteID != null && entity.PSiteID > 0 && entity.PSiteID != entity.SiteID
                    && visited.Add(entity.SiteID) && !visited.Contains(Convert.ToInt32(entity.PSiteID)))
                    GetPubSiteNameCollect(Pub_Site.Instance().GetModelByCache(Convert.ToInt32(entity.PSiteID)), ref temp, visited);
            }
            catch { }
        }
        #endregion  BasicMethod
    }
}
