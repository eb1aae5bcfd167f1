/*
 * Wraps the area-parameter data access object from DataAccess and passes most calls straight
 * through to it. The Hashtable GetList overload turns a caller's sort field and direction into an
 * order-by clause with BuildOrderBy, queries one page, and fills each row's LocationStr from
 * Pub_Site.GetNames. GetsAreaNoByIDS loads the full list through a new instance. It then maps a
 * comma-separated list of ids to the matching AreaNo values in the same order.
 */
using MELTERIA.Factory;
using MELTERIA.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MELTERIA.BLL
{
    public class Acss_AreaParams
    {
        /// <summary>
        /// Returns a new object, with its own dal, on every call; no instance is cached or shared.
        /// </summary>
        public static Acss_AreaParams Instance()
        {
            return new Acss_AreaParams();
        }
        private readonly IAcss_AreaParams dal = DataAccess.CreateAcss_AreaParams();
        public Acss_AreaParams()
        { }

        /// <summary>
        /// Builds the order-by clause. The field may hold only letters, digits, underscores and
        /// dots, and the direction must be empty, asc or desc in any case; anything else throws
        /// ArgumentException. Example: (" AreaNo ", "DESC") gives " order by AreaNo DESC", while a
        /// null or blank direction leaves a trailing space, " order by AreaNo ".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    throw new System.ArgumentException("sortField");
                }
            }
            string order = sortOrder == null ? "" : sortOrder.Trim();
            if (order.Length > 0
                && !string.Equals(order, "asc", System.StringComparison.OrdinalIgnoreCase)
                && !string.Equals(order, "desc", System.StringComparison.OrdinalIgnoreCase))
            {
                throw new System.ArgumentException("sortOrder");
            }
            return " order by " + field + " " + order;
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists( string AreaNo , int AreaID)
        {
            return dal.Exists(AreaNo, AreaID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(MELTERIA.Entity.Acss_AreaParams model)
        {
            dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_AreaParams model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(int AreaID, string AreaIDS)
        {
            return dal.Update(AreaID, AreaIDS);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string AreaNo)
        {
            return dal.Delete(AreaNo);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Acss_AreaParams GetModel(string AreaNo)
        {
            return dal.GetModel(AreaNo);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_AreaParams> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 根据ids获取 areaNo
        /// </summary>
        /// <param name="idcollect"></param>
        /// <returns></returns>
        public static string GetsAreaNoByIDS(string idcollect)
        {
            // The whole table is loaded on every call and searched in memory.
            var dataSource = Acss_AreaParams.Instance().GetList();

            // A null idcollect throws here, outside the try block.
            string[] idstrary = idcollect.Split(',');

            string areaNos = "";

            foreach (var id in idstrary)
            {
                // The comma is added before the lookup, so an id with no match still keeps its
                // slot: "3,99" with only 3 found gives the AreaNo of 3 followed by a trailing
                // comma.
                if (!String.IsNullOrEmpty(areaNos))
                {
                    areaNos += ",";
                }
                try
                {
                    // With no match SingleOrDefault returns null and the AreaNo access throws;
                    // with two or more matches SingleOrDefault itself throws. The empty catch
                    // swallows both. Ids are compared as text against AreaID.ToString(), so " 3"
                    // with a space does not match 3.
                    areaNos += dataSource.SingleOrDefault(a => a.AreaID.ToString() == id).AreaNo;
                }
                catch
                {
                }
            }
            return areaNos;
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public IList<MELTERIA.Entity.Acss_AreaParams> GetList(int PageSize, int PageIndex, string Where, 
                                                                string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// Returns a Hashtable with "data" holding the page and "total" holding the count that dal
        /// reports. sortOrder is reused to carry the finished order-by text, which dal receives as
        /// its OrderBy argument.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;

            Hashtable rs = new Hashtable();

            if (!string.IsNullOrWhiteSpace(sortField))
            {
                sortOrder = BuildOrderBy(sortField, sortOrder);
            }
            else 
            {
                sortOrder = "";
            }            
            
            IList<MELTERIA.Entity.Acss_AreaParams> lists = dal.GetList(PageSize, PageIndex,
                                                Where, sortOrder, ref totalCount);


            foreach(MELTERIA.Entity.Acss_AreaParams model in lists)
            {
                // LocationStr is filled only in this overload; the other GetList overloads return
                // rows as dal built them.
                model.LocationStr = Pub_Site.GetNames(model.Location);
            }

            rs.Add("data", lists);
            // The "total" key is only added when dal returned a list.
            if (lists != null)
                rs.Add("total", totalCount);

            return rs;

        }

        #endregion  BasicMethod
    }
}
