/*
 * Business-layer access to site records: CRUD and list calls are forwarded to an IPub_Site
 * data-access object, and the full list is also cached under the key "Pub_SiteAll".
 * GetModelByCache looks a site up in that cached list. GetNames uses it to walk from a site up
 * through its PSiteID parents, producing a path from the top-most site reached down to the
 * starting site. The recursion tracks visited site IDs, so a self-parent or a loop of parents ends
 * the walk.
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
using System.Text;
using TordeNia.CardSystem.Function;


namespace MELTERIA.BLL
{
    public class Pub_Site
    {
        public static Pub_Site Instance()
        {
            return new Pub_Site();
        }
        private readonly MELTERIA.Interface.IPub_Site dal = DataAccess.CreatePub_Site();
        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_Site()
        {
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string SiteName, int SiteID = 0)
        {
            return dal.Exists(SiteName,SiteID);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_Site model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_Site model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int SiteID)
        {
            return dal.Delete(SiteID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_Site GetModel(int SiteID)
        {
            return dal.GetModel(SiteID);
        }
        /// <summary>
        ///  获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_Site> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获取数据缓存的对象集合
        /// </summary>
        /// <returns>返回获取数据缓存的对象集合</returns>
        public IList<MELTERIA.Entity.Pub_Site> GetListByCache()
        {
            // The cache is filled by the first call that finds no entry and is reused after that.
            // Add, Update and Delete in this class do not clear or refresh it.
            string key = "Pub_SiteAll";
            object objModel = DataCache.GetCache(key);
            if (objModel == null)
            {
                var listData = GetList();
                DataCache.SetCache(key, listData);
                return listData;
            }
            else
            {
                // If the cached object is not an IList<Pub_Site>, the as-cast yields null rather
                // than throwing.
                return objModel as IList<MELTERIA.Entity.Pub_Site>;
            }
        }
        /// <summary>
        /// 获取数据缓存的对象集合
        /// </summary>
        /// <returns>返回获取数据缓存的对象集合</returns>
        public MELTERIA.Entity.Pub_Site GetModelByCache(int AutoID)
        {
            // SingleOrDefault returns null when no cached site has that SiteID, and throws if more
            // than one does.
            var listData = GetListByCache(); return listData.SingleOrDefault(a => a.SiteID == AutoID);
        }
        /// <summary>
        ///  获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_Site> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        ///  获得数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int total = 0;
            Hashtable ht = new Hashtable();
            // An unknown or blank sortField yields an empty order-by, and "total" is added only
            // when the list is not null.
            sortOrder = BuildOrderBy(typeof(MELTERIA.Entity.Pub_Site), sortField, sortOrder);
            IList<MELTERIA.Entity.Pub_Site> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref total);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", total);
            }
            return ht;
        }

        private static string BuildOrderBy(Type entityType, string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            PropertyInfo prop = entityType.GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null) return "";
            string direction = string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
            return " order by " + prop.Name + " " + direction;
        }


        public static string GetNames(int id)
        {

            ArrayList temp = new ArrayList();

            var entity = Pub_Site.Instance().GetModelByCache(id);

            // temp receives the starting site's name first and each ancestor's name after it, so
            // it runs from child to root.
            GetPubSiteNameCollect(entity, ref temp);

            StringBuilder sb = new StringBuilder();

            // Reading temp backwards puts the top-most ancestor first and inserts "->" before
            // every name but the first; e.g. temp [C, B, A] gives "A->B->C". If the site is not
            // found, the caught exception leaves temp empty, total is -1 and the result is an
            // empty string.
            int total = temp.Count - 1; for (int i = total; i > -1; i--)
            {
                if (i < total)
                {
                    sb.Append("->");
                }
                sb.Append(temp[i].ToString());
            }
            return sb.ToString();



        }
        /// <summary>
        /// Recursively appends the site name, then its parents' names, until PSiteID is 0 or less
        /// or points to itself or to a site already visited.
        /// </summary>
        public static void GetPubSiteNameCollect(MELTERIA.Entity.Pub_Site entity, ref ArrayList temp)
        {
            CollectSiteNames(entity, ref temp, new HashSet<int>());
        }

        /// <summary>
        /// The visited set is shared across the whole recursion and holds the IDs of sites whose
        /// parent has already been followed.
        /// </summary>
        private static void CollectSiteNames(MELTERIA.Entity.Pub_Site entity, ref ArrayList temp, HashSet<int> visited)
        {
            // Each level has its own catch, so a failure such as a parent ID missing from the
            // cached list (a null entity) silently ends the walk and keeps the names already
            // collected.
            try
            {

                temp.Add(entity.SiteName);

                //防止出现自己的id 等于自己的父id的情况  
                if (entity.PSiteID > 0 && entity.PSiteID != entity.SiteID
                    && visited.Add(entity.SiteID) && !visited.Contains(Convert.ToInt32(entity.PSiteID)))
                {

                    CollectSiteNames(Pub_Site.Instance().GetModelByCache(Convert.ToInt32(entity.PSiteID)), ref temp, visited);

                }
            }
            catch
            {

            }
        }
    }
}
