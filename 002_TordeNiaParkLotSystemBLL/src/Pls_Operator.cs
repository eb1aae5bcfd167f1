/*
 * Business layer for operator records keyed by OperNo, forwarding to an IPls_Operator data-access
 * object from the factory. Besides pass-through CRUD and list calls, the Hashtable GetList builds
 * an order-by clause with BuildOrderBy and wraps the paged rows and total for the caller.
 */
using System;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// Pls_Operator
	/// </summary>	
    public class Pls_Operator
    {
        public static Pls_Operator Instance()
        {
            return new Pls_Operator();
        }
        private readonly TordeNia.ParkLotSystem.Interface.IPls_Operator dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePls_Operator();
        public Pls_Operator() { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string OperNo)
        {
            // Operators are identified by OperNo here and in Delete and GetModel.
            return dal.Exists(OperNo);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(TordeNia.ParkLotSystem.Entity.Pls_Operator model)
        {
            // Add returns nothing, so the caller gets no success flag or new id back.
            dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.Pls_Operator model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string OperNo)
        {
            return dal.Delete(OperNo);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.Pls_Operator GetModel(string OperNo)
        {
            return dal.GetModel(OperNo);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.Pls_Operator> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.Pls_Operator> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        public System.Collections.Hashtable GetList(Int32 PageSize, Int32 PageIndex, string Where, string sortField, string sortOrder)
        {
            Int32 RecordCount = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            // A blank or rejected sort field gives an empty clause, so the paged query receives no
            // order-by text.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<TordeNia.ParkLotSystem.Entity.Pls_Operator> rows = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // A "total" entry is added only when rows is not null.
            ht.Add("data", rows);
            if (rows != null)
            { ht.Add("total", RecordCount); }
            return ht;
        }

        /// <summary>
        /// The field must be letters, digits, underscores or dots, and the direction must be asc or
        /// desc in any case. For example, ("OperNo", "ASC") gives " order by OperNo ASC", while
        /// ("OperNo", "asc;") gives " order by OperNo " because the direction is dropped.
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField))
                return "";
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!Char.IsLetterOrDigit(c) && c != '_' && c != '.')
                    return "";
            }
            string direction = (sortOrder ?? "").Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
                direction = "";
            return " order by " + field + " " + direction;
        }

        #endregion  ExtensionMethod
    }
}
