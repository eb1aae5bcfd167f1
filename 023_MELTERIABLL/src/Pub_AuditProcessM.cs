/*
 * Forwards Pub_AuditProcessM operations to a data access object created by DataAccess, finding
 * single records by CheckProcessId. Only the Hashtable GetList overload adds logic. It checks the
 * sort request with BuildOrderBy, fetches one page, and returns it under "data" with the count
 * under "total". Instance() builds a new wrapper, and with it a new dal, on every call.
 */
using MELTERIA.Factory;
using MELTERIA.Interface;
using System.Collections;
using System.Collections.Generic;
namespace MELTERIA.BLL
{
    /// <summary>
    /// 认证流程设置
    /// </summary>
    public class Pub_AuditProcessM
    {
        public static Pub_AuditProcessM Instance()
        {
            return new Pub_AuditProcessM();
        }
        private readonly IPub_AuditProcessM dal = DataAccess.CreatePub_AuditProcessM();
        public Pub_AuditProcessM()
        { }

        /// <summary>
        /// Throws ArgumentException when the field holds any character other than a letter, digit,
        /// '_' or '.', such as a space or a comma. It also throws when the direction is not empty,
        /// asc or desc. ("CheckProcessId", "Desc") returns " order by CheckProcessId Desc", keeping
        /// the direction's case.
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
        public bool Exists()
        {
            // Exists takes no key, so the check is whatever dal applies to the table as a whole.
            return dal.Exists();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_AuditProcessM model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_AuditProcessM model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int CheckProcessId)
        {
            return dal.Delete(CheckProcessId);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_AuditProcessM GetModel(int CheckProcessId)
        {
            return dal.GetModel(CheckProcessId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_AuditProcessM> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public IList<MELTERIA.Entity.Pub_AuditProcessM> GetList(int PageSize, int PageIndex, string Where,
                                                                string OrderBy, ref int RecordCount)
        {
            // This overload passes OrderBy to dal unchanged, without the BuildOrderBy check.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;

            Hashtable rs = new Hashtable();

            // A whitespace-only sortField counts as none and clears the order.
            if (!string.IsNullOrWhiteSpace(sortField))
            {
                sortOrder = BuildOrderBy(sortField, sortOrder);
            }
            else
            {
                sortOrder = "";
            }

            IList<MELTERIA.Entity.Pub_AuditProcessM> lists = dal.GetList(PageSize, PageIndex,
                                                Where, sortOrder, ref totalCount);

            rs.Add("data", lists);
            // "total" is left out when dal returns null.
            if (lists != null)
                rs.Add("total", totalCount);

            return rs;

        }

        #endregion  BasicMethod
    }
}
