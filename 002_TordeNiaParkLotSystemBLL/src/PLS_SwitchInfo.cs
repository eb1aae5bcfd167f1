/*
 * Business layer for switch records, forwarding to an IPLS_SwitchInfo data-access object. The name
 * and IP uniqueness checks take an optional AutoID. Switches can be looked up by AutoID or by node
 * number. The Hashtable GetList converts a sort field and direction into an order-by clause with
 * BuildOrderBy, pages through the data layer and returns the rows under "data" and the count under
 * "total".
 */
using System;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// PLS_SwitchInfo
	/// </summary>	
    public class PLS_SwitchInfo
    {
        public static PLS_SwitchInfo Instance()
        {
            return new PLS_SwitchInfo();
        }
        private readonly TordeNia.ParkLotSystem.Interface.IPLS_SwitchInfo dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePLS_SwitchInfo();
        public PLS_SwitchInfo() { }
        #region  BasicMethod

        /// <summary>
        /// 根据名称判断是否存在该记录
        /// </summary>
        public bool ExistsSwitchName(String Name, Int32 AutoID = 0)
        {
            // AutoID defaults to 0 and goes to the data layer unchanged along with the name.
            return dal.ExistsSwitchName(Name, AutoID);
        }

        /// <summary>
        /// 根据IP判断是否存在该记录
        /// </summary>
        public bool ExistsSwitchIP(String IP, Int32 AutoID = 0)
        {
            // Same shape as the name check, but keyed on the IP string.
            return dal.ExistsSwitchIP(IP, AutoID);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo model)
        {
            return dal.Update(model);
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
        public TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo GetModel(Int32 AutoID)
        {

            return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo GetModelByNodeNo(string NodeNo)
        {
            // Looks up by node number rather than by AutoID.
            return dal.GetModelByNodeNo(NodeNo);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public System.Collections.Hashtable GetList(Int32 PageSize, Int32 PageIndex, string Where, string sortField, string sortOrder)
        {
            Int32 RecordCount = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            // sortOrder now holds the built clause, or an empty string when the field is rejected.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> rows = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // "total" is added only for a non-null result, so a null rows value yields a table
            // with "data" mapped to null and no "total".
            ht.Add("data", rows);
            if (rows != null)
            { ht.Add("total", RecordCount); }
            return ht;
        }

        /// <summary>
        /// Any field containing a space, comma, quote or other symbol gets an empty clause. For
        /// example, ("Name desc", "") gives "" because of the space, while ("Name", "") gives "
        /// order by Name " with no direction.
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
