/*
 * Forwards time-section scheme operations, keyed by GroupID, to the factory-made data object and
 * adds a copy operation. The Hashtable GetList overload builds an order-by clause and packs the
 * page and its count into a table.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
	/// <summary>
	/// 时段方案主表接口
	/// </summary>
	public class Park_TimeSectM
	{

		public static Park_TimeSectM Instance()
		{
			return new Park_TimeSectM();
		}
		private readonly PELVOTO.Interface.IPark_TimeSectM dal=PELVOTO.Factory.DataAccess.CreatePark_TimeSectM();
		public Park_TimeSectM()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string GroupName,int GroupID=0)
		{
			// GroupID defaults to 0 when the caller omits it, and that 0 is still passed on to the
			// data layer.
			return dal.Exists(GroupName, GroupID);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_TimeSectM model)
		{
              dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_TimeSectM model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
        public bool Delete(int GroupID)
		{
			
			return dal.Delete(GroupID);
		}

        public bool CopyParkTimeSectM(int id, int COperID)
        {

            // Forwards the source id and COperID; the result is the data layer's bool.
            return dal.CopyParkTimeSectM(id, COperID);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public PELVOTO.Entity.Park_TimeSectM GetModel(int GroupID)
		{
			
            return dal.GetModel(GroupID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_TimeSectM> GetList()
		{
			return dal.GetList();
		} 
        public IList<PELVOTO.Entity.Park_TimeSectM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
		/// <summary>
        /// 获得动态数据列表
		/// </summary>
		public Hashtable GetList(int PageSize,int PageIndex,string Where,string sortField,string sortOrder)
		{
            Hashtable ht = new Hashtable();
			int recordCount=0;
            // Only fields matching word characters, dots and brackets are sorted on. Otherwise
            // sortOrder is reset to "" and no order-by text is sent.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // Field "GroupName" with order "asc" gives " order by GroupName asc"; order "DESC"
                // gives desc.
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
			else
			{
				sortOrder="";
			}
            IList<PELVOTO.Entity.Park_TimeSectM> ilt= dal.GetList(PageSize,PageIndex,Where,sortOrder,ref recordCount);
            ht.Add("data", ilt); if (ilt != null) ht.Add("total", recordCount);
            return ht;
        }
		#endregion
	}
}
