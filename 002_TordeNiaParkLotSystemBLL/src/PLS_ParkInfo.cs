/*
 * Business layer for park records, forwarding to an IPLS_ParkInfo data-access object that the
 * factory creates at construction. Add and one Update overload carry FloorUp and FloorDown counts
 * alongside the model, and the data layer receives them unchanged. The Hashtable GetList builds an
 * order-by clause with BuildOrderBy, pages through the data layer and packages the rows and total
 * for the caller.
 */
using System;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// PLS_ParkInfo
	/// </summary>	
    public class PLS_ParkInfo
    {
        public static PLS_ParkInfo Instance()
        {
            return new PLS_ParkInfo();
        }
        private readonly TordeNia.ParkLotSystem.Interface.IPLS_ParkInfo dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePLS_ParkInfo();
        public PLS_ParkInfo()
        { }
		#region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(Int32 AutoID)
        {
            return dal.Exists(AutoID);
        }
       
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkInfo model,Int32 FloorUp,Int32 FloorDown)
		{
            // FloorUp and FloorDown go to the data layer as given, with no range check here.
            return dal.Add(model, FloorUp, FloorDown);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkInfo model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(TordeNia.ParkLotSystem.Entity.PLS_ParkInfo model, Int32 FloorUp, Int32 FloorDown)
        {
            // Unlike the bool Update above, this overload returns the int from the data layer.
            return dal.Update(model, FloorUp, FloorDown);
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(Int32 AutoID)
		{
			return dal.Delete(AutoID);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TordeNia.ParkLotSystem.Entity.PLS_ParkInfo GetModel(Int32 AutoID)
		{
			return dal.GetModel(AutoID);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkInfo GetModel(string Code)
        {
            return dal.GetModel(Code);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

        public System.Collections.Hashtable GetList(Int32 PageSize, Int32 PageIndex, string Where, string sortField, string sortOrder)
        {
            Int32 RecordCount = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            // A rejected sort field leaves sortOrder empty, and a rejected direction leaves the
            // clause without a direction; neither case fails.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo> rows = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // "data" is always set, but the "total" key is missing when rows is null.
            ht.Add("data", rows);
            if (rows != null)
            { ht.Add("total", RecordCount); }
            return ht;
        }

        /// <summary>
        /// Uses the same rule as the other classes: the field must be letters, digits, underscores
        /// or dots, and the direction must be asc or desc. For example, ("AutoID", "desc") gives "
        /// order by AutoID desc", and (" ", "desc") gives "".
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
